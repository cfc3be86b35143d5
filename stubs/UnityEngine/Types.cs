// Stand-in for the Unity engine's value types and small static services (Time, Debug, Input).
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 value) => new Vector3(value.x, value.y, 0);
		public static implicit operator Vector2(Vector3 value) => new Vector2(value.x, value.y);
		public override string ToString() => $"({x}, {y})";
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color clear => new Color(0, 0, 0, 0);
		public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public static implicit operator Color32(Color c) => new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));

		private static byte ToByte(float value) => (byte) Math.Round(Math.Clamp(value, 0, 1) * 255);
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 size => new Vector2(width, height);
	}

	/// <summary>
	/// An image asset; nothing is drawn here, so it holds nothing.
	/// </summary>
	public class Sprite : Object
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponentAttribute : Attribute
	{
		/// <summary>
		/// The attribute does nothing here, so AddComponent adds no required components, whereas
		/// Unity adds them along with the component.
		/// </summary>
		public RequireComponentAttribute(Type type, Type type2 = null)
		{
		}
	}

	public static class Time
	{
		/// <summary>
		/// Seconds of one frame at the target frame rate.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Input
	{
		/// <summary>
		/// True in the frame of a click.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			// Only button 0 can report a press here, whereas Unity also reports buttons 1 and 2.
			return button == 0 && Player.ClickFrame == Player.FrameCount;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}

	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();

		/// <summary>
		/// The object of the last click.
		/// </summary>
		public GameObject currentSelectedGameObject { get; internal set; }
	}
}
