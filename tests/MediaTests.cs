/*
 * Drives the app through scripted UI commands to check three things: media opens from the start
 * view's file panel or by a drop, the template browser lists and selects templates per group, and
 * device colours follow each template folder's files and config. App.Run sends command strings
 * such as click, drop and wait and reports whether its condition came true. App.Get and App.Text
 * read components by scene path, and App.Output captures printed text. The colour test rewrites
 * files in shared template folders, so its finally block must always put them back for later
 * tests.
 */
using Assets.Mokup.Scripts.Constants;
using Data;
using Mokup.Scripts.Video;
using UI;
using UI.Settings;
using UI.Templates;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Tests
{
	public class MediaTests
	{
		/// <summary>
		/// Scene-hierarchy paths. Items ends with a slash so item names can be appended, and is
		/// trimmed when the container itself is looked up.
		/// </summary>
		private const string Screen = "MainView/TemplateViewContainer/TemplateView/RenderingArea/TemplateContainer/Screen";
		private const string Foreground = "MainView/TemplateViewContainer/TemplateView/RenderingArea/TemplateContainer/Images/Foreground";
		private const string Items = "MainView/Templates/Scroll/Viewport/Content/";

		[Fact]
		public void OpensMediaFromThePanelOrADrop()
		{
			App.Start();
			// The empty command gives no path at the file prompt, so the app stays on StartView
			// while the printed prompt shows the allowed extensions and the saved starting folder.
			var output = App.Output(() => App.Run(() => true, "click StartView/SelectVideoButton", ""));
			Assert.Contains("extensions mov, mp4, avi, flv, wmv, png, jpg, jpeg", output);
			Assert.Contains("folder " + ConfigFile<MokupFramesData>.Instance.StartingDirectory + ",", output);
			Assert.True(App.Active("StartView"));

			// A drop holding a non-media file beside the photo still opens MainView, and the photo
			// is shown at width 320.
			Assert.True(App.Run(() => App.Active("MainView"), "drop notes.txt " + App.Photo));
			Assert.Equal(320, App.Get<RawImage>(Screen).texture.width);
			// A drop with only the text file changes nothing, so the photo stays selected.
			App.Run(() => true, "drop notes.txt");
			Assert.Equal(App.Photo, App.Get<MainView>("MainView").SelectedFile);
			// A clip goes to the VideoPlayer on the same Screen object rather than to the
			// RawImage.
			App.Run(() => true, "drop " + App.Clip);
			Assert.Equal(App.Clip, App.Get<VideoPlayer>(Screen).url);
			Assert.True(App.Get<VideoPlayer>(Screen).enabled);

			App.Open(App.Photo);
			Assert.Equal(200, App.Get<RawImage>(Screen).texture.height);
			// Opening a file stores its folder as the next starting directory.
			Assert.Equal(App.Folder, ConfigFile<MokupFramesData>.Instance.StartingDirectory);
		}

		[Fact]
		public void BrowsesTheTemplatesOfAGroup()
		{
			App.Open(App.Photo);
			var view = App.Get<TemplatesView>("MainView/Templates");
			// Selection happens after opening, so the test waits until a template is set; the
			// default is the first IPhone template.
			Assert.True(App.Run(() => view.SelectedTemplate != null));
			Assert.Same(ExportTemplates.IPhone[0], view.SelectedTemplate);
			Assert.True(App.Get<Toggle>("MainView/Templates/Header/IPhone").isOn);
			Assert.Equal("IPhone XS", App.Text(Items + "Item0/NameText"));
			Assert.NotNull(App.Get<RawImage>(Items + "Item0/ImagesContainer/Images/Foreground").texture);
			Assert.NotNull(App.Get<RawImage>(Foreground).texture);

			var scroll = App.Get<ScrollRect>("MainView/Templates/Scroll");
			// Switching group resets the list to the top, where a vertical normalized position of
			// 1 means fully scrolled up.
			Assert.True(App.Run(() => scroll.verticalNormalizedPosition == 1, "click MainView/Templates/Header/Android"));
			// The content holds one child beyond the template items.
			Assert.Equal(ExportTemplates.Android.Length, App.Find(Items.TrimEnd('/')).transform.childCount - 1);
			Assert.Equal("Pixel 2", App.Text(Items + "Item6/NameText"));
			Assert.False(App.Get<Toggle>("MainView/Templates/Header/IPhone").isOn);

			scroll.verticalNormalizedPosition = 0.5f;
			// Clicking the already active group tab, even twice, must not reset the scroll
			// position.
			App.Run(() => true, "click MainView/Templates/Header/Android", "click MainView/Templates/Header/Android", "wait 0");
			Assert.Equal(0.5f, scroll.verticalNormalizedPosition);

			// A second click on the selected item keeps it selected instead of toggling it off.
			App.Run(() => true, "click " + Items + "Item3", "click " + Items + "Item3", "wait 0");
			Assert.Same(ExportTemplates.Android[3], view.SelectedTemplate);
			Assert.True(App.Get<Toggle>(Items + "Item3").isOn);
		}

		[Fact]
		public void PicksTheDeviceColourOfATemplate()
		{
			var safari = ExportTemplates.Web[1];
			var surface = ExportTemplates.Web[2];
			// Safari gets Red and Gold variants and Surface gets Red, all black by default.
			var files = new[] { Path.Combine(safari.Folder, "foregroundRed.png"), Path.Combine(safari.Folder, "foregroundGold.png"), Path.Combine(surface.Folder, "foregroundRed.png") };
			var config = File.ReadAllText(Path.Combine(safari.Folder, "config.json"));
			try
			{
				File.WriteAllText(Path.Combine(safari.Folder, "config.json"), "{ \"DefaultColor\": \"Silver\" }");
				File.WriteAllText(Path.Combine(surface.Folder, "config.json"), "{ \"DefaultColor\": \"Silver\" }");
				files.ToList().ForEach(file => File.WriteAllBytes(file, App.Image(2, 2, Color.black)));
				// Only Safari's Red variant is made red, so the foreground's first pixel shows
				// which file was loaded.
				File.WriteAllBytes(files[0], App.Image(2, 2, new Color(1, 0, 0)));
				App.Open(App.Photo);
				var colors = App.Get<DeviceColors>("MainView/DeviceColors");
				Assert.True(App.Run(() => App.Get<TemplatesView>("MainView/Templates").SelectedTemplate != null));
				// The default IPhone template has no colour variants, so the colour panel stays
				// hidden.
				Assert.False(colors.gameObject.activeSelf);

				App.Run(() => true, "click MainView/Templates/Header/Web", "wait 0", "click " + Items + "Item1", "wait 0");
				// The configured default colour comes first, followed by the variants found as
				// files.
				Assert.Equal(new[] { "Silver", "Red", "Gold" }, new[] { 0, 1, 2 }.Select(i => App.Get<DeviceColor>("MainView/DeviceColors/ColorsList/Color" + i).Data));
				Assert.Equal(TemplateColorsCache.GetColor("Gold"), App.Get<Image>("MainView/DeviceColors/ColorsList/Color2/Background").color);
				Assert.Equal("Silver", colors.SelectedColor);

				App.Run(() => true, "click MainView/DeviceColors/ColorsList/Color1", "wait 0");
				Assert.Equal("Red", colors.SelectedColor);
				Assert.Equal(1, App.Get<RawImage>(Foreground).texture.GetPixels()[0].r);

				// Surface also has a Red variant, so the chosen colour carries over.
				App.Run(() => true, "click " + Items + "Item2", "wait 0");
				Assert.Equal("Red", colors.SelectedColor);
				App.Run(() => true, "click " + Items + "Item0", "wait 0");
				Assert.False(colors.gameObject.activeSelf);
				// Coming back to Safari falls back to its default rather than the last choice.
				App.Run(() => true, "click " + Items + "Item1", "wait 0");
				Assert.Equal("Silver", colors.SelectedColor);
			}
			finally
			{
				File.WriteAllText(Path.Combine(safari.Folder, "config.json"), config);
				File.WriteAllText(Path.Combine(surface.Folder, "config.json"), config);
				files.ToList().ForEach(File.Delete);
			}
		}
	}
}
