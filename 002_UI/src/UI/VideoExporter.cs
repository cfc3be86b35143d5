/*
 * Exports the template as a video or animation. TemplateRenderer first renders to a temporary
 * file, then VideoFileUtil writes it in the chosen format to the target path. A persistent info
 * notification with a cancel button and a loading bar stay up throughout, and renderer progress
 * turns the bar from infinite to a percentage. Cancelling sets a flag, stops rendering and cancels
 * any running save task.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Assets.Mokup.Scripts.UI.Controls;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Constants;
using Mokup.Scripts.CameraControl;
using Mokup.Scripts.Video;
using UI.Notifications;
using UnityEngine;
using UnityEngine.UI;
using TaskCanceledException = System.Threading.Tasks.TaskCanceledException;

namespace UI
{
	public class VideoExporter : MediaExporterBase
	{
		private const int FramesToWait = 10;
		private TemplateRenderer _templateRenderer;
		private LoadingBar _loading;
		private Notification _notification;
		private Externals.Mokus.UnityUtils.Threading.ICancelableTask _saveVideoFileTask;
		private bool _isCanceled;

		protected override void Awake()
		{
			base.Awake();
			_templateRenderer = GetComponent<TemplateRenderer>();
			_templateRenderer.ProgressEvent += OnProgress;
			_loading = this.GetComponent<LoadingBar>("LoadingBar");
			_notification = this.GetComponent<Notification>("Notification");
			_notification.CancelEvent += OnCancel;
		}

		protected override string FileExtension
		{
			get { return Settings.SelectedFormat; }
		}

		protected override async Task RenderAndSaveFile(string fileName)
		{
			// The success message appears only when rendering and saving finished without
			// cancellation.
			if (await RenderTemplate(fileName))
			{
				_notification.Show(NotificationType.Success, Messages.VideoHasBeenSaved, false);
			}
		}

		private async Task<bool> RenderTemplate(string fileName)
		{
			_isCanceled = false;
			var success = true;
			_notification.Show(NotificationType.Info, Messages.RenderingTemplate, true);
			_loading.Show();
			_loading.IsInfinite = true;
			string resultFile = null;

			try
			{
				// Ten frames pass after the notification and loading bar are shown before
				// rendering starts.
				await WaitFrames(FramesToWait);
				resultFile = await _templateRenderer.RenderTemplate(Settings.Size);
				// A cancel that arrives after rendering returns still skips the save.
				if (!_isCanceled)
				{
					await SaveFinalFile(resultFile, fileName);
				}
				else
				{
					success = false;
				}
			}
			catch (TaskCanceledException)
			{
				// Only a cancellation is swallowed; other exceptions propagate after the cleanup
				// below.
				success = false;
			}
			finally
			{
				_saveVideoFileTask = null;
				// The temporary render is removed whether saving succeeded, failed or was cancelled;
				// deletion failures are ignored.
				try
				{
					if (resultFile != null && File.Exists(resultFile))
					{
						File.Delete(resultFile);
					}
				}
				catch (Exception)
				{
				}

				HideLoading();
			}

			return success;
		}

		private void OnProgress(float value)
		{
			// The first progress report switches the bar from infinite to determinate.
			_loading.IsInfinite = false;
			_loading.Progress = value;
		}

		private async Task SaveFinalFile(string existingFile, string fileName)
		{
			_loading.Show();
			_loading.IsInfinite = true;
			// gif and png each get their own persistent message; other formats keep the rendering
			// message.
			if (Settings.SelectedFormat == "gif")
			{
				_notification.Show(NotificationType.Info, Messages.CreatingGifFile, true);
			}

			if (Settings.SelectedFormat == "png")
			{
				_notification.Show(NotificationType.Info, Messages.CreatingApngFile, true);
			}

			// Width and height are truncated to int, so 1280.7 x 720 gives 1280 x 720.
			var frameRate = NatCorderCapture.GetBitRate((int) Settings.Size.x, (int) Settings.Size.y);
			_saveVideoFileTask = VideoFileUtil.SaveVideoFile(existingFile, Settings.SelectedFormat, fileName, frameRate);

            // When SaveVideoFile returns null, nothing is awaited.
            if (_saveVideoFileTask != null)
			{
				await _saveVideoFileTask.Run();
			}

			_saveVideoFileTask = null;
			HideMessages();
			HideLoading();
		}

		private void HideLoading()
		{
			_loading.Hide();
		}

		private void HideMessages()
		{
		}

		private void OnCancel()
		{
			_isCanceled = true;
			_templateRenderer.CancelRendering();
			// The save task is null while rendering is still running and after saving has
			// finished.
			_saveVideoFileTask?.TryCancel();
		}
	}
}
