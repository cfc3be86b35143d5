// Stands in for the outside UI assets: the system file panel, the colour picker widget, the
// window's file drop hook and the transparency filter.
using UnityEngine;
using UnityEngine.Events;

namespace PygmyMonkey.FileBrowser
{
	/// <summary>
	/// The system's file panel: prints what it asks, and the next typed line is the path; an empty line cancels.
	/// </summary>
	public static class FileBrowser
	{
		public static void OpenFilePanel(string title, string startingDirectory, string[] extensions, string buttonName, Action<bool, string> onDone)
		{
			Ask(title, startingDirectory, null, extensions, onDone);
		}

		public static void SaveFilePanel(string title, string message, string startingDirectory, string defaultName, string[] extensions, string buttonName, Action<bool, string> onDone)
		{
			Ask(title, startingDirectory, defaultName, extensions, onDone);
		}

		private static void Ask(string title, string directory, string defaultName, string[] extensions, Action<bool, string> onDone)
		{
			Console.WriteLine($"{title}: folder {directory}" + (defaultName == null ? "" : $", name {defaultName}")
				+ $", extensions {string.Join(", ", extensions)}. Type a path, or an empty line to cancel:");
			Player.AskLine(path => onDone(path.Length == 0, path));
		}
	}
}

namespace UIWidgets
{
	public class ColorPicker : MonoBehaviour
	{
		private Color32 _color;

		public UnityEvent<Color32> OnChange { get; } = new UnityEvent<Color32>();

		/// <summary>
		/// Setting it raises OnChange.
		/// </summary>
		public Color32 Color
		{
			get => _color;
			set
			{
				_color = value;
				OnChange.Invoke(value);
			}
		}
	}
}

namespace B83.Win32
{
	public struct POINT
	{
		public int x;
		public int y;
	}

	/// <summary>
	/// The window's file drop hook: files dropped on the window reach OnFiles while this is enabled.
	/// </summary>
	public class FileDragAndDrop : MonoBehaviour
	{
		private void OnEnable()
		{
			Player.FilesDropped += Drop;
		}

		private void OnDisable()
		{
			Player.FilesDropped -= Drop;
		}

		private void Drop(List<string> files)
		{
			OnFiles(files, new POINT());
		}

		protected virtual void OnFiles(List<string> files, POINT position)
		{
		}
	}
}

public static class zzTransparencyCapture
{
	/// <summary>
	/// Turns a render on white into the transparent result, in place, from the same render on black.
	/// </summary>
	public static void FilterTransparency(Texture2D white, Texture2D black)
	{
		var whitePixels = white.GetPixels();
		var blackPixels = black.GetPixels();
		for (var i = 0; i < whitePixels.Length; i++)
		{
			var w = whitePixels[i];
			var b = blackPixels[i];
			var alpha = 1 - (w.r - b.r + w.g - b.g + w.b - b.b) / 3;
			whitePixels[i] = alpha > 0 ? new Color(b.r / alpha, b.g / alpha, b.b / alpha, alpha) : Color.clear;
		}

		white.SetPixels(whitePixels);
		white.Apply();
	}
}
