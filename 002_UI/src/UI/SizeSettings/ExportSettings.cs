using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UI.Controls;
using Assets.Mokus.UnityUtils.UnityExtensions;
using UnityEngine;
using UnityEngine.UI;

namespace UI.SizeSettings
{
	/// <summary>
	/// The chosen export size, video format and transparency.
	/// </summary>
	public class ExportSettings : RectTransformBehaviour
	{
		private ActiveToggleGroup _sizes;
		private ActiveToggleGroup _formats;

		/// <summary>
		/// Pixel size of the chosen size toggle.
		/// </summary>
		public Vector2 Size => _sizes.ActiveToggle.GetComponent<ExportSize>().Size;

		/// <summary>
		/// mp4, gif or png: the name of the chosen format toggle.
		/// </summary>
		public string SelectedFormat => _formats.ActiveToggle.name;

		protected override void Awake()
		{
			base.Awake();
			_sizes = this.GetComponent<ActiveToggleGroup>("Sizes");
			_formats = this.GetComponent<ActiveToggleGroup>("Formats");
			_sizes.SelectFirstToggle();
			_formats.SelectFirstToggle();
			this.GetComponent<Toggle>("TransparentToggle").onValueChanged.AddListener(OnTransparentChange);
		}

		private void OnTransparentChange(bool value)
		{
			GetComponentInParent<PhotoExporter>().IsTransparent = value;
		}
	}
}
