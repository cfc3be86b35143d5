// Stand-in for the Unity engine's Application: paths, version, frame rate, links and quitting.
using System.Reflection;

namespace UnityEngine
{
	public static class Application
	{
		public static string version => Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3);
		public static bool isEditor => false;
		public static int targetFrameRate = -1;

		/// <summary>
		/// Folder of the settings; tests can point it at their own folder.
		/// </summary>
		public static string persistentDataPath { get; set; } =
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), AppDomain.CurrentDomain.FriendlyName);

		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		/// <summary>
		/// Asked on Quit; the program ends only when every handler returns true.
		/// </summary>
		public static event Func<bool> wantsToQuit;

		/// <summary>
		/// Prints the address; no browser is opened here.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("Opening " + url);
		}

		public static void Quit()
		{
			if (wantsToQuit == null || wantsToQuit.GetInvocationList().All(handler => ((Func<bool>) handler)()))
			{
				Player.Stop();
			}
		}
	}
}
