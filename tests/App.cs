using System.Diagnostics;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs the start's scene in the test, with settings and media in a folder of the test's own.
	/// </summary>
	public static class App
	{
		public static readonly string Folder = Directory.CreateTempSubdirectory("mokup").FullName;
		public static readonly string Photo = Path.Combine(Folder, "photo.png");
		public static readonly string Clip = Path.Combine(Folder, "clip.mp4");

		static App()
		{
			Application.persistentDataPath = Path.Combine(Folder, "settings");
			File.WriteAllBytes(Photo, Image(320, 200, Color.white));
			RunProgram("ffmpeg", "", "-v", "error", "-f", "lavfi", "-i", "testsrc=size=64x48:rate=10", "-t", "1", Clip);
		}

		public static void Start()
		{
			if (Player.Root != null)
			{
				UnityEngine.Object.Destroy(Player.Root);
			}

			Player.Load(global::Start.Scene.Build());
			Run(() => Active("StartView"));
		}

		/// <summary>
		/// Starts and opens a media file from the file panel.
		/// </summary>
		public static void Open(string file)
		{
			Start();
			Assert.True(Run(() => Active("MainView"), "click StartView/SelectVideoButton", file));
		}

		/// <summary>
		/// Types lines, a frame each, then runs frames until done holds; false after 30 seconds.
		/// </summary>
		public static bool Run(Func<bool> done, params string[] lines)
		{
			foreach (var line in lines)
			{
				Player.Type(line);
				Player.RunFrame();
			}

			var clock = Stopwatch.StartNew();
			while (!done())
			{
				if (clock.Elapsed.TotalSeconds > 30)
				{
					return false;
				}

				Thread.Sleep(2);
				Player.RunFrame();
			}

			return true;
		}

		public static GameObject Find(string path) => Player.Root.transform.Find(path)?.gameObject;
		public static T Get<T>(string path) => Find(path).GetComponent<T>();
		public static bool Active(string path) => Find(path).activeInHierarchy;
		public static string Text(string path) => Get<UnityEngine.UI.Text>(path).text;

		/// <summary>
		/// What the action prints.
		/// </summary>
		public static string Output(Action action)
		{
			var output = new StringWriter();
			var console = Console.Out;
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}

			return output.ToString();
		}

		public static byte[] Image(int width, int height, Color color)
		{
			var texture = new Texture2D(width, height);
			texture.SetPixels(Enumerable.Repeat(color, width * height).ToArray());
			return texture.EncodeToPNG();
		}

		/// <summary>
		/// Standard output of a program run with the input typed.
		/// </summary>
		public static string RunProgram(string program, string input, params string[] arguments)
		{
			var start = new ProcessStartInfo(program, arguments) { RedirectStandardInput = true, RedirectStandardOutput = true };
			start.Environment["XDG_CONFIG_HOME"] = Path.Combine(Folder, "config");
			using var process = Process.Start(start);
			process.StandardInput.Write(input);
			var output = process.StandardOutput.ReadToEndAsync();
			Assert.True(process.WaitForExit(60000));
			Assert.Equal(0, process.ExitCode);
			return output.Result;
		}
	}
}
