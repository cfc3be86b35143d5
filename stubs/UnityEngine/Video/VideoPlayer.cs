// Stand-in for the Unity engine's VideoPlayer: reads a video's frame count, frame rate and length
// with ffprobe; no frame is drawn.
using System.Diagnostics;
using System.Globalization;

namespace UnityEngine.Video
{
	public class VideoPlayer : Behaviour
	{
		public string url;

		/// <summary>
		/// The frame shown; nothing is drawn.
		/// </summary>
		public long frame;

		public bool isPrepared { get; private set; }
		public ulong frameCount { get; private set; }
		public float frameRate { get; private set; }
		public double length { get; private set; }

		/// <summary>
		/// Reads frame count (decoding every frame), frame rate and length in the background, then sets isPrepared.
		/// </summary>
		public void Prepare()
		{
			isPrepared = false;
			Task.Run(() =>
			{
				var process = Process.Start(new ProcessStartInfo("ffprobe", ["-v", "error", "-select_streams", "v:0", "-count_frames", "-show_entries",
					"stream=nb_read_frames,avg_frame_rate:format=duration", "-of", "default=nw=1", url]) { RedirectStandardOutput = true });
				var values = process.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries)
					.Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => pair[1]);
				var rate = values["avg_frame_rate"].Split('/');
				frameCount = ulong.Parse(values["nb_read_frames"]);
				frameRate = float.Parse(rate[0], CultureInfo.InvariantCulture) / float.Parse(rate[1], CultureInfo.InvariantCulture);
				length = double.Parse(values["duration"], CultureInfo.InvariantCulture);
				isPrepared = true;
			});
		}
	}
}
