using Newtonsoft.Json;
using UnityEngine;

namespace Mokup.Scripts.Video
{
	/// <summary>
	/// A device template: its folder under StreamingAssets/Templates holds config.json and the art.
	/// </summary>
	public class TemplateData
	{
		private readonly string _group;
		private readonly string _templateName;
		private TemplateConfig _config;

		public TemplateData(string group, string deviceName, string templateName)
		{
			_group = group;
			Name = deviceName;
			_templateName = templateName;
		}

		/// <summary>
		/// The device name that the template list shows.
		/// </summary>
		public string Name { get; }

		public string Folder => Path.Combine(Application.streamingAssetsPath, "Templates", _group, _templateName);

		/// <summary>
		/// Read once from config.json in Folder.
		/// </summary>
		public TemplateConfig Config => _config ??= JsonConvert.DeserializeObject<TemplateConfig>(File.ReadAllText(Path.Combine(Folder, "config.json")));
	}

	public class TemplateConfig
	{
		/// <summary>
		/// Colour of foreground.png; empty where the template has no colour variants.
		/// </summary>
		public string DefaultColor;
	}
}
