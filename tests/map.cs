using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The map (gestioncountry's input) and the store over it and over the race, played through the
/// host's commands from the title.
/// </summary>
public class map : IDisposable
{
	const string store = "/moneycamera/store";

	// The billing stand-in answers unpaid unless a test switches it; none leaves it switched.
	public void Dispose()
	{
		storebilling.paid = false;
	}

	static gestioncountry country
	{
		get { return (gestioncountry)Camera.main.GetComponent(typeof(gestioncountry)); }
	}

	// The title for 5 s (play is off screen before), the save as the test wants it, then "play".
	static void tomap(Action save = null)
	{
		game.launch();
		game.run("wait 5");
		if (save != null) save();
		game.run("click play");
		Player.frame();
	}

	// Back to the map with a changed save, as when a race is left.
	static void reload(Action save)
	{
		storebilling.paid = false;
		save();
		Application.LoadLevel("country");
		Player.frame();
		Player.frame();
	}

	static void prefs(int countrymap, int nbrmoney, int sharecoins = 0)
	{
		PlayerPrefs.SetInt("countrymap", countrymap);
		PlayerPrefs.SetInt("nbrmoney", nbrmoney);
		PlayerPrefs.SetInt("facebooksharecoins", sharecoins);
	}

	static float now()
	{
		return Mathf.Floor((float)(DateTime.Now - new DateTime(2015, 1, 1, 0, 0, 0)).TotalSeconds);
	}

	// Field F of record R of country C; record 0 is the country, 1 to 11 its levels.
	static void set(int c, int r, int f, string value)
	{
		string[] records = PlayerPrefs.GetString("country" + c).Split(';');
		string[] fields = records[r].Split(',');
		fields[f] = value;
		records[r] = string.Join(",", fields);
		PlayerPrefs.SetString("country" + c, string.Join(";", records));
	}

	// Field 2 (the medal) of level record LEVEL of country C.
	static void medal(int c, int level, string letter)
	{
		set(c, level, 2, letter);
	}

	static string[] header(int c)
	{
		return PlayerPrefs.GetString("country" + c).Split(';')[0].Split(',');
	}

	static Vector3 at(string path)
	{
		return GameObject.Find(path).transform.localPosition;
	}

	static string text(string path)
	{
		return game.find<TextMesh>(path).text;
	}

	// The map opens on the saved playerpower's car (none: power 1); the arrow steps to power 5.
	static void padlock()
	{
		for (int i = 0; i < 4; i++) game.run("click flechedroite");
		game.run("click cadenasbis");
	}

	// The packs on offer, left to right.
	static string offer()
	{
		return string.Join(" ", new[] { "facebookpost", "xs", "s", "m", "l", "xl", "xxl" }
			.Where(p => at(store + "/items/" + p + "_coins_pack").y == 0)
			.OrderBy(p => at(store + "/items/" + p + "_coins_pack").x));
	}

	static void started(int countrymap, int numlevel, int playerpower)
	{
		Assert.Equal("level", Application.loadedLevelName);
		Assert.Equal(countrymap, PlayerPrefs.GetInt("countrymap"));
		Assert.Equal(numlevel, PlayerPrefs.GetInt("numlevel"));
		Assert.Equal(playerpower, PlayerPrefs.GetInt("playerpower"));
	}

	[Fact]
	public void a_first_run_starts_level_1_of_country_1_with_power_1_and_not_a_closed_level()
	{
		tomap();
		game.run("click levelbt2");
		Assert.Equal("country", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("numlevel"));
		game.run("click levelbt1");
		started(1, 1, 1);
		game.noerrors();
	}

	[Fact]
	public void the_map_shows_coins_lives_and_country_and_its_arrows_choose_the_car_and_an_open_country()
	{
		int wait = @global.tempsattentelife;
		tomap(() => { PlayerPrefs.SetInt("nbrlife", 3); PlayerPrefs.SetFloat("startaddlife", now() - 640); set(1, 0, 6, "oui"); });
		Assert.Equal("20", text("/levelmap/affmoney"));
		Assert.Equal("20", text("/levelmap/affmoney/affmoneybis"));
		Assert.Equal("3", text("/levelmap/afflife"));
		string[] left = text("/levelmap/afflife/afftimelife").Split(':');
		Assert.InRange(int.Parse(left[0]) * 60 + int.Parse(left[1]), wait - 640 - 32, wait - 640 + 32);
		Assert.Equal(text("/levelmap/afflife/afftimelife"), text("/levelmap/afflife/afftimelifebis"));
		Assert.Equal("France", text("/selectcountry"));
		// Power 2 is unlocked: no padlock, and the race takes it. Power 3 is won on level 4.
		game.run("click flechedroite");
		Assert.Equal(20, at("/selectedcar/cadenasbis").x);
		Assert.Equal(2, country.playerpower);
		game.run("click flechedroite");
		Assert.Equal(0, at("/selectedcar/cadenasbis").x);
		Assert.Equal("Win level 4", text("/selectedcar/cadenasbis/todounlockcar"));
		Assert.Equal(2, country.playerpower);
		// Brasil is closed until level 11 of France has a medal.
		game.run("click flechehaut");
		Assert.Equal("France", text("/selectcountry"));
		medal(1, 11, "b");
		game.run("click flechehaut");
		Assert.Equal("Brasil", text("/selectcountry"));
		Assert.Equal("Win level 5", text("/selectedcar/cadenasbis/todounlockcar"));
		Assert.Equal(1, country.playerpower);
		game.run("click flechebas");
		game.run("click flechegauche");
		Assert.Equal(1, GameObject.Find("/selectedcar").transform.Cast<Transform>().Count(t => t.name == "voitureencours"));
		game.run("click levelbt1");
		started(1, 1, 2);
		game.noerrors();
	}

	[Fact]
	public void after_level_11_is_won_the_map_offers_the_next_country_or_the_last_when_all_are_won()
	{
		// As the race leaves it after a first top-three on level 11 (gestionscript.cs:969-972).
		tomap(() => medal(1, 11, "o"));
		game.run("click levelbt1");
		started(2, 1, 1);
		// b and a are medals too; n is not.
		reload(() => { PlayerPrefs.SetInt("countrymap", 0); medal(2, 11, "b"); medal(3, 11, "a"); });
		game.run("click levelbt1");
		started(4, 1, 1);
		reload(() => { PlayerPrefs.SetInt("countrymap", 0); for (int c = 4; c <= 10; c++) medal(c, 11, "o"); });
		game.run("click levelbt1");
		started(10, 1, 1);
		game.noerrors();
	}

	[Fact]
	public void a_level_opens_on_a_medal_o_a_or_b_of_the_level_before_and_keeps_the_saved_power()
	{
		tomap(() => { medal(1, 1, "o"); medal(1, 2, "a"); medal(1, 3, "b"); PlayerPrefs.SetInt("playerpower", 3); set(1, 0, 7, "oui"); });
		game.run("click levelbt5");
		Assert.Equal("country", Application.loadedLevelName);
		for (int n = 4; n >= 2; n--)
		{
			game.run("click levelbt" + n);
			started(1, n, 3);
			reload(() => { });
		}
		game.noerrors();
	}

	[Fact]
	public void the_padlock_buys_the_locked_power_5_car_once_and_nothing_else()
	{
		tomap(() => PlayerPrefs.SetInt("nbrmoney", 100));
		// Over the locked power-2 car it does nothing.
		game.run("click flechedroite");
		game.run("click cadenasbis");
		Assert.Equal(100, PlayerPrefs.GetInt("nbrmoney"));
		Assert.False(country.moneycameraover);
		for (int i = 0; i < 3; i++) game.run("click flechedroite");
		Assert.Equal("Buy for 59 coins", text("/selectedcar/cadenasbis/todounlockcar"));
		Vector3 point = Player.screenpoint("cadenasbis").Value;
		game.run("click cadenasbis");
		Assert.Equal(41, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal("oui", header(1)[9]);
		Assert.Equal("France,rouge,bleu,,A,GT Perf.,non,non,non,oui,59", string.Join(",", header(1)));
		Assert.False(country.moneycameraover);
		// A second press where the padlock was charges nothing.
		Player.mouseposition = point;
		Player.mousebutton = true;
		Player.frame();
		Player.mousebutton = false;
		Player.frame();
		Assert.Equal(41, PlayerPrefs.GetInt("nbrmoney"));
		game.run("click levelbt1");
		started(1, 1, 5);
		game.noerrors();
	}

	[Fact]
	public void the_power_5_car_with_too_few_coins_opens_the_store_over_the_map()
	{
		tomap();
		padlock();
		Assert.Equal(0, at(store).y);
		Assert.Equal(39, country.neededmoney);
		Assert.Equal("xs s m l", offer());
		Assert.Equal(20, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal("non", header(1)[9]);
		// No map input under the store.
		game.run("click levelbt1");
		Assert.Equal("country", Application.loadedLevelName);
		game.noerrors();
	}

	[Fact]
	public void the_store_offers_its_packs_by_shortfall()
	{
		tomap();
		// country, coins, share pack used: France costs 59, Brasil 79, USA 359.
		var cases = new[] {
			(1, 39, 0, "facebookpost xs s m"), (1, 38, 0, "xs s m l"), (1, 39, 1, "xs s m l"),
			(2, 9, 0, "xs s m l"), (2, 8, 0, "s m l xl"), (8, 59, 0, "s m l xl"), (8, 58, 0, "m l xl xxl") };
		foreach (var c in cases)
		{
			reload(() => prefs(c.Item1, c.Item2, c.Item3));
			padlock();
			Assert.Equal(c.Item4, offer());
		}
		game.noerrors();
	}

	[Fact]
	public void the_store_shows_no_internet_until_the_billing_connects()
	{
		game.launch();
		game.run("wait 5");
		// global not ready yet: the map's store asks for no connection until it opens
		@global.globalready = false;
		PlayerPrefs.SetInt("playerpower", 5);
		game.run("click play");
		Player.frame();
		Assert.DoesNotContain("store: connected", game.lines);
		Player.mouseposition = Player.screenpoint("cadenasbis").Value;
		Player.mousebutton = true;
		Player.frame();
		if (at(store).y != 0) Player.frame();
		Assert.Equal(0, at(store + "/needinternet").x);
		Assert.Equal(20, at(store + "/items").x);
		Player.mousebutton = false;
		Player.frame();
		Assert.Contains("store: connected", game.lines);
		Assert.Equal(0, at(store + "/items").x);
		Assert.Equal(20, at(store + "/needinternet").x);
		game.noerrors();
	}

	[Fact]
	public void store_exit_closes_it_and_gives_the_map_back()
	{
		tomap();
		padlock();
		game.run("click " + store + "/exit");
		Assert.False(country.moneycameraover);
		Assert.Equal(-10, at(store).y);
		game.run("click levelbt1");
		started(1, 1, 1);
		game.noerrors();
	}

	[Fact]
	public void a_store_purchase_is_refused_unpaid()
	{
		tomap();
		padlock();
		game.run("wait 1.1");
		game.run("click " + store + "/items/xs_coins_pack");
		Assert.Contains("store: xs_coins_pack not paid, nothing credited", game.lines);
		Assert.Equal(20, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal(0, at(store).y);
		game.noerrors();
	}

	[Fact]
	public void a_paid_pack_is_credited_saved_and_closes_the_store()
	{
		tomap();
		// country, coins (a shortfall that offers the pack), pack, coins it gives.
		var cases = new[] {
			(1, 20, "xs", 70), (1, 20, "s", 300), (1, 20, "m", 1000), (1, 20, "l", 3000),
			(8, 59, "xl", 9000), (8, 0, "xxl", 30000) };
		foreach (var c in cases)
		{
			reload(() => prefs(c.Item1, c.Item2));
			padlock();
			storebilling.paid = true;
			// Presses in the first second after opening do nothing.
			game.run("click " + store + "/items/" + c.Item3 + "_coins_pack");
			Assert.Equal(c.Item2, PlayerPrefs.GetInt("nbrmoney"));
			game.run("wait 1");
			game.run("click " + store + "/items/" + c.Item3 + "_coins_pack");
			Assert.Equal(c.Item2 + c.Item4, PlayerPrefs.GetInt("nbrmoney"));
			Assert.Equal(c.Item2 + c.Item4, country.nbrmoney);
			Assert.Equal(-10, at(store).y);
		}
		game.noerrors();
	}

	[Fact]
	public void the_share_pack_gives_20_once()
	{
		game.launch();
		game.run("wait 5");
		game.run("click loginfacebook");
		PlayerPrefs.SetInt("nbrmoney", 39);
		game.run("click play");
		Player.frame();
		padlock();
		game.run("wait 1.1");
		game.run("click " + store + "/items/facebookpost_coins_pack");
		Assert.Equal(59, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal(-10, at(store).y);
		reload(() => PlayerPrefs.SetInt("nbrmoney", 39));
		padlock();
		Assert.Equal("xs s m l", offer());
		game.noerrors();
	}

	[Fact]
	public void the_store_in_the_race_opens_closes_and_credits()
	{
		tomap(() => PlayerPrefs.SetInt("nbrmoney", 0));
		game.run("click levelbt1");
		game.run("wait 0.5");
		// A nitro before the start costs 2 coins.
		game.run("click /guicamera/guistart/buy");
		Assert.True(game.gestion.moneycameraover);
		Assert.Equal(0, at(store).y);
		Assert.Equal("facebookpost xs s m", offer());
		game.run("click " + store + "/exit");
		Assert.False(game.gestion.moneycameraover);
		game.run("click /guicamera/guistart/buy");
		game.run("wait 1.1");
		storebilling.paid = true;
		game.run("click " + store + "/items/xs_coins_pack");
		Assert.Equal(70, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal(70, game.gestion.nbrmoney);
		Assert.Equal(-10, at(store).y);
		game.noerrors();
	}

	[Fact]
	public void lives_come_back_with_time_up_to_5()
	{
		int wait = @global.tempsattentelife;
		float stamp = 0;
		tomap(() => { PlayerPrefs.SetInt("nbrlife", 1); stamp = now() - 2 * wait - 600; PlayerPrefs.SetFloat("startaddlife", stamp); });
		game.run("wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("nbrlife"));
		// startaddlife moves on by the time given (a float of today's seconds since 2015 steps by 32 s).
		Assert.InRange(PlayerPrefs.GetFloat("startaddlife") - stamp, 2 * wait - 32, 2 * wait + 32);
		// Not past 5, and at 5 no refill runs.
		reload(() => { PlayerPrefs.SetInt("nbrlife", 4); PlayerPrefs.SetFloat("startaddlife", now() - 3 * wait - 600); });
		game.run("wait 0.1");
		Assert.Equal(5, PlayerPrefs.GetInt("nbrlife"));
		Assert.Equal(0, PlayerPrefs.GetFloat("startaddlife"));
		// Not before a whole wait.
		reload(() => { PlayerPrefs.SetInt("nbrlife", 2); PlayerPrefs.SetFloat("startaddlife", now() - wait + 600); });
		game.run("wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("nbrlife"));
		game.noerrors();
	}
}
