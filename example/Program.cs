// The host program: the engine player's part. It loads the first scene, then runs the typed
// commands (click NAME, hold NAME SECONDS, wait SECONDS, prefs) from a file or standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class host
{
	public static void command(string line)
	{
		Dictionary<TextMesh, string> before = texts();
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (w.Length > 1 && w[0] == "click")
			press(string.Join(" ", w, 1, w.Length - 1), 0);
		else if (w.Length > 2 && w[0] == "hold" && number(w[w.Length - 1], out seconds))
			press(string.Join(" ", w, 1, w.Length - 2), seconds);
		else if (w.Length == 2 && w[0] == "wait" && number(w[1], out seconds))
			Player.run(seconds);
		else if (w.Length == 1 && w[0] == "prefs")
			foreach (KeyValuePair<string, object> kv in PlayerPrefs.all())
				Player.output(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
		else
			Player.output("unknown command: " + line);
		foreach (KeyValuePair<TextMesh, string> t in texts())
		{
			string old;
			if ((before.TryGetValue(t.Key, out old) ? old : "") != t.Value)
				Player.output("text " + Player.path(t.Key.gameObject) + " = " + t.Value);
		}
	}

	// The mouse goes down on NAME for one frame (or SECONDS of game time), then up for one frame.
	static void press(string name, float seconds)
	{
		Vector3? point = Player.screenpoint(name);
		if (point == null) { Player.output(name + " is not on screen"); return; }
		Player.mouseposition = point.Value;
		Player.mousebutton = true;
		if (seconds > 0) Player.run(seconds); else Player.frame();
		Player.mousebutton = false;
		Player.frame();
	}

	static bool number(string s, out float f)
	{
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) && f >= 0;
	}

	static Dictionary<TextMesh, string> texts()
	{
		Dictionary<TextMesh, string> d = new Dictionary<TextMesh, string>();
		foreach (GameObject go in Player.objects())
		{
			TextMesh t = go.GetComponent<TextMesh>();
			if (t != null) d[t] = t.text ?? "";
		}
		return d;
	}

	// Played from standard input, the save is kept in this file between runs, as a device keeps it:
	// one line a key (int, float or string, the key, the value, split by tabs). A command file runs
	// from a fresh install and leaves the file alone.
	public const string savefile = "save.txt";

	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Dictionary<string, object> save = new Dictionary<string, object>();
		if (args.Length == 0 && File.Exists(savefile))
			foreach (string[] p in Array.ConvertAll(File.ReadAllLines(savefile), l => l.Split('\t', 3)))
				save[p[1]] = p[0] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture)
					: p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
		Player.boot("titre", save);
		string line;
		while (!Player.quit && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			Player.output("> " + line);
			command(line);
		}
		// The program ends (Application.Quit, or no more commands): the save is written.
		if (args.Length == 0)
			File.WriteAllLines(savefile, PlayerPrefs.all().Select(kv => (kv.Value is int ? "int" : kv.Value is float ? "float" : "string")
				+ "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		return Player.errors.Count == 0 ? 0 : 1;
	}
}
