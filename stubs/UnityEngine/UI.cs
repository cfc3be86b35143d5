// Stand-in for the Unity engine's UI components and events: state and events only, nothing drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T>(T arg);

	/// <summary>
	/// Listeners added at run time, which a copied object does not share.
	/// </summary>
	public abstract class UnityEventBase
	{
	}

	public class UnityEvent : UnityEventBase
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction listener) => _listeners.Add(listener);

		public void Invoke() => _listeners.ToList().ForEach(listener => listener());
	}

	public class UnityEvent<T> : UnityEventBase
	{
		private readonly List<UnityAction<T>> _listeners = new List<UnityAction<T>>();

		public void AddListener(UnityAction<T> listener) => _listeners.Add(listener);

		public void Invoke(T arg) => _listeners.ToList().ForEach(listener => listener(arg));
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public struct ColorBlock
	{
		public Color normalColor;
		public Color highlightedColor;
		public Color pressedColor;
		public Color disabledColor;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public ColorBlock colors;
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public UnityEvent onClick { get; } = new UnityEvent();

		public void OnPointerClick(PointerEventData eventData)
		{
			// Only interactable is checked here, whereas Unity's Button also ignores the click
			// when the button is not active and enabled or the press is not from the left mouse
			// button.
			if (interactable)
			{
				onClick.Invoke();
			}
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		private bool _isOn;

		/// <summary>
		/// Raised on a change only.
		/// </summary>
		public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

		public bool isOn
		{
			get => _isOn;
			set
			{
				if (_isOn != value)
				{
					_isOn = value;
					onValueChanged.Invoke(value);
				}
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (interactable)
			{
				isOn = !isOn;
			}
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		public float verticalNormalizedPosition;
	}
}
