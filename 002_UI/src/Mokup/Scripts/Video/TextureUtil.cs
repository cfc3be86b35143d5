using UnityEngine;

namespace Mokup.Scripts.Video
{
	public static class TextureUtil
	{
		/// <summary>
		/// A texture of a PNG or JPG file.
		/// </summary>
		public static Texture2D LoadTexture(string path, bool mipChain)
		{
			var texture = new Texture2D(2, 2, TextureFormat.ARGB32, mipChain);
			texture.LoadImage(File.ReadAllBytes(path));
			return texture;
		}
	}
}
