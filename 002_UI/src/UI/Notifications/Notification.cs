/*
 * Slides a colored message with an icon up into view and back down, using one Tweener that Update
 * advances each frame. DoInitialize records the resting position and parks the object below it.
 * Show fills in the text, color and icon, then tweens up. DoHide tweens down and deactivates the
 * object at the end. A persistent message shows a cancel button, ignores clicks outside it and
 * raises CancelEvent when cancelled.
 */
using System;
using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.Extensions;
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UI.Utils;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Mokus2D.Effects.Tweening;
using Mokus2D.Effects.Tweening.Properties;
using Mokus2D.Effects.Tween;
using PygmyMonkey.ColorPalette;
using UnityEngine;
using UnityEngine.UI;
using Easing = Mokus2D.Effects.Tween.Easing;

namespace UI.Notifications
{
	public class Notification : HideOnClickOutside
	{
		private const float Time = 0.5f;
		private const int Offset = 80;
		public Sprite SuccessIcon;
		public Sprite InfoIcon;
		public Sprite ErrorIcon;

		private Text _text;
		private Vector2 _visiblePosition;
		private Vector2 _hiddenPosition;
		private Tweener _tweener;
		private ColorPaletteObject _palette;
		private Image _image;
		private Image _icon;
		private Sprite[] _icons;
		private bool _persistent;
		private Transform _spacer;
		private Button _cancelButton;

		public event Action CancelEvent;

		protected override void DoInitialize()
		{
			base.DoInitialize();
			_tweener = new Tweener(transform);
			_text = this.GetComponent<Text>("Text");
			_icon = this.GetComponent<Image>("IconBackground/Icon");
			_icons = new Sprite[] {SuccessIcon, InfoIcon, ErrorIcon};

			_visiblePosition = transform.localPosition;
			// The hidden spot lies below the resting one by the anchored y plus 80; for an
			// anchored y of 40 it is 120 units lower.
			_hiddenPosition = _visiblePosition.Add(y: -RectTransform.anchoredPosition.y - Offset);
			transform.localPosition = _hiddenPosition;
			_palette = GetComponent<ColorPaletteObject>();
			_palette.enabled = false;
			_image = GetComponent<Image>();
			_cancelButton = this.GetComponent<Button>("CancelButton");
			_spacer = transform.Find("Spacer");

			_cancelButton.onClick.AddListener(OnCancelClick);
			IsVisible = false;
		}

		private void OnCancelClick()
		{
			Hide();
			CancelEvent.Dispatch();
		}

		/// <summary>
		/// Left empty without calling the base; setup runs through Initialize in Start and again at
		/// the start of Show.
		/// </summary>
		protected override void Awake()
		{
		}

		protected override void Start()
		{
			base.Start();
			Initialize();
		}

		protected override bool ShouldHide()
		{
			// Persistent messages stay up when the user clicks outside them.
			return !_persistent && base.ShouldHide();
		}

		public async void Show(NotificationType type, string message, bool persistent)
		{
			Initialize();
			_persistent = persistent;
			// A message that is already visible is first tweened away, and one more frame passes
			// before it is reused.
			if (IsVisible)
			{
				await DoHide().Await();
				await NextFrame();
			}

			_cancelButton.gameObject.SetActive(_persistent);
			_spacer.gameObject.SetActive(!_persistent);
			_text.text = message;
			var color = _palette.getColorPalette().colorInfoList[(int) type.GetColorIndex()].color;
			_image.color = color;
			_icon.color = color;
			// Indexing by the enum value assumes the NotificationType numbers follow the array
			// order Success, Info, Error.
			_icon.sprite = _icons[(int) type];
			IsVisible = true;
			TweenPosition(_visiblePosition);
		}

		private Sequence TweenPosition(Vector2 target)
		{
			// Stopping the running sequence first keeps a hide and a show from moving the object
			// at the same time.
			_tweener.Stop();
			return _tweener.StartSequence(Time)
				.Tween<Vector3>(TransformProperties.LocalPosition, target)
				.Ease(Easing.Cubic.EaseInOut);
		}

		protected override void Update()
		{
			base.Update();
			_tweener.UpdateWithDeltaTime();
		}

		protected override void Hide()
		{
			DoHide();
		}

		private Sequence DoHide()
		{
			return TweenPosition(_hiddenPosition).SetAfter(TransformProperties.ActiveSelf, false);
		}
	}
}
