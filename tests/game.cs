using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the engine stand-in's player and the host's commands, as a person
/// playing it would; each launch is a fresh install.
/// </summary>
static class game
{
	public static List<string> lines = new List<string>();

	public static void launch(string scene = "titre")
	{
		reset();
		Player.boot(scene);
	}

	/// <summary>The game's statics as a new process has them, and the output kept in lines.</summary>
	public static void reset()
	{
		@global.globalready = true;
		@global.facebookconnect = false;
		@global.newmusic = 0;
		lines = new List<string>();
		Player.output = lines.Add;
	}

	public static void race(int country, int level, int power)
	{
		launch();
		Player.frame();
		PlayerPrefs.SetInt("countrymap", country);
		PlayerPrefs.SetInt("numlevel", level);
		PlayerPrefs.SetInt("playerpower", power);
		Application.LoadLevel("level");
		for (int i = 0; i < 10 && (Application.loadedLevelName != "level" || gestion.cameraonbody == ""); i++)
			Player.frame();
	}

	/// <summary>A race whose start has been pressed and whose lights have run: modemove "move".</summary>
	public static gestionscript started(int country, int level, int power = 1)
	{
		race(country, level, power);
		run("click start");
		for (int i = 0; i < 400 && gestion.modemove != "move"; i++)
			Player.frame();
		return gestion;
	}

	/// <summary>The player's car (the root object with its moteur).</summary>
	public static GameObject player
	{
		get { return gestion.voiture[gestion.startcarplace].objetvoiture; }
	}

	public static void run(string command)
	{
		host.command(command);
	}

	public static T find<T>(string path) where T : Component
	{
		return GameObject.Find(path).GetComponent<T>();
	}

	public static gestionscript gestion
	{
		get { return (gestionscript)Camera.main.GetComponent(typeof(gestionscript)); }
	}

	public static void noerrors()
	{
		Assert.Empty(Player.errors);
	}
}
