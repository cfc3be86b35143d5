/*
 * Drives a Selectable's color block from a ColorPaletteObject on the same GameObject. The normal
 * color is the palette object's current color, while the highlighted, pressed and disabled colors
 * are picked by index from its palette list. UpdateColors runs on Awake and on each inspector
 * change.
 */
using Telriren.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace PygmyMonkey.ColorPalette
{
    [RequireComponent(typeof(ColorPaletteObject), typeof(Selectable))]
    public class ButtonColorPalette : MonoBehaviour
    {
        public int HighlitedColor;
        public int PressedColor;
        public int DisabledColor;

        private ColorPaletteObject _colorPalette;
        private Selectable _button;

        #region Unity methods

        private void Awake()
        {
            UpdateColors();
        }

        #endregion

        #region Public methods

        public void UpdateColors()
        {
            // Components are looked up lazily because OnValidate can run before Awake; the palette
            // object is disabled once, on that first lookup.
            if (_colorPalette == null)
            {
                _colorPalette = GetComponent<ColorPaletteObject>();
                _button = GetComponent<Selectable>();

                _colorPalette.enabled = false;
            }

            var colorBlock = _button.colors;
            colorBlock.normalColor = _colorPalette.getColor();

            var palette = _colorPalette.getColorPalette();

            colorBlock.highlightedColor = GetColor(palette, HighlitedColor);
            colorBlock.pressedColor = GetColor(palette, PressedColor);
            colorBlock.disabledColor = GetColor(palette, DisabledColor);

            _button.colors = colorBlock;
        }

        #endregion

        #region Non public methods

        private void Update()
        {

        }

        private void OnValidate()
        {
            UpdateColors();
        }

        private Color GetColor(ColorPalette palette, int index)
        {
            // Out-of-range indices are clamped: with five colors, an index of 7 reads entry 4 and
            // -2 reads entry 0.
            index = index.Clamp(0, palette.colorInfoList.Count - 1);
            return palette.colorInfoList[index].color;
        }

        #endregion
    }
}
