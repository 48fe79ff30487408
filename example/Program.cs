/*
 * The start: does the engine's part. It registers the levels, loads "MainMenu" and runs frames from
 * typed input, a line per step (see README.md), printing what each step leaves on screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {

	const float frameLength = 0.02f;

	public static void Main () {
		Levels.Register();
		Application.LoadLevel("MainMenu");
		PlayerLoop.Frame(0);
		// What the last line set, released before the next line.
		List<string> names = new List<string>();
		string line;
		while (Application.isPlaying && (line = Console.ReadLine()) != null) {
			foreach (string name in names) {
				Input.SetAxis(name, 0);
				Input.SetHeld(name, false);
			}
			names.Clear();
			int frames = 1;
			foreach (string part in line.Split(',')) {
				string[] words = part.Trim().Split(' ');
				float value;
				if (words[0] == "frames") {
					frames = int.Parse(words[1]);
				}
				else if (words[0] == "click") {
					Input.Click(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				}
				else if (words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
					names.Add(string.Join(" ", words, 0, words.Length - 1));
					Input.SetAxis(names[names.Count - 1], value);
				}
				else if (words[0] != string.Empty) {
					names.Add(part.Trim());
					Input.SetHeld(part.Trim(), true);
				}
			}
			for (int i = 0; i < frames && Application.isPlaying; i++) {
				PlayerLoop.Frame(frameLength);
			}
			Console.WriteLine(Application.loadedLevelName + ": " + string.Join(" | ", GUI.drawn));
			UnityEngine.Object[] players = Resources.FindObjectsOfTypeAll(typeof(TP_Motor));
			if (players.Length > 0) {
				TP_Motor player = (TP_Motor)players[0];
				Console.WriteLine("  player " + player.transform.position + ", camera " + Camera.main.transform.position + ", mission text: " + player.textPlane.renderer.sharedMaterial.name);
			}
		}
	}
}
