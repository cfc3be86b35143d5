using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using UI.Templates;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Mokup.Scripts.Video
{
	/// <summary>
	/// The template in its colour, with the media on its screen: a photo on the screen image, a video on its VideoPlayer.
	/// </summary>
	public class TemplateContainer : RectTransformBehaviour
	{
		private const string ForegroundFormat = "foreground{0}.png";
		private TemplateImages _images;
		private RawImage _screen;

		/// <summary>
		/// The screen mappings of the template.
		/// </summary>
		public List<Homography> Homographies { get; } = new List<Homography> { new Homography() };

		public VideoPlayer VideoPlayer { get; private set; }

		protected override void DoInitialize()
		{
			base.DoInitialize();
			_images = this.GetComponent<TemplateImages>("Images");
			_screen = this.GetComponent<RawImage>("Screen");
			VideoPlayer = _screen.GetComponent<VideoPlayer>();
		}

		/// <summary>
		/// Shows the template's foreground of that colour: foreground.png for its default colour or none.
		/// </summary>
		public void SetTemplate(TemplateData template, string color)
		{
			Initialize();
			var file = ForegroundFormat.FormatThis(color == template.Config.DefaultColor ? null : color);
			_images.SetTexures(null, TemplateTextures.GetTexture(Path.Combine(template.Folder, file)));
		}

		public void SetPhoto(Texture2D photo)
		{
			Initialize();
			VideoPlayer.enabled = false;
			_screen.texture = photo;
		}

		public void SetVideo(string file)
		{
			Initialize();
			_screen.texture = null;
			VideoPlayer.enabled = true;
			VideoPlayer.url = file;
			VideoPlayer.Prepare();
		}
	}
}
