/*
 * Wraps the callback-based file browser's open and save panels in awaitable tasks that resolve to
 * the chosen path, or to null when the user cancels. A pending TestResult short-circuits the next
 * call once, returning that value without showing a panel. A confirmed choice updates and saves
 * the stored starting directory, so the next panel opens in the folder used last.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Data;
using Assets.Mokup.Scripts.Constants;
using PygmyMonkey.FileBrowser;


namespace FileSystem
{
	public static class MokupFileDialog
	{
		/// <summary>
		/// One-shot override consumed by the next SaveFile or OpenFile call; it is cleared when
		/// read.
		/// </summary>
		public static string TestResult;

		public static async Task<string> SaveFile(string defaultName, string[] extensions)
		{
			return TryGetTestResult()
					?? await DoSaveFile(defaultName, extensions);
		}

		private static async Task<string> DoSaveFile(string defaultName, string[] extensions)
		{
			// The completion source turns the panel callback into a task; awaiting it suspends
			// until OnFileDialogResult sets the result.
			var completion = new TaskCompletionSource<string>();
			FileBrowser.SaveFilePanel(Constants.Messages.SaveFile, string.Empty,
				ConfigFile<MokupFramesData>.Instance.StartingDirectory, defaultName, extensions,
				Constants.Messages.SaveFileButtonName, (canceled, fileName) => OnFileDialogResult(completion, canceled, fileName));

			return await completion.Task;
		}

		public static async Task<string> OpenFile(string[] extensions)
		{
			return TryGetTestResult()
				   ?? await DoOpenFile(extensions);
		}

		private static string TryGetTestResult()
		{
			if (TestResult != null)
			{
				var result = TestResult;
				TestResult = null;
				return result;
			}

			return null;
		}

		private static async Task<string> DoOpenFile(string[] extensions)
		{
			var completion = new TaskCompletionSource<string>();
			FileBrowser.OpenFilePanel(Constants.Messages.OpenFile,
				ConfigFile<MokupFramesData>.Instance.StartingDirectory, extensions,
				Constants.Messages.OpenFileButtonName, (canceled, fileName) => OnFileDialogResult(completion, canceled, fileName));

			return await completion.Task;
		}

		private static void OnFileDialogResult(TaskCompletionSource<string> completion, bool canceled, string fileName)
		{
			if(!canceled)
			{
				// GetDirectoryName strips the file name, so picking D:\clips\a.mp4 stores
				// D:\clips.
				ConfigFile<MokupFramesData>.Instance.StartingDirectory = Path.GetDirectoryName(fileName);
				ConfigFile<MokupFramesData>.Save();
			}
			
			// A canceled dialog yields null, which callers must treat as no selection.
			completion.SetResult(canceled ? null : fileName);
		}
	}
}
