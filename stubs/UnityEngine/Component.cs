// Stand-in for the game engine: components, and the scripts that the engine calls by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() {
			return gameObject.GetComponentInChildren<T>();
		}

		// This object first, then its parents.
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null) {
					return found;
				}
			}
			return default(T);
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool started;

		// The engine calls a script's own methods by name, private ones too; a missing one is skipped.
		internal void Call(string method, params object[] args) {
			string key = GetType().FullName + "." + method;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info)) {
				methods[key] = info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (info != null) {
				info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public class Camera : Behaviour {

		// The Camera on the object tagged "MainCamera".
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}
	}

	public enum Space {
		World
	}

	/// <summary>
	/// Children move with their parent; rotation and scale are each object's own.
	/// </summary>
	public class Transform : Component {

		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		Transform parentTransform;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 at = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = at;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public Transform Find(string name) {
			return children.Find(c => c.name == name);
		}

		public void SetAsLastSibling() {
			parentTransform.children.Remove(this);
			parentTransform.children.Add(this);
		}

		public void Translate(Vector3 translation, Space relativeTo) {
			position = position + translation;
		}

		public void LookAt(Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}
}
