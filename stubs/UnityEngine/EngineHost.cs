// Stand-in for the game engine's main loop, for the host alone (the example and the tests): it runs
// frames, passes a player's input and clears the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine {
	public static class EngineHost {

		public const float FrameSeconds = 1f / 30;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();

		internal static IEnumerable<GameObject> Active() {
			return objects.Where(g => g.activeInHierarchy);
		}

		internal static List<T> Live<T>() {
			return Active().SelectMany(g => g.components).OfType<T>().ToList();
		}

		/// <summary>
		/// One frame: Start for new scripts, Updates, animation events, triggers, due destroys.
		/// </summary>
		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> fresh;
			while ((fresh = Live<MonoBehaviour>().FindAll(b => !b.started)).Count > 0) {
				foreach (var script in fresh) {
					if (script.gameObject.activeInHierarchy) {
						script.started = true;
						script.Call("Start");
					}
				}
			}
			foreach (var script in Live<MonoBehaviour>()) {
				if (script.started && script.gameObject.activeInHierarchy) {
					script.Call("Update");
				}
			}
			foreach (var animation in Live<Animation>()) {
				animation.Advance(Time.deltaTime);
			}
			Physics.SendTriggers();
			foreach (var due in destroys.FindAll(d => d.Value <= Time.time)) {
				destroys.Remove(due);
				due.Key.DestroyNow();
			}
		}

		// Frames of FrameSeconds for that much time.
		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / FrameSeconds); i++) {
				Frame(FrameSeconds);
			}
		}

		public static void Clear() {
			objects.ToList().ForEach(g => g.DestroyNow());
			destroys.Clear();
			Physics.Clear();
			Time.time = 0;
			Time.timeScale = 1;
		}

		/// <summary>
		/// A player's press on the active button of that name: pointer down, held that long, then the
		/// click and the frame that shows it. False when there is no such button.
		/// </summary>
		public static bool Press(string name, float held = 0) {
			Button button = Live<Button>().Find(b => b.name == name);
			if (button == null) {
				return false;
			}
			foreach (var handler in button.gameObject.components.OfType<IPointerDownHandler>()) {
				handler.OnPointerDown(new PointerEventData());
			}
			Run(held);
			button.onClick.Invoke();
			Frame(FrameSeconds);
			return true;
		}

		// Moves the active slider of that name, then runs the frame that shows it.
		public static bool Slide(string name, float value) {
			Slider slider = Live<Slider>().Find(s => s.name == name);
			if (slider == null) {
				return false;
			}
			slider.value = value;
			Frame(FrameSeconds);
			return true;
		}
	}

	public static class Time {

		internal static float time;
		public static float timeScale = 1;

		// The frame's seconds times timeScale.
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {

		public static int sleepTimeout = -2;
	}

	public static class Debug {

		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}
}
