/*
 * Plays races through the game helpers and checks the moving parts: car motors, speed and laps,
 * race places, landing and respawn, nitro pickups, water, ramp, stone, sandstorm, magnet, and the
 * bots' bonuses. The tests place cars and set fields directly on gestionscript, moteur and the
 * track objects. They then advance time with Player.frame or Player.run and read positions, speeds
 * and HUD texts. The sandstorm's private timing fields are set by reflection to force or end a
 * storm. game.started rebuilds a fresh race in each test, since all of them share the engine's
 * static state.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>What moves: motors, laps and places, respawn, pickups and the track's pieces, bot bonuses.</summary>
public class physics
{
	[Fact]
	public void intro_cars_drive_on_their_own_motors_and_come_back()
	{
		game.launch();
		// After 3 s of the title, every car with a moteur is sampled. Half a second later at least
		// four of them must have moved more than 5 units right.
		Player.run(3);
		GameObject[] cars = Player.objects().Where(o => o.GetComponent<moteur>() != null).ToArray();
		float[] x = cars.Select(c => c.transform.position.x).ToArray();
		Player.run(0.5f);
		Assert.True(cars.Where((c, i) => c.transform.position.x > x[i] + 5).Count() >= 4);
		Assert.Contains(cars, c => c.transform.position.y > 2);
		game.noerrors();
	}

	[Fact]
	public void gas_speeds_the_car_up_to_its_top_speed_and_the_lap_wraps()
	{
		gestionscript gestion = game.started(2, 1);
		moteur car = game.player.GetComponent<moteur>();
		game.run("hold gas 1");
		float v = car.vitessevoiture;
		game.run("hold gas 0.5");
		// Speed after 1 s of gas must be at least 5, and at least 3 below the speed half a second
		// later, so the car is still accelerating.
		Assert.InRange(v, 5, car.vitessevoiture - 3);
		// Half a unit before the lap end, 0.2 s of gas carries the car over it: lap becomes 2 and
		// x wraps back into 0 to 10.
		game.player.transform.position = new Vector3(gestion.lapsize - 0.5f, 1, 0);
		game.run("hold gas 0.2");
		Assert.Equal(2, car.lap);
		Assert.InRange(game.player.transform.position.x, 0, 10);
		Assert.Equal("2/4", game.find<TextMesh>("/guicamera/touch/afflap").text);
		// Power 1: top speed 190. With the wheels turning just past it, gas no longer adds speed.
		foreach (WheelJoint2D joint in game.player.GetComponents<WheelJoint2D>())
		{
			JointMotor2D motor = joint.motor;
			motor.motorSpeed = -191 * 360 / (float)Math.PI;
			// JointMotor2D is a struct, so the changed copy must be assigned back or the joint
			// keeps its old motor.
			joint.motor = motor;
		}
		game.run("hold gas 0.3");
		// The lower bound checks the car still runs fast, and the upper bound checks gas did not
		// push past the set wheel speed.
		Assert.InRange(car.vitessevoiture, 100, 191.01f);
		game.noerrors();
	}

	[Fact]
	public void bots_drive_and_places_follow_laps_and_positions()
	{
		gestionscript gestion = game.started(2, 1);
		// Skip(1) drops slot 0, so x[k - 1] belongs to voiture[k].
		float[] x = gestion.voiture.Skip(1).Select(c => c.objetvoiture.transform.position.x).ToArray();
		game.run("wait 2");
		for (int k = 1; k < gestion.nbrvoiture; k++)
		{
			// The player's slot is left out because it had no gas during the wait.
			if (k != gestion.startcarplace) Assert.True(gestion.voiture[k].objetvoiture.transform.position.x > x[k - 1] + 10);
			moteur m = gestion.voiture[k].objetvoiture.GetComponent<moteur>();
			// positionxlap is the distance used for ranking, lap * lapsize + x. With lapsize 100,
			// lap 2 and x 30 it is 230.
			Assert.Equal(m.lap * gestion.lapsize + m.transform.position.x, gestion.voiture[k].positionxlap, 3);
		}
		// Lap 3 puts the player's positionxlap past every bot, so after 0.1 s it is ranked first.
		game.player.GetComponent<moteur>().lap = 3;
		Player.run(0.1f);
		Assert.Equal(1, gestion.placeplayer);
		Assert.Equal("1/4", game.find<TextMesh>("/guicamera/touch/affplace").text);
		game.noerrors();
	}

	[Fact]
	public void brake_slows_the_car_then_reverses_it()
	{
		game.started(2, 1);
		moteur car = game.player.GetComponent<moteur>();
		game.run("hold gas 2");
		float v = car.vitessevoiture;
		game.run("hold brake 0.2");
		// 0.2 s of brake must take at least 5 off the speed. Another 2 s of brake must drive the
		// car backward.
		Assert.InRange(car.vitessevoiture, -100, v - 5);
		game.run("hold brake 2");
		Assert.True(car.vitessevoiture < -5);
		game.noerrors();
	}

	// The water throws the player's car up; gas, then as long a brake, turns it over in the air.
	static GameObject jump(string turn)
	{
		GameObject car = game.player;
		game.run("wait 0.1");
		// Put on the water at 20 units per second to the right, the car is thrown up during the
		// 0.4 s wait. Gas and then brake, each for the given time, turn it in the air.
		car.transform.position = GameObject.Find("/terrain/eau").transform.position;
		car.rigidbody2D.velocity = new Vector2(20, 0);
		game.run("wait 0.4");
		game.run("hold gas " + turn);
		game.run("hold brake " + turn);
		return car;
	}

	[Fact]
	public void a_car_turned_over_in_the_air_lands_on_its_wheels_and_drives_on_or_on_its_roof_and_is_put_back()
	{
		game.started(2, 1);
		// With the storm off, no wind changes the landing.
		game.find<sandstorm>("/terrain/sandstorm").enabled = false;
		GameObject car = jump("0.5");
		game.run("wait 1.5");
		Assert.InRange(car.rigidbody2D.rotation, -1, 1);
		Assert.Equal("sol", game.find<collroue>(Player.path(car) + "/roueavant").realgrounded);
		float v = car.rigidbody2D.velocity.x;
		game.run("hold gas 0.5");
		Assert.True(car.rigidbody2D.velocity.x > v + 3);
		jump("0.9");
		float y = car.transform.position.y, roof = 0;
		// The loop ends when the car rises 4 units in one frame, which is it being put back. roof
		// records the first moment the car lies low enough, below y 0.8, to be flat on its roof.
		for (int i = 0; i < 250 && car.transform.position.y < y + 4; i++)
		{
			y = car.transform.position.y;
			Player.frame();
			if (roof == 0 && car.transform.position.y < 0.8f) roof = Time.time;
		}
		// A second on its roof (counted once it lies flat), or more while a car flies over the spot it is put back to.
		Assert.InRange(Time.time - roof, 0.8f, 3);
		Assert.InRange(car.rigidbody2D.rotation, -1, 1);
		game.noerrors();
	}

	[Fact]
	public void a_shown_nitro_bottle_is_taken_once_capped_at_four_and_comes_back_later()
	{
		gestionscript gestion = game.started(2, 1);
		GameObject bottle = GameObject.Find("/terrain/nitrobtl"), half = GameObject.Find("/terrain/nitrobtl2");
		// Taking a bottle adds one nitro and moves the bottle down 1000 rather than destroying it,
		// which lets it come back later.
		float y = bottle.transform.position.y;
		game.player.transform.position = new Vector3(bottle.transform.position.x, 1, 0);
		Player.run(0.1f);
		Assert.Equal(1, gestion.nbrnitro);
		Assert.Equal(y - 1000, bottle.transform.position.y);
		// From 3.75 the count stops at 4, and the test expects notusednitro to rise by exactly
		// 0.25 alongside.
		gestion.nbrnitro = 3.75f;
		float unused = gestion.notusednitro;
		game.player.transform.position = new Vector3(half.transform.position.x, 1, 0);
		Player.run(0.1f);
		Assert.Equal(4, gestion.nbrnitro);
		Assert.Equal(unused + 0.25f, gestion.notusednitro);
		game.player.GetComponent<moteur>().lap = 2;
		// On the next lap the hidden bottle returns to its height.
		Player.run(0.1f);
		Assert.Equal(y, bottle.transform.position.y);
		// Skipped on lap 2 and taken on lap 3, it is counted once and comes back on lap 4.
		gestion.nbrnitro = 0;
		// The car is moved away to x 20 before each lap change, so that the pickup happens only
		// when it is placed on the bottle.
		game.player.transform.position = new Vector3(20, 1, 0);
		game.player.GetComponent<moteur>().lap = 3;
		Player.run(0.1f);
		game.player.transform.position = new Vector3(bottle.transform.position.x, 1, 0);
		Player.run(0.1f);
		Assert.Equal(1, gestion.nbrnitro);
		game.player.transform.position = new Vector3(20, 1, 0);
		game.player.GetComponent<moteur>().lap = 4;
		Player.run(0.1f);
		Assert.Equal(y, bottle.transform.position.y);
		game.noerrors();
	}

	[Fact]
	public void water_lifts_and_drags_and_the_ramp_runs_its_loop_carrying_a_car()
	{
		game.started(2, 1);
		GameObject car = game.player;
		Transform ramp = GameObject.Find("/terrain/montecharge/rampe").transform;
		car.transform.position = GameObject.Find("/terrain/eau").transform.position;
		car.rigidbody2D.velocity = new Vector2(10, 0);
		Player.run(0.3f);
		// The water must lift the car and slow it: upward speed above 1, and x speed below the 10
		// it was given but not reversed.
		Assert.True(car.rigidbody2D.velocity.y > 1);
		Assert.InRange(car.rigidbody2D.velocity.x, 0, 9.9f);
		car.transform.position = new Vector3(ramp.position.x, 1, 0);
		car.rigidbody2D.velocity = Vector2.zero;
		float top = ramp.localPosition.y, right = ramp.localPosition.x, lift = 1;
		// Over 50 frames the highest ramp offsets and car height are kept. The ramp must have
		// moved up and right, and the car must have been lifted with it.
		for (int i = 0; i < 50; i++)
		{
			Player.frame();
			top = Math.Max(top, ramp.localPosition.y);
			right = Math.Max(right, ramp.localPosition.x);
			lift = Math.Max(lift, car.transform.position.y);
		}
		Assert.True(top >= 0.5f && right >= 1.6f);
		Assert.True(lift > 1.9f);
		game.noerrors();
	}

	[Fact]
	public void a_touched_stone_falls_and_is_put_back_at_its_start()
	{
		game.started(2, 1);
		GameObject stone = GameObject.Find("/terrain/stone");
		PolygonCollider2D poly = stone.GetComponent<PolygonCollider2D>();
		Vector3 start = stone.transform.position;
		game.player.transform.position = start;
		Player.run(0.1f);
		// A touch disables the stone's collider. The car is then moved off so the stone falls
		// freely.
		Assert.False(poly.enabled);
		game.player.transform.position = new Vector3(20, 1, 0);
		Player.run(1);
		Assert.True(stone.transform.position.y < start.y - 3);
		Player.run(4);
		Assert.True(poly.enabled);
		// After 4 s more the collider is back on and the stone sits close to its start, between 1
		// below it and 0.1 above it.
		Assert.InRange(stone.transform.position.y, start.y - 1, start.y + 0.1f);
		game.noerrors();
	}

	[Fact]
	public void the_sandstorm_pushes_the_cars_and_a_magnetic_piece_pulls_the_wheels()
	{
		game.started(2, 1);
		sandstorm storm = game.find<sandstorm>("/terrain/sandstorm");
		// A 10 s storm that ends 10 s from now, so it is running during the next second.
		typeof(sandstorm).GetField("dureestorm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(storm, 10);
		typeof(sandstorm).GetField("tempsstorm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(storm, Time.time + 10);
		storm.transform.rotation = Quaternion.axis(0, 0, 1, 90);
		Player.run(1);
		Assert.True(storm.renderer.enabled);
		Assert.True(game.player.rigidbody2D.velocity.x > 1);
		GameObject magnet = GameObject.Find("/terrain/magnetic");
		game.player.transform.position = new Vector3(magnet.transform.position.x, 1, 0);
		game.player.rigidbody2D.velocity = Vector2.zero;
		// Ending the storm here leaves only the magnet acting on the car.
		typeof(sandstorm).GetField("tempsstorm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(storm, 0f);
		Player.run(0.2f);
		Assert.Equal("sol", game.find<collroue>(Player.path(game.player) + "/rouearriere").realgrounded);
		Assert.True(game.player.rigidbody2D.velocity.x > 1);
		// A full storm in its last 3 s fades out to nothing.
		Color full = storm.renderer.material.color;
		full.a = 1;
		storm.renderer.material.color = full;
		typeof(sandstorm).GetField("dureestorm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(storm, 6);
		// A 6 s storm with 3 s left starts its fade. With alpha at 1, it must be near 0 after 3.1
		// s.
		typeof(sandstorm).GetField("tempsstorm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(storm, Time.time + 3);
		Player.run(3.1f);
		Assert.InRange(storm.renderer.material.color.a, -0.05f, 0.05f);
		game.noerrors();
	}

	[Fact]
	public void missiles_fly_to_the_cars_ahead_and_push_the_one_they_hit()
	{
		// Firing bonus 2 from the player's slot must create exactly three missiles, none of them
		// aimed at the player.
		gestionscript gestion = game.started(3, 6);
		game.run("wait 1");
		gestion.voiture[gestion.startcarplace].dobonus2 = true;
		Player.frame();
		missilescript[] missiles = Player.objects().Select(o => o.GetComponent<missilescript>()).Where(m => m != null).ToArray();
		Assert.Equal(3, missiles.Length);
		Assert.All(missiles, m => Assert.NotEqual(game.player, m.target));
		// Targets are read now, since a missile that hits is destroyed and its reference then
		// compares equal to null.
		GameObject[] targets = missiles.Select(m => m.target).ToArray();
		int hit = -1;
		for (int i = 0; i < 300 && hit < 0; i++)
		{
			Player.frame();
			hit = Array.FindIndex(missiles, m => m == null);
		}
		// One more frame lets the push show on the hit car's upward speed.
		Player.frame();
		Assert.True(targets[hit].rigidbody2D.velocity.y > 1);
		game.noerrors();
	}

	// The player's car, coasting at 30 on clear ground, catches a bot put 6 ahead of it.
	static void overtake(GameObject bot)
	{
		// The player is placed 6 units behind the bot and coasts at 30 for half a second, long
		// enough to reach it.
		game.player.transform.position = new Vector3(55, 1, 0);
		game.player.rigidbody2D.velocity = new Vector2(30, 0);
		bot.transform.position = new Vector3(61, 1, 0);
		Player.run(0.5f);
	}

	[Fact]
	public void cars_bump_the_ghost_passes_crates_stop_a_bot_and_zero_gravity_lifts_the_bots()
	{
		gestionscript gestion = game.started(2, 1);
		game.find<sandstorm>("/terrain/sandstorm").enabled = false;
		gestion.openbonus4 = true;
		GameObject car = game.player;
		// Bot cars are taken from slots 1 to nbrvoiture - 1, leaving out the player's car.
		GameObject[] bots = gestion.voiture.Skip(1).Take(gestion.nbrvoiture - 1).Select(v => v.objetvoiture).Where(o => o != car).ToArray();
		overtake(bots[0]);
		// Without a bonus, the bump leaves the player more than 3 units behind the bot.
		Assert.True(car.transform.position.x < bots[0].transform.position.x - 3);
		gestion.voiture[gestion.startcarplace].dobonus5 = true;
		overtake(bots[1]);
		// With dobonus5 set, the player's car ends ahead of the bot instead.
		Assert.True(car.transform.position.x > bots[1].transform.position.x);
		gestion.voiture[gestion.startcarplace].dobonus3 = true;
		Player.run(1.5f);
		float crate = Player.objects().Where(o => o.GetComponent<casescript>() != null).Min(o => o.transform.position.x);
		// The bot is put 5 units before the nearest crate. A second later it must still be between
		// that point and the crate.
		bots[0].transform.position = new Vector3(crate - 5, 1, 0);
		Player.run(1);
		Assert.InRange(bots[0].transform.position.x, crate - 5, crate);
		gestion.voiture[gestion.startcarplace].dobonus4 = true;
		Player.frame();
		bots[1].transform.position = GameObject.Find("/terrain/eau").transform.position;
		Player.run(3);
		// After bonus 4, the bot on the water must be above y 20 and still rising.
		Assert.True(bots[1].transform.position.y > 20 && bots[1].rigidbody2D.velocity.y > 0);
		game.noerrors();
	}

	[Fact]
	public void crates_are_thrown_ahead_wrap_with_the_lap_and_vanish_when_their_time_ends()
	{
		gestionscript gestion = game.started(3, 6);
		gestion.voiture[1].dobonus3 = true;
		Player.frame();
		casescript[] crates = Player.objects().Select(o => o.GetComponent<casescript>()).Where(c => c != null).ToArray();
		Assert.Equal(3, crates.Length);
		// All three crates from slot 1's bonus 3 appear ahead of that car.
		Assert.All(crates, c => Assert.True(c.transform.position.x > gestion.voiture[1].objetvoiture.transform.position.x));
		Player.frame();
		// A crate moved 5 past the lap end wraps to x minus lapsize, about 5, on the next frame.
		crates[0].transform.position = new Vector3(gestion.lapsize + 5, 3, 0);
		Player.frame();
		Assert.InRange(crates[0].transform.position.x, 4, 6);
		Player.run(6);
		// (A bot may throw crates of its own meanwhile.)
		Assert.All(crates, c => Assert.True(c == null));
		game.noerrors();
	}
}
