using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using UnityEngine;
using UnityEngine.UI;

namespace Mokup.Scripts.Video
{
	/// <summary>
	/// Background and foreground art of a template, each on its RawImage.
	/// </summary>
	public class TemplateImages : RectTransformBehaviour
	{
		private RawImage _background;
		private RawImage _foreground;

		protected override void DoInitialize()
		{
			base.DoInitialize();
			_background = this.GetComponent<RawImage>("Background");
			_foreground = this.GetComponent<RawImage>("Foreground");
		}

		/// <summary>
		/// An image with no texture is hidden.
		/// </summary>
		public void SetTexures(Texture background, Texture foreground)
		{
			Initialize();
			SetTexture(_background, background);
			SetTexture(_foreground, foreground);
		}

		private static void SetTexture(RawImage image, Texture texture)
		{
			image.texture = texture;
			image.gameObject.SetActive(texture != null);
		}
	}
}
