using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Mokup.Scripts.Constants
{
	/// <summary>
	/// Settings kept as a JSON file under persistentDataPath, loaded once.
	/// </summary>
	public class ConfigFile<T> where T : class, new()
	{
		private static T _instance;

		/// <summary>
		/// The stored settings, or new ones where none were stored.
		/// </summary>
		public static T Instance => _instance ??= File.Exists(FilePath) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(FilePath)) : new T();

		private static string FilePath => Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json");

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Instance, Formatting.Indented));
		}
	}
}
