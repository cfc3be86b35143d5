using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Constants;
using Mokup.Scripts.CameraControl;
using UnityEngine;

namespace Mokup.Scripts.Video
{
	/// <summary>
	/// Renders each frame of the selected video through the capture camera into a temporary MP4.
	/// </summary>
	public class TemplateRenderer : RectTransformBehaviour
	{
		private CaptureCamera _captureCamera;
		private TemplateContainer _container;
		private bool _isCanceled;

		/// <summary>
		/// Progress of a render, from 0 to 1.
		/// </summary>
		public event Action<float> ProgressEvent;

		protected override void Awake()
		{
			base.Awake();
			_captureCamera = this.GetComponent<CaptureCamera>("CaptureCamera");
			_container = this.GetComponent<TemplateContainer>(SceneConstants.TemplateContainerPath);
		}

		/// <summary>
		/// The path of the MP4 written; a cancel ends it with TaskCanceledException and leaves no file.
		/// </summary>
		public async Task<string> RenderTemplate(Vector2 size)
		{
			_isCanceled = false;
			var video = _container.VideoPlayer;
			while (!video.isPrepared)
			{
				await NextFrame();
			}

			var area = (RectTransform) _container.RectTransform.parent;
			var capture = new NatCorderCapture((int) size.x, (int) size.y, (int) Math.Round(video.frameRate));
			_captureCamera.StartCapture(area.rect.size, size, area.localScale.y, area);
			try
			{
				using (new HomographyUsing(_container.Homographies, _captureCamera.Camera))
				{
					for (var frame = 0L; frame < (long) video.frameCount; frame++)
					{
						video.frame = frame;
						await NextFrame();
						if (_isCanceled)
						{
							capture.Cancel();
							throw new TaskCanceledException();
						}

						_captureCamera.Camera.Render();
						capture.CommitFrame(_captureCamera.Camera.targetTexture);
						ProgressEvent.Dispatch((frame + 1f) / video.frameCount);
					}
				}
			}
			finally
			{
				_captureCamera.StopCapture();
			}

			return await capture.FinishWriting();
		}

		public void CancelRendering()
		{
			_isCanceled = true;
		}
	}
}
