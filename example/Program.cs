// The example host: it does Unity's part. It registers the placeholder scenes, loads MainMenu,
// plays frames, prints the screen as text after each step and reads the player's input from stdin.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	static int callsShown;

	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Play(2);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) Play((int)(1 / Engine.step));
			else if (words.Length == 1 && int.TryParse(words[0], out int button)) { Engine.Click(button); Play(2); }
			else if (words.Length == 2 && float.TryParse(words[1], out float value)) { Engine.Hold(words[0], value); Play(1); }
			else { Engine.Press(words[0]); Play(1); }
		}
	}

	static void Play(int frames)
	{
		for (int i = 0; i < frames; i++) Engine.Frame();
		Console.WriteLine("---- " + Application.loadedLevelName + " ----");
		foreach (string s in Engine.screen) Console.WriteLine("  " + s);
		foreach (GUIText t in Engine.texts) Console.WriteLine("  " + t.name + ": " + t.text);
		foreach (string call in Engine.calls.Skip(callsShown))
		{
			string[] parts = call.Split('\'');
			Console.WriteLine("  (the browser opens " + (parts.Length > 1 ? parts[1] : call) + ")");
		}
		callsShown = Engine.calls.Count;
		Console.WriteLine("> number: click, Vertical 1 / Horizontal -1: hold, Jump / Escape: press, empty line: 1 s");
	}
}
