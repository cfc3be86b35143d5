/*
 * Checks startup. DeviceIdApp must print one stable line, and the app's DeviceId must match it.
 * The start view must show its version, open its links as printed "Opening" lines, show the update
 * dialog and colour its button from the palette. The last test runs the built MokupFrames.dll
 * twice as its own process, feeding commands on standard input, to check that settings last
 * between runs and the version notice appears only once.
 */
using Constants;
using Payments;
using PygmyMonkey.ColorPalette;
using UnityEngine;
using UnityEngine.UI;

namespace Tests
{
	public class StartTests
	{
		private static readonly string DeviceIdApp = Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "DeviceIdApp", "DeviceIdApp.dll");

		[Fact]
		public void DeviceIdAppPrintsTheSameIdOnEveryRun()
		{
			// The second argument is standard input, empty here, and the dll path is passed to
			// dotnet.
			var id = App.RunProgram("dotnet", "", DeviceIdApp);
			// The output must be exactly one non-empty line.
			Assert.Single(id.Split('\n', StringSplitOptions.RemoveEmptyEntries));
			Assert.NotEmpty(id.Trim());
			Assert.Equal(id, App.RunProgram("dotnet", "", DeviceIdApp));
		}

		[Fact]
		public void StartViewShowsTheVersionAndOpensLinks()
		{
			App.Start();
			Assert.False(App.Active("Reporter"));
			Assert.Equal(VisualConstants.FPS, Application.targetFrameRate);
			Assert.Equal("Version " + Application.version, App.Text("StartView/VersionButton/VersionText"));

			var output = App.Output(() => App.Run(() => true, "click StartView/WebsiteButton", "click StartView/Buttons/FacebookButton", "click StartView/Buttons/SupportButton"));
			Assert.Contains("Opening " + MokupFramesConstants.WebsiteUrl, output);
			Assert.Contains("Opening " + MokupFramesConstants.FacebookUrl, output);
			Assert.Contains("Opening " + MokupFramesConstants.SupportUrl, output);

			App.Run(() => true, "click StartView/VersionButton");
			Assert.True(App.Active("Dialogs/Updates"));
			Assert.Equal(Messages.Updates.NewVersionXOfMokupFramesHasBeenInstalled.Replace("{0}", Application.version), App.Text("Dialogs/Updates/MessageText"));
			App.Run(() => true, "click Dialogs/Updates/CloseButton");
			Assert.False(App.Active("Dialogs/Updates"));

			var colors = App.Get<Button>("StartView/SelectVideoButton").colors;
			var palette = App.Get<ColorPaletteObject>("StartView/SelectVideoButton").palette.colorInfoList;
			// Palette entries 0 to 3 map in order to the normal, highlighted, pressed and disabled
			// button colours.
			Assert.Equal(new[] { palette[0].color, palette[1].color, palette[2].color, palette[3].color },
				new[] { colors.normalColor, colors.highlightedColor, colors.pressedColor, colors.disabledColor });

			Assert.True(App.Run(() => PaymentUtil.DeviceId != null));
			// Trim strips the line ending that the program prints after the id.
			Assert.Equal(App.RunProgram("dotnet", "", DeviceIdApp).Trim(), PaymentUtil.DeviceId);
		}

		/// <summary>
		/// The start program itself: settings, the version notice and quit.
		/// </summary>
		[Fact]
		public void SettingsAndTheVersionNoticeLastBetweenRuns()
		{
			var settings = Path.Combine(App.Folder, "config", "MokupFrames", "MokupFramesData.json");
			Directory.CreateDirectory(Path.GetDirectoryName(settings));
			// A stored version older than the running one, with a product key that must survive
			// the run.
			File.WriteAllText(settings, "{ \"Version\": \"0.9\", \"ProductKey\": \"KEY-1\" }");
			var start = Path.Combine(AppContext.BaseDirectory, "MokupFrames.dll");
			// The doubled backslash matches a printed backslash-n sequence rather than a real line
			// break.
			var notice = "New version of Mokup Frames has been installed.\\nCurrent version: ";

			// The photo path answers the file prompt, which records its folder, and quit ends the
			// process.
			var output = App.RunProgram("dotnet", $"show\nclick StartView/SelectVideoButton\n{App.Photo}\nquit\n", start);
			Assert.Contains(notice, output);
			Assert.Contains("\"ProductKey\": \"KEY-1\"", File.ReadAllText(settings));
			Assert.Contains($"\"StartingDirectory\": \"{App.Folder}\"", File.ReadAllText(settings));

			// An empty answer leaves StartView in place, and the notice must not repeat once the
			// version was saved by the first run.
			output = App.RunProgram("dotnet", "show\nclick StartView/SelectVideoButton\n\nshow\nquit\n", start);
			Assert.DoesNotContain(notice, output);
			Assert.Contains($"folder {App.Folder},", output);
			// Searching only after the prompt proves the button is still listed when show runs
			// again.
			Assert.Contains("StartView/SelectVideoButton: (button)", output.Substring(output.IndexOf("Type a path")));
			Assert.Contains("\"ProductKey\": \"KEY-1\"", File.ReadAllText(settings));
		}
	}
}
