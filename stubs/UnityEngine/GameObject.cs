// Stand-in for the game engine: a scene object, with its components and children.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// A GameObject registers itself with EngineHost when built, and its children, activity and
	/// components feed the finds, the frames and Instantiate's Clone.
	/// </summary>
	public class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		/// <summary>
		/// False under an inactive parent; the finds and the frames see only active objects.
		/// </summary>
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return EngineHost.Active().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return EngineHost.Active().Where(g => g.tag == tag).ToArray();
		}

		public void SetActive(bool value) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (wasActive != activeInHierarchy) {
				Enable(value);
			}
		}

		// Tells the scripts here and on the active children that they went active or inactive.
		void Enable(bool value) {
			Send(value ? "OnEnable" : "OnDisable");
			foreach (var child in transform.children.ToList()) {
				if (child.gameObject.activeSelf) {
					child.gameObject.Enable(value);
				}
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			// Unity runs Awake and then OnEnable when a script is added to an active object, but
			// this stub calls only OnEnable.
			if (script != null && activeInHierarchy) {
				script.Call("OnEnable");
			}
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() {
			// Inactive children are searched too, unlike Unity's GetComponentInChildren, which by
			// default skips inactive objects.
			return Subtree().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		// This object, then its children, depth first.
		internal IEnumerable<GameObject> Subtree() {
			return new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Subtree()));
		}

		internal void Send(string method, params object[] args) {
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) {
				script.Call(method, args);
			}
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> clones) {
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			clones[this] = copy;
			clones[transform] = copy.transform;
			foreach (var component in components.Skip(1)) {
				var clone = (Component)Activator.CreateInstance(component.GetType());
				clone.gameObject = copy;
				copy.components.Add(clone);
				clones[component] = clone;
			}
			foreach (var child in transform.children) {
				child.gameObject.Clone(copy.transform, clones);
			}
			return copy;
		}

		// A destroyed object takes its children with it and leaves the scene.
		internal void DestroyNow() {
			if (destroyed) {
				return;
			}
			foreach (var g in Subtree().ToList()) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				EngineHost.objects.Remove(g);
			}
			transform.parent?.children.Remove(transform);
		}
	}
}
