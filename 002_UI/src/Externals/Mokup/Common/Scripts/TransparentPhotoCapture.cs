/*
 * Captures with transparency by rendering the view over white and then over black. ProcessCapture
 * combines the two readbacks with zzTransparencyCapture.FilterTransparency and returns the white
 * texture as the ARGB32 result.
 */
using Constants;
using Mokup.Scripts.CameraControl;
using UnityEngine;

namespace Externals.Mokup.Common.Scripts
{
	public class TransparentPhotoCapture : PhotoCaptureBase
	{
		private Texture2D _whiteTexture;
		private Texture2D _blackTexture;

		protected override void Render()
		{
			Camera.Camera.clearFlags = CameraClearFlags.Color;
			Camera.Camera.backgroundColor = Color.white;
			Camera.Camera.Render();
			Camera.Camera.backgroundColor = Color.black;
			Camera.Camera.Render();
		}

		protected override TextureFormat TextureFormat
		{
			get { return TextureFormat.ARGB32; }
		}

		protected override void ProcessCapture()
		{
			// A null white texture marks the first of the two post-renders, so Render must draw
			// white before black.
			if (_whiteTexture == null)
			{
				_whiteTexture = GetCapturedTexture();
				SaveTestTexture(_whiteTexture, "white");
			}
			else
			{
				_blackTexture = GetCapturedTexture();
				SaveTestTexture(_blackTexture, "black");

				zzTransparencyCapture.FilterTransparency(_whiteTexture, _blackTexture);
				Destroy(_blackTexture);

                var result = _whiteTexture;
				// Both fields are reset so the next capture starts again with the white pass.
				_whiteTexture = null;
				_blackTexture = null;
				FinishCapture(result);
			}
		}

		private void SaveTestTexture(Texture2D texture, string fileName)
		{
			if (!DebugConstants.TestTransparentTexture)
			{
				return;
			}

			var data = texture.EncodeToPNG();
			var path = "C:/Users/devuser/Desktop/test/" + fileName + ".png";
			System.IO.File.WriteAllBytes(path, data);
		}
	}
}
