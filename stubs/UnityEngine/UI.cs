// Stand-in for the game engine's UI: texts, sliders, buttons, their events and pointer handlers.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Text : Behaviour {

		public string text = "";
	}

	public class Slider : Behaviour {

		public float minValue;
		public float maxValue = 1;
		float current;

		// Kept between minValue and maxValue.
		public float value {
			get { return current; }
			set { current = Math.Max(minValue, Math.Min(maxValue, value)); }
		}
	}

	public class Button : Behaviour {

		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {

		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) {
			calls.Add(call);
		}

		public void RemoveAllListeners() {
			calls.Clear();
		}

		// Listeners run in the order they were added.
		public void Invoke() {
			foreach (UnityAction call in calls.ToArray()) {
				call();
			}
		}
	}
}

namespace UnityEngine.EventSystems {
	public interface IPointerDownHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	public class PointerEventData {
	}
}
