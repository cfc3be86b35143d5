using UnityEngine;

namespace Mokup.Scripts.CameraControl
{
	/// <summary>
	/// The camera that renders a template into a texture for export.
	/// </summary>
	public class CaptureCamera : MonoBehaviour
	{
		private Color _backgroundColor;

		public Camera Camera => GetComponent<Camera>();

		/// <summary>
		/// Targets a new texture of textureSize and frames target, whose area is size at scale.
		/// </summary>
		public void StartCapture(Vector2 size, Vector2 textureSize, float scale, RectTransform target)
		{
			_backgroundColor = Camera.backgroundColor;
			Camera.targetTexture = new RenderTexture((int) textureSize.x, (int) textureSize.y, 24);
			Camera.orthographicSize = size.y * scale / 2;
			transform.localPosition = target.position;
		}

		/// <summary>
		/// Ends the capture, putting back the background colour that the capture began with.
		/// </summary>
		public void StopCapture()
		{
			Camera.targetTexture = null;
			Camera.backgroundColor = _backgroundColor;
		}
	}
}
