// Stand-in for the game engine: sphere colliders, their triggers, and animation clips with one event.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// A sphere; its size scales with its object's localScale.x.
	/// </summary>
	public class Collider : Component {

		public float radius = 0.5f;
		public bool isTrigger;

		internal float worldRadius {
			get { return radius * transform.localScale.x; }
		}

		internal bool Touches(Vector3 center, float range) {
			return Vector3.Distance(transform.position, center) <= range + worldRadius;
		}
	}

	public static class Physics {

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return EngineHost.Live<Collider>().Where(c => c.Touches(position, radius)).ToArray();
		}

		// Each pair that has just begun to touch, where one of the two is a trigger, is told of it.
		internal static void SendTriggers() {
			var now = new HashSet<(Collider, Collider)>();
			List<Collider> colliders = EngineHost.Live<Collider>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)
						|| !a.Touches(b.transform.position, b.worldRadius)) {
						continue;
					}
					now.Add((a, b));
					if (!touching.Contains((a, b))) {
						a.gameObject.Send("OnTriggerEnter", b);
						b.gameObject.Send("OnTriggerEnter", a);
					}
				}
			}
			touching = now;
		}

		internal static void Clear() {
			touching.Clear();
		}
	}

	/// <summary>
	/// A clip of a set length with one event: at eventTime it calls eventFunction by name on this
	/// object's scripts.
	/// </summary>
	public class Animation : Behaviour {

		public float length = 1;
		public float eventTime;
		public string eventFunction;
		float time = -1;

		public bool isPlaying {
			get { return time >= 0; }
		}

		public void Play() {
			time = 0;
		}

		internal void Advance(float seconds) {
			if (!isPlaying) {
				return;
			}
			float before = time;
			time += seconds;
			if (before <= eventTime && eventTime < time) {
				gameObject.Send(eventFunction);
			}
			if (time >= length) {
				time = -1;
			}
		}
	}
}
