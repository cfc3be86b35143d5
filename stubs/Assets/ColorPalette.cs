// Stands in for the colour palette asset: palettes of named colours that colour a Graphic.
using UnityEngine;
using UnityEngine.UI;

namespace PygmyMonkey.ColorPalette
{
	public class ColorInfo
	{
		public Color color;
	}

	public class ColorPalette
	{
		public List<ColorInfo> colorInfoList = new List<ColorInfo>();
	}

	/// <summary>
	/// Colours the Graphic on its object with an entry of the palette that the scene gives it.
	/// </summary>
	public class ColorPaletteObject : MonoBehaviour
	{
		public ColorPalette palette;
		public int colorIndex;

		public Color getColor()
		{
			return palette.colorInfoList[colorIndex].color;
		}

		public ColorPalette getColorPalette()
		{
			return palette;
		}

		public void updateColor()
		{
			GetComponent<Graphic>().color = getColor();
		}
	}
}
