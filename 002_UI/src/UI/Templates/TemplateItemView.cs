/*
 * One entry in the template list: it shows the template's name and foreground preview, and its
 * toggle reports selection to the parent TemplatesView.
 */
using System.IO;
using Assets.Mokus.UnityUtils.UI.Controls;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Mokup.Scripts.Video;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Templates
{
	public class TemplateItemView : RectTransformDataComponent<TemplateData>, IPointerClickHandler
	{
		private const string ForegroundFileName = "foregroundPreview.png";
		private Text _nameText;
		private TemplateImages _images;
		private Toggle _toggle;
		private TemplatesView _templatesView;

		protected override void Awake()
		{
			base.Awake();
			_nameText = this.GetComponent<Text>("NameText");
			_images = this.GetComponent<TemplateImages>("ImagesContainer/Images");
			_toggle = GetComponent<Toggle>();
			_toggle.onValueChanged.AddListener(OnToggleChange);
			_templatesView = GetComponentInParent<TemplatesView>();
		}

		public void Select()
		{
			_toggle.isOn = true;
		}

		private void OnToggleChange(bool value)
		{
			if (value)
			{
				_templatesView.SelectTemplate(Data);
			}
		}

		protected override void RefreshData()
		{
			_nameText.text = Data.Name;
			var foreground = TemplateTextures.GetTexture(Path.Combine(Data.Folder, ForegroundFileName));
			// Only the foreground is set; the background slot gets null.
			_images.SetTexures(null, foreground);
			if (_templatesView != null)
			{
				// This uses reference equality, so only the very same TemplateData instance counts
				// as selected. Turning the toggle on here calls SelectTemplate, which does nothing
				// for a template that is already selected.
				var isSelected = ReferenceEquals(Data, _templatesView.SelectedTemplate);
				_toggle.isOn = isSelected;
			}
		}

		protected override void OnEnable()
		{
			base.OnEnable();
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			// Setting isOn to true when it is already true raises no onValueChanged, so clicking
			// the selected item changes nothing.
			CallLater(() => _toggle.isOn = true);
		}
	}
}
