// Stand-in for NatCorder's MP4 recorder: frames go as raw RGBA into an ffmpeg process writing H.264.
using System.Diagnostics;
using System.Runtime.InteropServices;
using UnityEngine;

namespace NatCorder
{
	/// <summary>
	/// Records committed frames into a new temporary MP4 file; an odd size is padded to even.
	/// </summary>
	public class MP4Recorder
	{
		private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mp4");
		private readonly Process _ffmpeg;

		public MP4Recorder(int width, int height, int frameRate, int bitRate)
		{
			_ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", [..$"-v error -y -f rawvideo -pix_fmt rgba -s {width}x{height} -r {frameRate} -i - -vf pad=ceil(iw/2)*2:ceil(ih/2)*2 -c:v libx264 -b:v {bitRate} -pix_fmt yuv420p".Split(' '), _path])
			{
				RedirectStandardInput = true
			});
		}

		public void CommitFrame(Texture frame)
		{
			_ffmpeg.StandardInput.BaseStream.Write(MemoryMarshal.AsBytes<Color32>(Array.ConvertAll(frame.GetPixels(), pixel => (Color32) pixel)));
		}

		/// <summary>
		/// Ends the video; gives the path of the MP4 file.
		/// </summary>
		public async Task<string> FinishWriting()
		{
			_ffmpeg.StandardInput.Close();
			await _ffmpeg.WaitForExitAsync();
			return _path;
		}

		/// <summary>
		/// Stops recording and deletes the partial file.
		/// </summary>
		public void Cancel()
		{
			_ffmpeg.Kill();
			_ffmpeg.WaitForExit();
			File.Delete(_path);
		}
	}
}
