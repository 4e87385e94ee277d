/*
 * Checks what the game's global object does at launch and while running: a fresh save is seeded in
 * PlayerPrefs and the car catalogue is built, and a later launch keeps the player's values but
 * rewrites an out-of-date country record. It also checks that the host program keeps PlayerPrefs
 * in a file between runs, and that a music change fades the playing track before the next one
 * starts. Each test begins with game.launch or game.reset, which put the statics back as a new
 * process has them. Player.frame or Player.run then lets the scene's scripts act.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The persistent global object: the save it seeds, the car catalogue, the music.</summary>
public class boot
{
	/// <summary>
	/// Its header is the one the test expects back, but its first level record differs from the
	/// expected result from the fourth field on, so the launch must rewrite that part.
	/// </summary>
	const string stalecountry4 = "Australia,bleu,rouge,,D,wagon,non,non,non,non,129;1,,n,,3,0,0,1,1,1,1,money,20;2,,n,,3,10,1,0,0,0,0,bonus1,2;3,,n,,1,10,1,1,1,1,1,newcar,17;4,,n,,3,10,1,1,1,1,1,money,20;5,,n,,3,10,1,1,1,1,1,newcar,18;6,,n,,3,10,1,1,1,1,1,money,15;7,,n,,3,10,1,1,1,1,1,money,20;8,,n,,3,10,1,1,1,1,1,newcar,19;9,,n,,1,10,1,0,0,0,0,money,50;10,,n,,3,10,1,1,1,1,1,money,20;11,,n,,3,100,1,1,1,1,1,money,20";

	[Fact]
	public void first_launch_seeds_the_save_and_builds_the_catalogue()
	{
		game.launch();
		// The seeding is read only after one frame has run the scene's scripts.
		Player.frame();
		Assert.Equal(0, PlayerPrefs.GetInt("countrymap"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerpower"));
		Assert.Equal(20, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal(5, PlayerPrefs.GetInt("nbrlife"));
		Assert.Equal("oui", PlayerPrefs.GetString("debutdujeu"));
		Assert.StartsWith("France,rouge,bleu,,A,GT Perf.,non", PlayerPrefs.GetString("country1"));
		Assert.StartsWith("Russia,", PlayerPrefs.GetString("country10"));
		// A header record plus the eleven level records.
		Assert.Equal(12, PlayerPrefs.GetString("country7").Split(';').Length);
		Assert.Equal(51, @global.datacar.Length);
		Assert.Equal("Alfa Romeo", @global.datacar[13].marque);
		Assert.Equal("C", @global.datacar[13].categorie);
		Assert.Equal(3, @global.datacar[13].power);
		Assert.Equal("bmw-x5m", @global.datacar[10].ressource);
		// A second launch in the same process builds the same catalogue.
		game.launch();
		Player.frame();
		Assert.Equal("Alfa Romeo", @global.datacar[13].marque);
		game.noerrors();
	}

	[Fact]
	public void a_later_launch_keeps_the_save_and_repairs_a_stale_country()
	{
		game.launch();
		// Set before the first frame, so the launch sees an existing save and keeps nbrmoney and
		// country1.
		PlayerPrefs.SetString("debutdujeu", "oui");
		PlayerPrefs.SetInt("nbrmoney", 77);
		PlayerPrefs.SetString("country1", "kept");
		PlayerPrefs.SetString("country4", stalecountry4);
		// A refill stamp that the launch frame is expected to set back to 0.
		PlayerPrefs.SetFloat("startaddlife", 123);
		Player.frame();
		Assert.Equal(77, PlayerPrefs.GetInt("nbrmoney"));
		Assert.Equal("kept", PlayerPrefs.GetString("country1"));
		Assert.StartsWith("Australia,bleu,rouge,,D,wagon,non,non,non,non,129;1,,n,25,5,10", PlayerPrefs.GetString("country4"));
		Assert.Equal(0, PlayerPrefs.GetFloat("startaddlife"));
	}

	[Fact]
	public void the_host_keeps_the_save_between_launches()
	{
		// With no file on disk, the first run starts from a fresh install.
		File.Delete(host.savefile);
		// A first run from standard input: level 1 started, then left by pause and exit, spends a life.
		game.reset();
		// host.Main reads this script one command per line, the same commands game.run sends.
		Console.SetIn(new StringReader("wait 5\nclick play\nwait 1\nclick levelbt1\nwait 1\nclick start\nclick gas\nclick gas\nwait 4\nclick pause\nclick guipause/exit"));
		Assert.Equal(0, host.Main(new string[0]));
		Assert.Equal("country", Application.loadedLevelName);
		float stamp = PlayerPrefs.GetFloat("startaddlife");
		Assert.Equal(4, PlayerPrefs.GetInt("nbrlife"));
		Assert.NotEqual(0, stamp);
		// The next launch reads the file before the title: the save is kept, not seeded again.
		game.reset();
		Console.SetIn(new StringReader("wait 1"));
		host.Main(new string[0]);
		// The file is removed before the asserts, so it is gone even if one of them fails.
		File.Delete(host.savefile);
		Assert.Equal(4, PlayerPrefs.GetInt("nbrlife"));
		Assert.Equal(stamp, PlayerPrefs.GetFloat("startaddlife"));
		game.noerrors();
	}

	[Fact]
	public void a_music_request_fades_the_track_out_then_plays_the_next()
	{
		game.launch();
		Player.run(0.1f);
		// One AudioSource per track; newmusic indexes this array, so request 3 plays tracks[3].
		AudioSource[] tracks = GameObject.Find("/global(Clone)").GetComponents<AudioSource>();
		Assert.True(tracks[0].isPlaying);
		float volume = tracks[0].volume;
		@global.newmusic = 3;
		// Half a second in, the old track is still fading: it plays at no more than 60% of its
		// volume, and the new one is silent.
		Player.run(0.5f);
		Assert.True(tracks[0].isPlaying);
		Assert.InRange(tracks[0].volume, 0.01f, volume * 0.6f);
		Assert.False(tracks[3].isPlaying);
		// After about 1.1 s the old track is stopped with its volume restored, and newmusic is
		// back at -1, meaning no request is pending.
		Player.run(0.6f);
		Assert.False(tracks[0].isPlaying);
		Assert.Equal(volume, tracks[0].volume);
		Assert.True(tracks[3].isPlaying);
		Assert.Equal(-1, @global.newmusic);
	}
}
