/*
 * Tints its Image with the nearest ColorPicker's color each time the picker raises OnChange; until
 * the first change the Image keeps its own color.
 */
using Assets.Mokus.UnityUtils.UnityExtensions;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UIWidgets
{
    public class ColorThumbColor : MonoBehaviour
    {
        private ColorPicker _colorPicker;
        private Image _image;

        private void Awake()
        {
            _colorPicker = GetComponentInParent<ColorPicker>();
            _colorPicker.OnChange.AddListener(OnColorChange);
            _image = GetComponent<Image>();
        }

        private void OnColorChange(Color32 value)
        {
            _image.color = value;
        }
    }
}
