// Stand-in for the Unity engine's textures: pixels in memory, PNG and JPG through StbImageSharp
// and StbImageWriteSharp.
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		ARGB32 = 5
	}

	/// <summary>
	/// Pixels of an image, the top row first.
	/// </summary>
	public class Texture : Object
	{
		private Color[] _pixels;

		protected Texture(int width, int height)
		{
			Resize(width, height);
		}

		public int width { get; private set; }
		public int height { get; private set; }

		public Color[] GetPixels()
		{
			return (Color[]) _pixels.Clone();
		}

		public void SetPixels(Color[] pixels)
		{
			_pixels = (Color[]) pixels.Clone();
		}

		protected void Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			_pixels = new Color[width * height];
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format = TextureFormat.ARGB32, bool mipChain = true) : base(width, height)
		{
			this.format = format;
		}

		public TextureFormat format { get; }

		public void Apply()
		{
		}

		/// <summary>
		/// PNG bytes; an RGB24 texture has no alpha channel.
		/// </summary>
		public byte[] EncodeToPNG()
		{
			var hasAlpha = format != TextureFormat.RGB24;
			var channels = hasAlpha ? 4 : 3;
			var data = new byte[width * height * channels];
			var pixels = GetPixels();
			for (var i = 0; i < pixels.Length; i++)
			{
				Color32 pixel = pixels[i];
				data[i * channels] = pixel.r;
				data[i * channels + 1] = pixel.g;
				data[i * channels + 2] = pixel.b;
				if (hasAlpha)
				{
					data[i * channels + 3] = pixel.a;
				}
			}

			using var stream = new MemoryStream();
			new ImageWriter().WritePng(data, width, height, hasAlpha ? StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha : StbImageWriteSharp.ColorComponents.RedGreenBlue, stream);
			return stream.ToArray();
		}

		/// <summary>
		/// Loads PNG or JPG bytes, taking their size; false when they are no image.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			ImageResult image;
			try
			{
				image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			}
			catch (Exception)
			{
				return false;
			}

			Resize(image.Width, image.Height);
			var pixels = new Color[image.Width * image.Height];
			for (var i = 0; i < pixels.Length; i++)
			{
				pixels[i] = new Color32(image.Data[i * 4], image.Data[i * 4 + 1], image.Data[i * 4 + 2], image.Data[i * 4 + 3]);
			}

			SetPixels(pixels);
			return true;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) : base(width, height)
		{
		}
	}
}
