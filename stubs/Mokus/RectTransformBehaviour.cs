// Stands in for the maker's Unity UI library: base behaviours for views, view stacks and dialogs.
using Assets.Mokus.UnityUtils.UnityExtensions;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Mokus.UnityUtils.UI
{
	/// <summary>
	/// Behaviour of a UI object, with one-time set-up that a parent can run while it is still inactive.
	/// </summary>
	public class RectTransformBehaviour : MonoBehaviour
	{
		private bool _initialized;

		public RectTransform RectTransform => (RectTransform) transform;

		protected virtual void Awake()
		{
			Initialize();
		}

		protected virtual void Start()
		{
		}

		protected virtual void OnEnable()
		{
		}

		protected virtual void Update()
		{
		}

		/// <summary>
		/// Runs DoInitialize once.
		/// </summary>
		public void Initialize()
		{
			if (!_initialized)
			{
				_initialized = true;
				DoInitialize();
			}
		}

		protected virtual void DoInitialize()
		{
		}

		public T GetComponent<T>(string path)
		{
			return ComponentExtensions.GetComponent<T>(this, path);
		}

		public Task NextFrame()
		{
			return Player.NextFrame();
		}

		public async Task WaitFrames(int count)
		{
			for (var i = 0; i < count; i++)
			{
				await NextFrame();
			}
		}

		/// <summary>
		/// Runs action at the next frame.
		/// </summary>
		public async void CallLater(Action action)
		{
			await NextFrame();
			action();
		}
	}

	/// <summary>
	/// Shows one view at a time.
	/// </summary>
	public class ViewStack : RectTransformBehaviour
	{
		private GameObject _currentView;

		/// <summary>
		/// Setting it hides the last view and shows the new one.
		/// </summary>
		public GameObject CurrentView
		{
			get => _currentView;
			set
			{
				_currentView?.SetActive(false);
				_currentView = value;
				_currentView.SetActive(true);
			}
		}
	}
}

namespace Assets.Mokus.UnityUtils.UI.Utils
{
	/// <summary>
	/// An object that hides when a click lands outside it.
	/// </summary>
	public class HideOnClickOutside : RectTransformBehaviour
	{
		public bool IsVisible
		{
			get => gameObject.activeSelf;
			set => gameObject.SetActive(value);
		}

		/// <summary>
		/// True in the frame of a click outside this object.
		/// </summary>
		protected virtual bool ShouldHide()
		{
			if (!Input.GetMouseButtonDown(0))
			{
				return false;
			}

			for (var clicked = EventSystem.current.currentSelectedGameObject?.transform; clicked != null; clicked = clicked.parent)
			{
				if (clicked == transform)
				{
					return false;
				}
			}

			return true;
		}

		protected virtual void Hide()
		{
			IsVisible = false;
		}

		protected override void Update()
		{
			base.Update();
			if (IsVisible && ShouldHide())
			{
				Hide();
			}
		}
	}
}

namespace Assets.Externals.Mokus.UnityUtils.Dialogs
{
	public class DialogBase : Assets.Mokus.UnityUtils.UI.RectTransformBehaviour
	{
		public virtual void Show()
		{
			gameObject.SetActive(true);
		}

		public virtual void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
