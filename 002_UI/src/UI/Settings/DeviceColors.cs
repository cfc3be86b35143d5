/*
 * Lets the user pick a device color for the current template and raises ColorChangeEvent with the
 * chosen name. SetTemplateData fills a repeater with the template's colors, one toggle per color,
 * and keeps the previous choice where it can. Changes in the toggle group then feed SelectedColor.
 * TemplateColorsCache finds a template's colors by checking which known color names have a
 * foreground image in the template folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Externals.Mokus.UnityUtils.UnityExtensions;
using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.Extensions;
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UI.Controls;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Mokup.Scripts.Video;
using Mokus.Utils;
using Mokus2D.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Settings
{
	public class DeviceColors : RectTransformBehaviour
	{
		public event Action<string> ColorChangeEvent;
		private StringRepeater _repeater;
		private ActiveToggleGroup _toggleGroup;
		private string _selectedColor;

		public string SelectedColor
		{
			get { return _selectedColor; }
			private set
			{
				// The event fires only on a real change, including a change to null.
				if (_selectedColor != value)
				{
					_selectedColor = value;
					ColorChangeEvent.Dispatch(value);
				}
			}
		}

		protected override void Awake()
		{
			base.Awake();
			_repeater = this.GetComponent<StringRepeater>("ColorsList");
			_toggleGroup = _repeater.GetComponent<ActiveToggleGroup>();
			_toggleGroup.ActiveToggleChangeEvent += OnActiveToggleChange;
		}

		private void OnActiveToggleChange(Toggle toggle)
		{
			UpdateSelectedColor();
		}

		private void UpdateSelectedColor()
		{
			if (_toggleGroup.ActiveToggle == null)
			{
				return;
			}

			var deviceColor = _toggleGroup.ActiveToggle.GetComponent<DeviceColor>();
			// An item whose Data is null leaves the selection as it was.
			if (deviceColor.Data != null)
			{
				SelectedColor = deviceColor.Data;
			}
		}

		public void SetTemplateData(TemplateData data)
		{
			var previousColor = SelectedColor;
			// True only when the old selection sits after the first position of the old list; a
			// null list gives false. For example, with old colors [Black, Gold], Gold gives true
			// and Black gives false.
			var withinRange = _repeater.Data?.IndexOf(SelectedColor) > 0;
			var colors = data.Colors();
			_repeater.Data = colors;
			// With no colors the selector hides itself and clears the selection.
			if (colors.IsEmpty())
			{
				gameObject.SetActive(false);
				SelectedColor = null;
			}
			else
			{
				gameObject.SetActive(true);
				if (withinRange && colors.Contains(previousColor))
				{
					// Clearing the field directly, without the setter, makes the final
					// UpdateSelectedColor raise ColorChangeEvent even when the same color is kept
					// for the new template.
					_selectedColor = null;
					_toggleGroup.DeselectAll();
					var deviceColor = _repeater.Get<DeviceColor>(c => c.Data == previousColor);
					deviceColor.GetComponent<Toggle>().isOn = true;
				}
				else
				{
					SelectFirstColor();
				}
			}

			_toggleGroup.RefreshActiveToggle();
			UpdateSelectedColor();
		}

		private void SelectFirstColor()
		{
			// Assumes the list holds at least one item, which the empty check in SetTemplateData
			// ensures.
			_repeater.GetItem(0).GetComponent<Toggle>().isOn = true;
		}
	}

	public static class TemplateColorsCache
	{
		private const string ForegroundFormat = "foreground{0}.png";

		private static readonly Dictionary<string, Color> PossibleColors;
		private static readonly FactoryDictionary<TemplateData, List<string>> ExistingColors;

		static TemplateColorsCache()
		{
			PossibleColors = new Dictionary<string, Color>();
			ExistingColors = new FactoryDictionary<TemplateData, List<string>>(GetTemplateColors);
			PossibleColors.Add("Gray", 0x858585.ToRGB());
			PossibleColors.Add("Black", 0x010101.ToRGB());
			PossibleColors.Add("White", 0xFFFFFF.ToRGB());
			PossibleColors.Add("Red", 0xB40000.ToRGB());
			PossibleColors.Add("Gold", 0xECA86A.ToRGB());
			PossibleColors.Add("Silver", 0xCCCCCC.ToRGB());
			PossibleColors.Add("Blue", 0x002950.ToRGB());
            PossibleColors.Add("BlackMatte", 0x2D2828.ToRGB());
			PossibleColors.Add("WhiteMatte", 0xFAFAFA.ToRGB());


		}

		/// <summary>
		/// Example: a default of "Black", with foregroundBlack.png and foregroundGold.png in the
		/// folder, gives ["Black", "Gold"]. The default is listed first without a file check and
		/// never appears twice.
		/// </summary>
		private static List<string> GetTemplateColors(TemplateData template)
		{
			var allColors = new List<string>();
			if (!template.Config.DefaultColor.IsEmpty())
			{
				allColors.Add(template.Config.DefaultColor);
			}
			foreach (var color in PossibleColors.Keys)
			{
				if (color != template.Config.DefaultColor
					&& File.Exists(Path.Combine(template.Folder, ForegroundFormat.FormatThis(color))))
				{
					allColors.Add(color);
				}
			}

			return allColors;
		}

		public static List<string> Colors(this TemplateData templateData)
		{
			return ExistingColors.GetOrCreate(templateData);
		}

		public static Color GetColor(string colorName)
		{
			// The dictionary indexer throws KeyNotFoundException for any name not added in the
			// static constructor.
			return PossibleColors[colorName];
		}
	}
}
