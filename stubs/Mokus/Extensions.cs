// Stands in for the maker's utility libraries (published under several names): extension methods.
using UnityEngine;

namespace Assets.Mokus.UnityUtils.UnityExtensions
{
	public static class ComponentExtensions
	{
		/// <summary>
		/// The component of the object at a path below this one; throws where there is no such object.
		/// </summary>
		public static T GetComponent<T>(this Component component, string path)
		{
			var child = component.transform.Find(path) ?? throw new ArgumentException($"{component.name} has no child {path}");
			return child.GetComponent<T>();
		}

		/// <summary>
		/// Like GetComponent, but null where there is no object at the path.
		/// </summary>
		public static T TryGetComponent<T>(this Component component, string path)
		{
			var child = component.transform.Find(path);
			return child == null ? default : child.GetComponent<T>();
		}

		/// <summary>
		/// The component of that type, added where the object has none.
		/// </summary>
		public static T ForceComponent<T>(this GameObject gameObject) where T : Component
		{
			return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
		}
	}
}

namespace Assets.Mokus.UnityTools.UnityExtensions
{
	public static class ActionExtensions
	{
		/// <summary>
		/// Raises the event; nothing where it has no listener.
		/// </summary>
		public static void Dispatch(this Action action)
		{
			action?.Invoke();
		}

		public static void Dispatch<T>(this Action<T> action, T value)
		{
			action?.Invoke(value);
		}

		public static string FormatThis(this string format, params object[] args)
		{
			return string.Format(format, args);
		}
	}
}

namespace Assets.Mokus.UnityUtils.Extensions
{
	public static class VectorExtensions
	{
		public static Vector2 Add(this Vector2 vector, float x = 0, float y = 0)
		{
			return new Vector2(vector.x + x, vector.y + y);
		}
	}
}

namespace Mokus.Utils
{
	public static class CollectionExtensions
	{
		public static bool IsEmpty(this string value)
		{
			return string.IsNullOrEmpty(value);
		}

		public static bool IsEmpty<T>(this ICollection<T> collection)
		{
			return collection.Count == 0;
		}
	}
}

namespace Assets.Externals.Mokus.UnityUtils.UnityExtensions
{
	public static class ColorExtensions
	{
		/// <summary>
		/// 0xRRGGBB to an opaque colour.
		/// </summary>
		public static Color ToRGB(this int rgb)
		{
			return new Color((rgb >> 16 & 0xFF) / 255f, (rgb >> 8 & 0xFF) / 255f, (rgb & 0xFF) / 255f);
		}
	}
}

namespace Telriren.Utils
{
	public static class MathExtensions
	{
		public static int Clamp(this int value, int min, int max)
		{
			return Math.Max(min, Math.Min(max, value));
		}
	}
}

namespace Externals.Mokus.UnityUtils.Extensions
{
	public static class SystemExtensions
	{
		public static string GetPath(this Environment.SpecialFolder folder)
		{
			return Environment.GetFolderPath(folder);
		}

		/// <summary>
		/// Ends quietly where the task was cancelled.
		/// </summary>
		public static async Task MuteCancelException(this Task task)
		{
			try
			{
				await task;
			}
			catch (OperationCanceledException)
			{
			}
		}
	}
}

namespace Externals.Telriren.UnityUtils.UnityExtensions
{
	public static class TextureExtensions
	{
		public static Texture2D ToTexture2D(this RenderTexture renderTexture, TextureFormat format)
		{
			var texture = new Texture2D(renderTexture.width, renderTexture.height, format, false);
			texture.SetPixels(renderTexture.GetPixels());
			texture.Apply();
			return texture;
		}
	}
}
