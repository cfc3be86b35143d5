using System;
using System.Threading.Tasks;
using NatCorder;
using UnityEngine;

namespace Mokup.Scripts.Video
{
	/// <summary>
	/// Records rendered frames into a temporary MP4 file.
	/// </summary>
	public class NatCorderCapture
	{
		private readonly MP4Recorder _recorder;

		public NatCorderCapture(int width, int height, int frameRate)
		{
			_recorder = new MP4Recorder(width, height, frameRate, GetBitRate(width, height));
		}

		/// <summary>
		/// About 0.2 bits per pixel per frame at 30 fps, at least 1 Mbit/s.
		/// </summary>
		public static int GetBitRate(int width, int height)
		{
			return Math.Max(width * height * 6, 1000000);
		}

		public void CommitFrame(Texture frame)
		{
			_recorder.CommitFrame(frame);
		}

		/// <summary>
		/// Ends the video; gives the path of the MP4 file.
		/// </summary>
		public Task<string> FinishWriting()
		{
			return _recorder.FinishWriting();
		}

		public void Cancel()
		{
			_recorder.Cancel();
		}
	}
}
