// The start: plays the engine's part. It loads the game scene (with "store", the store example
// scene), then runs frames and passes on a player's typed commands, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main either adds the store example, runs one frame and lists every active object's name, or
/// loads the game scene and reads commands until end of input or quit. A first frame lets the new
/// scripts run Start before the first screen is printed. Each valid command drives EngineHost and
/// then reprints the screen, while any other line prints the usage without reprinting. PrintScreen
/// walks the active root objects recursively, then lists ducks, turrets and tag counts.
/// </summary>
public static class Program {

	public static void Main(string[] args) {
		if (args.Length > 0 && args[0] == "store") {
			new GameObject("Store").AddComponent<Soomla.Store.Example.Example>();
			// One frame runs the store scripts' Start before the scene is listed.
			EngineHost.Frame(EngineHost.FrameSeconds);
			Console.WriteLine("scene: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name)));
			return;
		}
		GameScene.Load();
		EngineHost.Frame(EngineHost.FrameSeconds);
		PrintScreen();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float number = 0;
			// Only the last word is parsed, and only when there are at least two words. The
			// invariant culture reads "0.5" the same on every locale.
			bool numbered = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
			string command = words.Length > 0 ? words[0] : "";
			// "run 2" makes Run play Math.Round(2 / (1/30)) = 60 frames.
			if (command == "run" && words.Length == 2 && numbered) {
				EngineHost.Run(number);
			} else if (command == "click" && words.Length == 2) {
				Say(EngineHost.Press(words[1]), words[1]);
			} else if (command == "press" && words.Length == 3 && numbered) {
				Say(EngineHost.Press(words[1], number), words[1]);
			} else if (command == "slide" && words.Length == 3 && numbered) {
				Say(EngineHost.Slide(words[1], number), words[1]);
			} else {
				Console.WriteLine("commands: run SECONDS, click NAME, press NAME SECONDS, slide NAME VALUE, quit");
				// continue skips the PrintScreen below, so the usage is not followed by a repeated
				// screen.
				continue;
			}
			PrintScreen();
		}
	}

	static void Say(bool found, string name) {
		if (!found) {
			Console.WriteLine(name + " is not on the screen");
		}
	}

	// Texts, sliders and buttons in drawing order, the camera, each duck and turret, and the tagged objects.
	static void PrintScreen() {
		var buttons = new List<string>();
		// FindObjectsOfType sees only active objects, so the inactive Prefabs root and its prefabs
		// never print.
		foreach (var root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)) {
			Print(root, buttons);
		}
		Console.WriteLine("buttons: " + string.Join(", ", buttons));
		Console.WriteLine("camera: " + Camera.main.transform.position + "  sleepTimeout: " + Screen.sleepTimeout);
		foreach (var duck in GameObject.FindGameObjectsWithTag("Enemy")) {
			ShieldCollider shield = duck.GetComponentInChildren<ShieldCollider>();
			// GetComponent<Damageable> also finds the red duck's SpawnDamageable, since the lookup
			// matches subclasses.
			Console.WriteLine(duck.name + " " + duck.transform.position + " hp " + duck.GetComponent<Damageable>().hp
				+ " speed " + duck.GetComponent<PathMover>().speed + (shield ? " shield " + shield.hp : ""));
		}
		foreach (var turret in GameObject.FindGameObjectsWithTag("Turret")) {
			Console.WriteLine(turret.name + " " + turret.transform.position);
		}
		Console.WriteLine(string.Join("  ", new[] { "Enemy", "Turret", "TurretSpot", "Bullet" }.Select(
			tag => tag + ": " + GameObject.FindGameObjectsWithTag(tag).Length)));
	}

	static void Print(Transform t, List<string> buttons) {
		if (t.GetComponent<Text>() != null) {
			Console.WriteLine(t.name + ": " + t.GetComponent<Text>().text);
		}
		if (t.GetComponent<Slider>() != null) {
			Console.WriteLine(t.name + ": " + t.GetComponent<Slider>().value);
		}
		if (t.GetComponent<Button>() != null) {
			buttons.Add(t.name);
		}
		for (int i = 0; i < t.childCount; i++) {
			// Inactive children are skipped along with their whole subtree and its buttons.
			if (t.GetChild(i).gameObject.activeSelf) {
				Print(t.GetChild(i), buttons);
			}
		}
	}
}
