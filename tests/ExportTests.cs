/*
 * Drives the whole app through App to check exporting. The still test checks the size, the picked
 * background colour, the transparency toggle, identical repeat output, an empty target and an
 * unwritable folder. The video test exports each format and checks the notification sequence, the
 * progress bar, the size and frame count through ffprobe, temporary-file cleanup, and cancelling
 * at two points. App.Run takes a condition and a list of steps, and its result is asserted as
 * whether the condition came true.
 */
using Assets.Mokup.Scripts.UI.Controls;
using Constants;
using StbImageSharp;
using UIWidgets;
using UnityEngine;
using UnityEngine.Video;

namespace Tests
{
	public class ExportTests
	{
		private const string Notification = "MainView/Notification/Text";

		[Fact]
		public void ExportsAPngStill()
		{
			App.Open(App.Photo);
			// A pure red background means the first exported pixel must read 255, 0, 0, 255 below.
			App.Get<ColorPicker>("MainView/ColorPicker").Color = new Color(1, 0, 0);
			// The 640x400 toggle name comes from Scene's export sizes and fixes the 640 by 400
			// size asserted below.
			App.Run(() => true, "click MainView/Settings/Sizes/640x400");
			var opaque = Path.Combine(App.Folder, "opaque.png");
			// The output printed during the export is captured and must contain the text name
			// photo.png.
			var output = App.Output(() => Assert.True(App.Run(() => App.Text(Notification) == Messages.ImageHasBeenSaved, "click MainView/ExportButton", opaque)));
			Assert.Contains("name photo.png", output);
			var image = ImageResult.FromMemory(File.ReadAllBytes(opaque), ColorComponents.RedGreenBlueAlpha);
			Assert.Equal((640, 400), (image.Width, image.Height));
			Assert.Equal(new byte[] { 255, 0, 0, 255 }, image.Data.Take(4));

			var transparent = Path.Combine(App.Folder, "transparent.png");
			// With transparency on, the first pixel's alpha must be 0.
			App.Run(() => true, "click MainView/Settings/TransparentToggle", "click MainView/ExportButton", transparent);
			Assert.True(App.Run(() => File.Exists(transparent)));
			Assert.Equal(0, ImageResult.FromMemory(File.ReadAllBytes(transparent), ColorComponents.RedGreenBlueAlpha).Data[3]);

			// Toggling transparency back off must reproduce the first opaque file byte for byte.
			App.Run(() => true, "click MainView/Settings/TransparentToggle", "click MainView/ExportButton", opaque + "2");
			Assert.True(App.Run(() => File.Exists(opaque + "2")));
			Assert.Equal(File.ReadAllBytes(opaque), File.ReadAllBytes(opaque + "2"));

			var files = Directory.GetFiles(App.Folder);
			// An empty target followed by a frame wait must leave the folder's file list
			// unchanged.
			App.Run(() => true, "click MainView/ExportButton", "", "wait 0");
			Assert.Equal(files, Directory.GetFiles(App.Folder));
			Assert.True(App.Run(() => App.Text(Notification) == Messages.Errors.ErrorWhileSavingImageFile, "click MainView/ExportButton", "/no/such/folder/a.png"));
		}

		[Fact]
		public void ExportsAVideoInEachFormatOrCancels()
		{
			var temp = Directory.CreateDirectory(Path.Combine(App.Folder, "temp")).FullName;
			// Path.GetTempPath follows TMPDIR on Unix, so temporary renders land in a folder the
			// test can check is empty.
			Environment.SetEnvironmentVariable("TMPDIR", temp);
			App.Open(App.Clip);
			var loading = App.Get<LoadingBar>("MainView/LoadingBar");
			// The export waits until the clip's player is prepared.
			App.Run(() => App.Get<VideoPlayer>("MainView/TemplateViewContainer/TemplateView/RenderingArea/TemplateContainer/Screen").isPrepared,
				"click MainView/Settings/Sizes/640x400");
			foreach (var format in new[] { "gif", "png", "mp4" })
			{
				var target = Path.Combine(App.Folder, "video." + format);
				var messages = new List<string>();
				var progress = 0f;
				App.Run(() => true, "click MainView/Settings/Formats/" + format, "click MainView/ExportButton", target);
				Assert.True(App.Run(() =>
				{
					messages.Add(App.Text(Notification));
					// Progress is sampled only while the bar is determinate, and it is kept as a
					// maximum, so a finished export must have reached exactly 1.
					progress = loading.IsInfinite ? progress : Math.Max(progress, loading.Progress);
					return messages.Contains(Messages.RenderingTemplate) && App.Text(Notification) == Messages.VideoHasBeenSaved;
				}));
				// SkipWhile drops the messages before rendering and Distinct collapses the
				// per-frame repeats. mp4 goes straight from rendering to saved, while gif and png
				// add their conversion message in between.
				Assert.Equal(format == "mp4" ? new[] { Messages.RenderingTemplate, Messages.VideoHasBeenSaved }
						: new[] { Messages.RenderingTemplate, format == "gif" ? Messages.CreatingGifFile : Messages.CreatingApngFile, Messages.VideoHasBeenSaved },
					messages.SkipWhile(message => message != Messages.RenderingTemplate).Distinct());
				Assert.Equal(1, progress);
				Assert.False(loading.gameObject.activeSelf);
				// ffprobe prints width, height and the counted frames, so the target must be 640
				// by 400 with 10 frames.
				Assert.Equal("640,400,10", App.RunProgram("ffprobe", "", "-v", "error", "-count_frames", "-show_entries", "stream=width,height,nb_read_frames", "-of", "csv=p=0", target).Trim());
				Assert.Empty(Directory.GetFiles(temp));
			}

			var canceled = Path.Combine(App.Folder, "canceled.mp4");
			// The Toggle flips on every click, so clicking gif before mp4 leaves mp4 chosen
			// instead of switching it off.
			Assert.True(App.Run(() => !App.Active("MainView/Notification"), "click MainView/Settings/Formats/gif", "click MainView/Settings/Formats/mp4"));
			App.Run(() => true, "click MainView/ExportButton", canceled);
			// The cancel comes only after determinate progress has started, so it interrupts a
			// running render.
			Assert.True(App.Run(() => !loading.IsInfinite && loading.Progress > 0));
			Assert.True(App.Run(() => !loading.gameObject.activeSelf && !App.Active("MainView/Notification"), "click MainView/Notification/CancelButton"));
			Assert.False(File.Exists(canceled));
			Assert.Empty(Directory.GetFiles(temp));

			// A cancel before the render starts saves nothing and reports nothing as saved, also in the
			// frames after the notification has slid out, when a queued message would show.
			Assert.True(App.Run(() => !loading.gameObject.activeSelf && !App.Active("MainView/Notification"), "click MainView/ExportButton", canceled, "click MainView/Notification/CancelButton"));
			// Two more frames pass to cover the moment a queued message would appear.
			App.Run(() => true, "wait 0", "wait 0");
			Assert.False(App.Active("MainView/Notification"));
			Assert.False(File.Exists(canceled));
			// A failed save still hides the loading bar and removes the temporary render.
			Assert.True(App.Run(() => !loading.gameObject.activeSelf, "click MainView/ExportButton", "/no/such/folder/video.mp4"));
			Assert.Empty(Directory.GetFiles(temp));
		}
	}
}
