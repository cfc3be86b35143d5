using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Externals.Mokus.UnityUtils.Threading;

namespace Mokup.Scripts.Video
{
	public static class VideoFileUtil
	{
		/// <summary>
		/// Lower case extension without the dot.
		/// </summary>
		public static string GetExtension(string path)
		{
			return Path.GetExtension(path).TrimStart('.').ToLowerInvariant();
		}

		/// <summary>
		/// Copies an mp4 and gives null; converts to an animated gif or png with the returned task.
		/// The bit rate is not used by these formats.
		/// </summary>
		public static ICancelableTask SaveVideoFile(string file, string format, string target, int bitRate)
		{
			if (format == "mp4")
			{
				File.Copy(file, target, true);
				return null;
			}

			var output = format == "gif" ? "-vf split[a][b];[a]palettegen[p];[b][p]paletteuse -f gif" : "-f apng -plays 0";
			return new ConvertTask(target, ["-v", "error", "-nostdin", "-y", "-i", file, ..output.Split(' '), target]);
		}

		/// <summary>
		/// An ffmpeg run; cancelling kills it and deletes the partial target.
		/// </summary>
		private class ConvertTask : ICancelableTask
		{
			private readonly string _target;
			private readonly string[] _arguments;
			private Process _ffmpeg;
			private bool _canceled;

			public ConvertTask(string target, string[] arguments)
			{
				_target = target;
				_arguments = arguments;
			}

			public async Task Run()
			{
				_ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", _arguments) { RedirectStandardError = true });
				var errors = await _ffmpeg.StandardError.ReadToEndAsync();
				await _ffmpeg.WaitForExitAsync();
				if (_canceled)
				{
					throw new TaskCanceledException();
				}

				if (_ffmpeg.ExitCode != 0)
				{
					throw new IOException(string.Join("\n", errors.Trim().Split('\n').TakeLast(5)));
				}
			}

			public void TryCancel()
			{
				_canceled = true;
				_ffmpeg.Kill();
				_ffmpeg.WaitForExit();
				File.Delete(_target);
			}
		}
	}
}
