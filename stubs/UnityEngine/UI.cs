// Stand-in for Unity's UI, events and event data (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems). Nothing is drawn; a click is a listener call that the host makes.
// Written from the calls of the game and the host, not from Unity's code.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		UnityAction calls;
		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { if (calls != null) calls(); }
	}

	public class UnityEvent<T0>
	{
		UnityAction<T0> calls;
		public void AddListener(UnityAction<T0> call) { calls += call; }
		public void Invoke(T0 arg0) { if (calls != null) calls(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Image : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1);
	}

	// A click reaches the controls below an enabled raycaster only.
	public class GraphicRaycaster : MonoBehaviour { }

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : MonoBehaviour
	{
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool _isOn;

		public bool isOn
		{
			get { return _isOn; }
			set
			{
				if (_isOn == value) return;
				_isOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
