/*
 * Checks the game from launch: the global object kept across scene loads, the title screen with
 * its intro cars and buttons, the map reached by play, and a race built from the save. Tests start
 * through game.launch or game.race and step the host with Player.run, Player.frame or text
 * commands. They then look objects up by scene path, and most close with a game.noerrors check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>From the start: the global object, the title screen, the map's shown car, the race setup.</summary>
public class start
{
	[Fact]
	public void global_is_made_once_plays_the_title_music_and_survives_scene_loads()
	{
		game.launch();
		Player.run(0.1f);
		GameObject g = GameObject.Find("/global(Clone)");
		Assert.True(g.GetComponents<AudioSource>()[0].isPlaying);
		Application.LoadLevel("country");
		Player.run(0.1f);
		Assert.Equal("country", Application.loadedLevelName);
		// The object found before the load is the same instance after it, and only one exists.
		Assert.Same(g, GameObject.Find("/global(Clone)"));
		Assert.Single(Player.objects(), o => o.name == "global(Clone)");
		game.noerrors();
	}

	[Fact]
	public void title_shows_ten_intro_cars_with_motors_and_flags_that_loop_back()
	{
		game.launch();
		Player.run(0.1f);
		Assert.NotNull(GameObject.Find("animfond(Clone)"));
		// Every object with a moteur on the title screen counts as an intro car. There must be 10,
		// each with its moteur off and driven by wheel-joint motors.
		GameObject[] cars = Player.objects().Where(o => o.GetComponent<moteur>() != null).ToArray();
		Assert.Equal(10, cars.Length);
		foreach (GameObject car in cars)
		{
			Assert.False(car.GetComponent<moteur>().enabled);
			foreach (WheelJoint2D joint in car.GetComponents<WheelJoint2D>())
			{
				Assert.InRange(joint.motor.motorSpeed, -5000, -3000);
				Assert.Equal(5000, joint.motor.maxMotorTorque);
			}
			Assert.NotNull(GameObject.Find(Player.path(car) + "/crbig").GetComponent<SpriteRenderer>().sprite);
		}
		// Moving car 0 to x 25 sends it back within one frame to a slot at x -6-10i, y 2+2i for
		// some i from 1 to 10. For example, i = 1 gives (-16, 4).
		cars[0].transform.position = new Vector3(25, 0, 30);
		Player.frame();
		Vector3 slot = cars[0].transform.position;
		Assert.Contains(Enumerable.Range(1, 10), i => slot.x == -6 - i * 10 && slot.y == 2 + i * 2);
	}

	[Fact]
	public void title_buttons_reach_facebook_the_dialog_and_quit()
	{
		game.launch();
		game.run("wait 5");
		// The facebook button toggles its label between disconnect and connect on each press.
		game.run("click loginfacebook");
		Player.frame();
		Assert.Equal("<size=40>f</size> disconnect", game.find<TextMesh>("/ecrantitre/loginfacebook").text);
		Assert.Equal("<size=40>f</size> disconnect", game.find<TextMesh>("/ecrantitre/loginfacebook/playbis").text);
		game.run("click loginfacebook");
		Player.frame();
		Assert.Equal("<size=40>f</size>acebook connect", game.find<TextMesh>("/ecrantitre/loginfacebook").text);
		game.run("click garage");
		game.run("click options");
		// Garage and options only log a dialog here.
		Assert.Contains(game.lines, l => l.Contains("Garage ?"));
		Assert.Contains(game.lines, l => l.Contains("Options ?"));
		game.run("click exit");
		Assert.True(Player.quit);
		game.noerrors();
	}

	[Fact]
	public void play_opens_the_map_which_shows_the_car_and_play_service_connects()
	{
		game.launch();
		game.run("wait 5");
		// Connect logs the play service's connected event.
		game.run("click Connect");
		Assert.Contains("Player Connected Event received", game.lines);
		game.run("click play");
		Assert.Equal("country", Application.loadedLevelName);
		GameObject car = GameObject.Find("/selectedcar/voitureencours");
		// The car shown on the map has its moteur off.
		Assert.False(car.GetComponent<moteur>().enabled);
		game.noerrors();
	}

	[Fact]
	public void a_race_is_set_up_from_the_save()
	{
		game.race(1, 1, 1);
		Player.run(0.1f);
		gestionscript gestion = game.gestion;
		Assert.NotNull(GameObject.Find("/fondcamera/animfond"));
		Assert.Equal("Hill Racing World      Level  #1      France", game.find<TextMesh>("/terrain/pitstop/ecurie(Clone)/titre1").text);
		Assert.Equal("Hill Racing World      Level  #1      France", game.find<TextMesh>("/terrain/pitstopfin/ecurie(Clone)/titre3/titre").text);
		Assert.Equal("1", game.find<SpriteRenderer>("/terrain/pitstopfin/ecurie(Clone)/titre3/flag2").sprite.name);
		Assert.NotNull(GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques1/m1/Chevrolet(Clone)"));
		Assert.NotNull(GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques2/m5/Ferrari(Clone)"));
		Assert.Equal("1/3", game.find<TextMesh>("/guicamera/touch/afflap").text);
		// France level 1: one power-3 bot, one power-2 bot, then the player (power 1) last.
		Assert.Equal(4, gestion.nbrvoiture);
		Assert.Equal(3, gestion.startcarplace);
		Assert.Equal("player", GameObject.Find("/departvoitures/car3/chevrolet-camaro").GetComponent<moteur>().mode);
		Assert.Equal("bot", GameObject.Find("/departvoitures/car1/audi-r8-v8").GetComponent<moteur>().mode);
		Assert.InRange(gestion.voiture[1].flags, 1, 10);
		Assert.NotNull(game.find<SpriteRenderer>("/departvoitures/car2/porsche-911/crlittle").sprite);
		// The camera starts 5.5 ahead in x of the car it follows.
		Assert.Equal(GameObject.Find(gestion.cameraonbody).transform.position.x + 5.5f, Camera.main.transform.position.x, 3);
		game.noerrors();
	}

	[Fact]
	public void a_save_without_a_level_goes_back_to_the_map()
	{
		game.launch();
		Player.frame();
		// Only countrymap and playerpower are set, so loading the level sends the game back to the
		// country map.
		PlayerPrefs.SetInt("countrymap", 1);
		PlayerPrefs.SetInt("playerpower", 1);
		Application.LoadLevel("level");
		Player.run(0.1f);
		Assert.Equal("country", Application.loadedLevelName);
	}
}
