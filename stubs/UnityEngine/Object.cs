// Stand-in for the game engine, which is not rebuilt here: only what the scripts, the example and
// the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {

		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object is false and equals null, as in the engine.
		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			return ReferenceEquals(a, b) || (!a && !b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Object o ? this == o : other == null && !this;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Clones original with its children and their components' public fields, at the scene's
		/// root, active. Fields that point inside the original point at the clones.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var clones = new Dictionary<Object, Object>();
			GameObject copy = original.Clone(null, clones);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.activeSelf = false;
			foreach (var pair in clones) {
				if (!(pair.Key is Component) || pair.Key is Transform) {
					continue;
				}
				foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					object value = field.GetValue(pair.Key);
					Object clone;
					if (value is Object && clones.TryGetValue((Object)value, out clone)) {
						value = clone;
					}
					field.SetValue(pair.Value, value);
				}
			}
			copy.SetActive(true);
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame, t seconds of game time from now.
		/// </summary>
		public static void Destroy(GameObject obj, float t = 0) {
			EngineHost.destroys.Add(new KeyValuePair<GameObject, float>(obj, Time.time + t));
		}

		public static Object FindObjectOfType(Type type) {
			return EngineHost.Live<Component>().FirstOrDefault(type.IsInstanceOfType);
		}

		// The components of that type on active objects.
		public static T[] FindObjectsOfType<T>() where T : Object {
			return EngineHost.Live<T>().ToArray();
		}
	}
}
