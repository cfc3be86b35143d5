/*
 * Plain capture: one render cleared to the camera's background color, read back as RGB24 with no
 * alpha channel.
 */
using Mokup.Scripts.CameraControl;
using UnityEngine;

namespace Externals.Mokup.Common.Scripts
{
	public class PhotoCapture : PhotoCaptureBase
	{
		protected override void Render()
		{
			Camera.Camera.clearFlags = CameraClearFlags.Color;
			Camera.Camera.Render();
		}

		protected override TextureFormat TextureFormat
		{
			get { return TextureFormat.RGB24; }
        }
    }
}
