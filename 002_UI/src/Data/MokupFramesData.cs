/*
 * Persisted user settings: the last file dialog folder (Documents by default), a watermark flag, a
 * product key and a version string.
 */
using Assets.Mokup.Scripts.Constants;
using Environment = System.Environment;
using Externals.Mokus.UnityUtils.Extensions;

namespace Data
{
	public class MokupFramesData : ConfigFile<MokupFramesData>
	{
		public string StartingDirectory = Environment.SpecialFolder.MyDocuments.GetPath();
		public bool ShowWatermark = true;
		public string ProductKey;
		public string Version;
	}
}
