/*
 * Drives a race in the level scene through the host's text commands (click, hold, wait), then
 * checks gestionscript's state, the GUI panels' positions and the PlayerPrefs save after each
 * step. Each test opens a race with game.race, usually passes the start lights with go, and may
 * push the race to its end by setting laps with end, or edit the save and reload with save and
 * again. A shown panel sits at local x 0, and one put away sits at a negative x of its own. Every
 * test closes with a game.noerrors check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The race input and flow of touchcontrol, played through the host's commands.
/// </summary>
public class race
{
	/// <summary>
	/// Read through game.gestion on every access rather than cached, so no reference is held across
	/// the scene loads that again performs.
	/// </summary>
	static gestionscript g { get { return game.gestion; } }
	/// <summary>
	/// The driven car is found by the path gestionscript keeps in cameraonbody.
	/// </summary>
	static GameObject car { get { return GameObject.Find(g.cameraonbody); } }
	static float x(string path) { return GameObject.Find(path).transform.localPosition.x; }
	static string text(string path) { return game.find<TextMesh>(path).text; }
	/// <summary>
	/// A level's record is entry `level` of the ';'-separated country 1 save, split on ','. Field 1
	/// holds the time as hh:mm:ss-like text and field 2 the medal letter, as the finish tests read
	/// them.
	/// </summary>
	static string[] record(int level) { return PlayerPrefs.GetString("country1").Split(';')[level].Split(','); }
	/// <summary>
	/// Matches exact names, so spawned copies must be asked for as "name(Clone)".
	/// </summary>
	static int count(string name) { return Player.objects().Count(o => o.name == name); }
	// Seconds since 1 January 2015, as the game stamps startaddlife.
	static float now { get { return (float)(System.DateTime.Now - new System.DateTime(2015, 1, 1)).TotalSeconds; } }

	// Loads the level again, so that the save changed by the test is read at the race's setup.
	static void again()
	{
		Application.LoadLevel("level");
		// The short wait lets the loaded scene run its setup before the caller reads it.
		game.run("wait 0.1");
	}

	// Changes a level's record in country 1's save, then loads the level again.
	static void save(int level, string from, string to)
	{
		string[] save = PlayerPrefs.GetString("country1").Split(';');
		// Replace changes every match in that level's entry, so callers wrap the value in commas
		// to hit one whole field. For example, ",n," to ",o," turns medal field 2 from n to o.
		save[level] = save[level].Replace(from, to);
		PlayerPrefs.SetString("country1", string.Join(";", save));
		again();
	}

	/// <summary>
	/// Presses start and waits out the 4 s of lights, failing at once unless the race has reached
	/// move mode.
	/// </summary>
	static void go()
	{
		game.run("click start");
		game.run("wait 4");
		Assert.Equal("move", g.modemove);
	}

	// The player's lap passes maxlap, with the first `ahead` bots a long way ahead of it.
	static void end(int ahead)
	{
		// Index 0 and the player's slot are skipped, and n counts only bots, since n++ runs only
		// when i is not startcarplace. With 4 cars, the player at 3 and ahead 2, cars 1 and 2 get
		// lap 50 and the player finishes third.
		for (int i = 1, n = 0; i < g.nbrvoiture; i++)
			if (i != g.startcarplace && n++ < ahead)
				g.voiture[i].objetvoiture.GetComponent<moteur>().lap = 50;
		// A lap past maxlap ends the player's race, and the 0.1 s wait lets the game act on it.
		car.GetComponent<moteur>().lap = g.maxlap + 1;
		game.run("wait 0.1");
	}

	[Fact]
	public void start_runs_the_lights_spends_a_life_then_move()
	{
		game.race(1, 2, 1);
		Assert.Equal("startaff", g.modemove);
		game.run("click start");
		// The start panel moves away to x -40, and modemove stays empty while the lights run.
		Assert.Equal(-40, x("/guicamera/guistart"));
		Assert.Equal("", g.modemove);
		game.run("wait 4");
		Assert.Equal("move", g.modemove);
		// Starting spends a life, leaving 4, stamps the refill start and schedules a notification
		// 1800 s ahead.
		Assert.Equal(4, PlayerPrefs.GetInt("nbrlife"));
		Assert.NotEqual(0, PlayerPrefs.GetFloat("startaddlife"));
		Assert.Contains("notification: set for 1800 s from now", game.lines);
		game.noerrors();
	}

	[Fact]
	public void a_running_refill_keeps_its_stamp()
	{
		game.race(1, 2, 1);
		// A stamp already set means a refill is running, so starting must leave 1000 as it is.
		PlayerPrefs.SetFloat("startaddlife", 1000);
		go();
		Assert.Equal(1000, PlayerPrefs.GetFloat("startaddlife"));
		game.noerrors();
	}

	[Fact]
	public void first_race_of_country1_plays_the_tutorial_then_the_lights()
	{
		game.race(1, 1, 1);
		// In country 1 level 1 the start press opens a two-page tutorial instead of the lights.
		// Each gas press turns a page, and modemove stays startaff until the last page closes.
		game.run("click start");
		Assert.Equal("On the Ground", text("/tutoplay(Clone)/titre"));
		game.run("click gas");
		Assert.Equal("In the Air", text("/tutoplay(Clone)/titre"));
		Assert.Equal("startaff", g.modemove);
		game.run("click gas");
		Assert.Null(GameObject.Find("/tutoplay(Clone)"));
		Assert.False(g.tutoenplace);
		game.run("wait 4");
		Assert.Equal("move", g.modemove);
		game.noerrors();
	}

	[Fact]
	public void pause_freezes_the_cars_and_gives_back_their_speeds()
	{
		// Country 2: no tutorial takes the press.
		game.race(2, 1, 1);
		go();
		game.run("hold gas 2");
		// The body is kept so its kinematic flag and velocity can be compared across the pause.
		Rigidbody2D body = car.rigidbody2D;
		Vector2 v = body.velocity;
		Assert.True(v.x > 1);
		game.run("click pause");
		Assert.Equal("pause", g.modemove);
		Assert.Equal(0, x("/guicamera/guipause"));
		// Pause makes the body kinematic, and the car holds its x for a whole second.
		Assert.True(body.isKinematic);
		float px = car.transform.position.x;
		game.run("wait 1");
		Assert.Equal(px, car.transform.position.x);
		game.run("click pause");
		Assert.Equal("move", g.modemove);
		Assert.Equal(-20, x("/guicamera/guipause"));
		Assert.False(body.isKinematic);
		// Unpausing gives back the velocity held at the pause, to within 1.
		Assert.InRange(body.velocity.x, v.x - 1, v.x + 1);
		game.noerrors();
	}

	[Fact]
	public void nitro_spends_one_and_boosts_for_three_seconds()
	{
		game.race(1, 2, 1);
		go();
		game.run("click nitro");
		// One click spends a nitro, leaving 3, and tints the front wheel red until the 3 s boost
		// ends.
		Assert.Equal(3, g.nbrnitro);
		Assert.Equal(new Color(1, 0.2f, 0.1f, 1), GameObject.Find(g.cameraonbody + "/roueavant").GetComponent<SpriteRenderer>().color);
		game.run("wait 3.1");
		Assert.Equal(new Color(1, 1, 1, 1), GameObject.Find(g.cameraonbody + "/roueavant").GetComponent<SpriteRenderer>().color);
		game.noerrors();
	}

	[Fact]
	public void each_unlocked_bonus_acts_after_five_seconds()
	{
		game.race(1, 10, 1);
		// Field ,134, of level 10's entry becomes ,12345, so that every bonus button has a charge
		// to use.
		save(10, ",134,", ",12345,");
		go();
		// A bonus pressed in the first 5 s of racing does nothing, and the car keeps scale 1.
		game.run("click bonus1");
		game.run("wait 0.3");
		Assert.Equal(1, car.transform.localScale.x);
		game.run("wait 5");
		game.run("click bonus1");
		game.run("wait 0.3");
		// After 5 s, bonus1 enlarges the car. Bonus2 and bonus3 each spawn 3 objects, bonus4
		// zeroes every bot's front-wheel gravity, and bonus5 moves the car to layer 20.
		Assert.True(car.transform.localScale.x > 1);
		game.run("click bonus2");
		Assert.Equal(3, count("missile(Clone)"));
		game.run("click bonus3");
		Assert.Equal(3, count("casebox(Clone)"));
		game.run("click bonus4");
		game.run("wait 0.1");
		for (int i = 1; i < g.nbrvoiture; i++)
			if (i != g.startcarplace)
				Assert.Equal(0, GameObject.Find(Player.path(g.voiture[i].objetvoiture) + "/roueavant").rigidbody2D.gravityScale);
		game.run("click bonus5");
		Assert.Equal(20, car.layer);
		// The enlargement has worn off 10 s later.
		game.run("wait 10");
		Assert.Equal(1, car.transform.localScale.x);
		game.noerrors();
	}

	[Fact]
	public void a_bonus_with_no_charge_opens_the_buy_panel()
	{
		game.race(2, 1, 1);
		go();
		// After the 5 s lockout, a bonus with no charges pauses the race and brings in its buy
		// panel.
		game.run("wait 5");
		game.run("click bonus2");
		Assert.Equal("pause", g.modemove);
		Assert.Equal(0, x("/guicamera/guibuybonus"));
		Assert.Equal("Add S. Missile", text("/guicamera/guibuybonus/titre"));
		// A buy gives 3 charges and resumes the race. The third buy, for bonus5, comes up 7 coins
		// short, so the money store opens and no charge is added.
		game.run("click buy");
		Assert.Equal(3, PlayerPrefs.GetInt("nbrbonus2"));
		Assert.Equal(11, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal("move", g.modemove);
		Assert.Equal(-80, x("/guicamera/guibuybonus"));
		game.run("click bonus3");
		game.run("click buy");
		game.run("click bonus5");
		game.run("click buy");
		Assert.Equal(7, g.neededmoney);
		Assert.True(g.moneycameraover);
		Assert.Equal(0, PlayerPrefs.GetInt("nbrbonus5"));
		game.noerrors();
	}

	[Fact]
	public void buying_nitro_before_the_start_and_lives_at_none()
	{
		game.race(2, 1, 1);
		// Before the start, holding buy gets one nitro, and four more buys stop at 4 nitros.
		game.run("hold buy 1");
		Assert.Equal(1, g.nbrnitro);
		for (int i = 0; i < 4; i++)
			game.run("click buy");
		Assert.Equal(4, g.nbrnitro);
		Assert.Equal(12, PlayerPrefs.GetInt("nbrmoney"));
		// Zero lives with a fresh refill stamp and 20 coins reload into nolife mode, where pause
		// does nothing.
		PlayerPrefs.SetInt("nbrlife", 0);
		PlayerPrefs.SetFloat("startaddlife", now);
		PlayerPrefs.SetInt("nbrmoney", 20);
		again();
		Assert.Equal("nolife", g.modemove);
		game.run("click pause");
		Assert.Equal("nolife", g.modemove);
		Assert.Equal(-20, x("/guicamera/guipause"));
		// Exiting leaves for the map with no life bought.
		game.run("click guinolife/exit");
		Assert.Equal("country", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("nbrlife"));
		again();
		// Buying lives costs 18 of the 20 coins and gives 4 lives. It also moves the panel away,
		// so the race can start.
		game.run("click guinolife/buy");
		Assert.Equal("startaff", g.modemove);
		Assert.Equal(2, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal(4, PlayerPrefs.GetInt("nbrlife"));
		Assert.Equal(-100, x("/guicamera/guinolife"));
		go();
		game.noerrors();
	}

	[Fact]
	public void a_top_three_finish_saves_the_medal_and_the_reward()
	{
		game.race(1, 2, 1);
		go();
		// The player finishes first, the finish panel shows, and pause is then ignored.
		end(0);
		Assert.Equal("finish", g.modemove);
		Assert.Equal(0, x("/guicamera/guifinish"));
		game.run("click pause");
		Assert.Equal("finish", g.modemove);
		Assert.Equal(-20, x("/guicamera/guipause"));
		game.run("wait 0.1");
		// A frame later, one screenshot has been grabbed into texstart and shown on the share
		// button.
		Assert.Equal(1, g.texstart.grabs);
		Assert.Same(g.texstart, game.find<MeshRenderer>("/guicamera/guifinish/shareonfacebook/screenshot").material.mainTexture);
		string[] level = record(2);
		// Medal o and a hh:mm:ss time are saved. Field 6 of the save's first entry becomes oui,
		// playerpower rises to 2, lives read 5 and the refill stamp is cleared.
		Assert.Equal("o", level[2]);
		Assert.Matches(@"^\d\d:\d\d:\d\d$", level[1]);
		Assert.Equal("oui", PlayerPrefs.GetString("country1").Split(';')[0].Split(',')[6]);
		Assert.Equal(2, PlayerPrefs.GetInt("playerpower"));
		Assert.Equal(5, PlayerPrefs.GetInt("nbrlife"));
		Assert.Equal(0, PlayerPrefs.GetFloat("startaddlife"));
		Assert.Contains("ad: interstitial shown for 12", game.lines);
		// After logging in through the global object, a share press changes the button's label to
		// already posted.
		GameObject.Find("/global(Clone)").SendMessage("loginfacebook", "");
		game.run("click shareonfacebook");
		Assert.Equal("<size=40>f</size> already posted", text("/guicamera/guifinish/shareonfacebook"));
		game.noerrors();
	}

	[Fact]
	public void a_better_medal_is_never_replaced()
	{
		game.race(1, 2, 1);
		// Level 2 already holds medal o. Finishing third through end(2) keeps it, and playerpower
		// stays 1.
		save(2, ",n,", ",o,");
		go();
		end(2);
		Assert.Equal("finish", g.modemove);
		Assert.Equal(3, g.placeplayer);
		game.run("wait 0.1");
		Assert.Equal("o", record(2)[2]);
		Assert.Equal(1, PlayerPrefs.GetInt("playerpower"));
		game.noerrors();
	}

	[Fact]
	public void a_worse_place_is_offered_a_continue_of_one_more_lap()
	{
		game.race(1, 4, 1);
		go();
		// Three bots ahead put the player fourth, which opens the continue panel with a 6 s
		// countdown.
		end(3);
		Assert.Equal("continue", g.modemove);
		Assert.Equal(0, x("/guicamera/guicontinue"));
		Assert.Equal("6", text("/guicamera/guicontinue/timecontinue"));
		// Buying a continue leaves 15 coins, resumes the race and sets maxlap to 6. Afterwards
		// exactly one bot has lap -10.
		game.run("click buy");
		Assert.Equal("move", g.modemove);
		Assert.Equal(-60, x("/guicamera/guicontinue"));
		Assert.Equal(15, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal(6, g.maxlap);
		Assert.Equal(1, g.voiture.Skip(1).Count(v => v.objetvoiture.GetComponent<moteur>().lap == -10));
		game.noerrors();
	}

	[Fact]
	public void the_continue_price_rises_by_five()
	{
		game.race(1, 4, 1);
		go();
		end(3);
		game.run("click buy");
		end(3);
		game.run("click buy");
		// The first continue leaves 15 coins and the second leaves 5, so the second cost 10. The
		// third would cost 15 with 5 held, leaving 10 missing, so the store opens and the race
		// stays in continue.
		Assert.Equal(5, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal(2, g.nbrcontinue);
		end(3);
		game.run("click buy");
		Assert.Equal(10, g.neededmoney);
		Assert.True(g.moneycameraover);
		Assert.Equal("continue", g.modemove);
		game.noerrors();
	}

	[Fact]
	public void no_continue_ends_in_gameover()
	{
		game.race(1, 4, 1);
		go();
		end(3);
		// The countdown goes from 6 to 3 in 3 s. After 6 s the race ends in gameover, which saves
		// medal n and a time.
		game.run("wait 3");
		Assert.Equal("3", text("/guicamera/guicontinue/timecontinue"));
		game.run("wait 3");
		Assert.Equal("gameover", g.modemove);
		Assert.Equal(-60, x("/guicamera/guicontinue"));
		Assert.Equal(0, x("/guicamera/guigameover"));
		Assert.Equal("n", record(4)[2]);
		Assert.NotEqual("", record(4)[1]);
		game.noerrors();
	}

	[Fact]
	public void no_input_while_the_store_is_over_the_race()
	{
		game.race(2, 1, 1);
		// One coin is not enough, so buy opens the money store, and start is ignored until exit
		// closes it.
		PlayerPrefs.SetInt("nbrmoney", 1);
		again();
		game.run("click buy");
		Assert.True(g.moneycameraover);
		game.run("click start");
		Assert.Equal("startaff", g.modemove);
		game.run("click exit");
		Assert.False(g.moneycameraover);
		go();
		game.noerrors();
	}

	[Fact]
	public void exit_and_restart_leave_the_level()
	{
		game.race(1, 2, 1);
		go();
		game.run("click pause");
		// Restart brings the race back to its lights, and exit from pause goes to the map.
		game.run("click restart");
		Assert.Equal("startaff", g.modemove);
		go();
		game.run("click pause");
		game.run("click exit");
		Assert.Equal("country", Application.loadedLevelName);
		game.noerrors();
	}

	[Fact]
	public void tutorials_of_country1_close_on_a_press()
	{
		game.race(1, 3, 1);
		go();
		// Level 3's tutorial shows after 6 s of racing and pauses the race. The nitro press closes
		// it.
		game.run("wait 6");
		Assert.Equal("pause", g.modemove);
		Assert.NotNull(GameObject.Find("/tuto3(Clone)"));
		game.run("click nitro");
		Assert.Null(GameObject.Find("/tuto3(Clone)"));
		Assert.Equal("move", g.modemove);
		Assert.Equal(4, g.nbrnitro);
		// Bottles taken with a full gauge are unused nitro: the nitro tutorial shows on the way.
		game.race(1, 2, 1);
		go();
		// Up to 20 half-second gas holds, stopping as soon as the nitro tutorial shows.
		for (int i = 0; i < 20 && GameObject.Find("/tutonitro(Clone)") == null; i++)
			game.run("hold gas 0.5");
		Assert.NotNull(GameObject.Find("/tutonitro(Clone)"));
		game.run("click gas");
		Assert.Equal("move", g.modemove);
		Assert.Null(GameObject.Find("/tutonitro(Clone)"));
		// The water throws the car up: gas turns it over, past a quarter turn brake stops it on its
		// roof. Put back, gas turns it up in the air, which shows the respawn tutorial.
		game.race(1, 1, 1);
		game.run("click start");
		game.run("click gas");
		game.run("click gas");
		game.run("wait 4");
		// No sandstorm: its random push would change the flight.
		game.find<sandstorm>("/terrain/sandstorm").enabled = false;
		bool over = false;
		for (int i = 0; i < 150 && GameObject.Find("/tutorespawn(Clone)") == null; i++)
		{
			float turn = car.rigidbody2D.rotation;
			// Over latches. A turn past 90 sets it, and it holds while the turn stays beyond 10
			// either way. For example, 95 sets it, then 30 keeps it and 5 clears it.
			over = turn > 90 || over && Mathf.Abs(turn) > 10;
			// When over and low (y below 0.8), the car gets 2 s of gas. When over with positive
			// angular velocity, it gets a short brake. Otherwise it gets a short gas hold.
			game.run(over && car.transform.position.y < 0.8f ? "hold gas 2" : over && car.rigidbody2D.angularVelocity > 0 ? "hold brake 0.1" : "hold gas 0.1");
		}
		Assert.Equal("pause", g.modemove);
		Assert.NotNull(GameObject.Find("/tutorespawn(Clone)"));
		game.run("click gas");
		Assert.Null(GameObject.Find("/tutorespawn(Clone)"));
		Assert.Equal("move", g.modemove);
		game.noerrors();
	}

	[Fact]
	public void the_race_screen_shows_coins_nitros_bonuses_events_and_the_life_timer()
	{
		game.race(2, 1, 1);
		// Three bonus3 charges are set, and two buys before the start give 2 nitros and leave 16
		// coins.
		PlayerPrefs.SetInt("nbrbonus3", 3);
		again();
		game.run("click buy");
		game.run("click buy");
		Assert.Equal("16", text("/guicamera/touch/affmoney/affmoneybis"));
		Assert.Equal("2", text("/guicamera/guistart/nbrnitrott"));
		// Bonus1 sits at x 20, while bonuses 2, 3 and 5 line up 1.1 apart from -4.05.
		Assert.Equal(20, x("/guicamera/touch/tableaubord/bonus1"));
		Assert.Equal(new[] { -4.05f, -2.95f, -1.85f }, new[] { 2, 3, 5 }.Select(i => (float)System.Math.Round(x("/guicamera/touch/tableaubord/bonus" + i), 2)));
		Assert.Equal("3", text("/guicamera/touch/tableaubord/bonus3/nbrtext"));
		go();
		// Before the "letsrock" event at 5 s of racing: the same event twice shows twice.
		game.run("click nitro");
		game.run("wait 0.5");
		Assert.Equal("Nitro!", text("/guicamera/event/texteventbis"));
		Assert.InRange(x("/guicamera/event"), 0, 1);
		game.run("wait 2");
		Assert.InRange(x("/guicamera/event"), 19, 20);
		game.run("click nitro");
		game.run("wait 0.5");
		Assert.InRange(x("/guicamera/event"), 0, 1);
		PlayerPrefs.SetInt("nbrlife", 0);
		// With 600 s gone since the stamp, 1800 − 600 = 1200 s remain, so the timer shows 20:00 or
		// just under, such as 19:59.
		PlayerPrefs.SetFloat("startaddlife", now - 600);
		again();
		Assert.Matches("^(19|20):[0-5][0-9]$", text("/guicamera/guinolife/afflife/afftimelifebis"));
		game.noerrors();
	}

	[Fact]
	public void the_hud_follows_the_race()
	{
		game.race(1, 2, 1);
		go();
		game.run("hold gas 2");
		Assert.Matches(@"^00:0\d:\d\d$", text("/guicamera/touch/afftime"));
		Assert.Equal("1/3", text("/guicamera/touch/afflap"));
		Assert.Equal(g.placeplayer + "/3", text("/guicamera/touch/affplace"));
		// Exactly one of the four mini cups (o, a, b or n) is raised to y -2.23.
		Assert.Equal(1, new[] { "o", "a", "b", "n" }.Count(c => GameObject.Find("/guicamera/touch/affplace/minicoupe" + c).transform.localPosition.y == -2.23f));
		// The camera stays 5.5 ahead of the car in x and has zoomed out past size 6, and the first
		// background layer has moved left of its start.
		Assert.Equal(car.transform.position.x + 5.5f, Camera.main.transform.position.x, 3);
		Assert.True(Camera.main.orthographicSize > 6);
		gestionfond fond = game.find<gestionfond>("/fondcamera");
		Assert.True(fond.objetsfond[0].objtransform.localPosition.x < fond.objetsfond[0].startpositionx);
		// Setting the lap to 2, then 3, updates the counter and raises the nextlap event, then
		// finallap.
		car.GetComponent<moteur>().lap = 2;
		game.run("wait 0.02");
		Assert.Equal("2/3", text("/guicamera/touch/afflap"));
		Assert.Equal("nextlap", g.eventdata);
		car.GetComponent<moteur>().lap = 3;
		game.run("wait 0.02");
		Assert.Equal("finallap", g.eventdata);
		game.noerrors();
	}
}
