/*
 * Template browser: header toggles pick a TemplateGroup, and the repeater shows that group's
 * templates. Item toggles report the user's choice back through SelectTemplate, which raises
 * SelectedTemplateChangeEvent.
 */
using System;
using System.Linq;
using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UI.Controls;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Mokup.Scripts.Video;
using UnityEngine.UI;

namespace UI.Templates
{
	public class TemplatesView : RectTransformBehaviour
	{
		public event Action<TemplateData> SelectedTemplateChangeEvent;
		private TemplatesRepeater _templatesRepeater;
		private ActiveToggleGroup _toggles;
		public TemplateData SelectedTemplate { get; private set; }
		private ScrollRect _scrollRect;
		private Toggle _activeToggle;

		protected override void Awake()
		{
			base.Awake();
			_templatesRepeater = this.GetComponent<TemplatesRepeater>("Scroll/Viewport/Content");
			_toggles = this.GetComponent<ActiveToggleGroup>("Header");
			_toggles.ActiveToggleChangeEvent += SetActivePage;
			_scrollRect = this.GetComponent<ScrollRect>("Scroll");
		}


		private async void SetActivePage(Toggle toggle)
		{
			// A null toggle or the page already shown leaves the list alone, so the direct call in
			// Start and the toggle event do not fill it twice.
			if (toggle == null || toggle == _activeToggle)
			{
				return;
			}

			_activeToggle = toggle;
			var templateToggle = toggle.GetComponent<TemplateToggle>();
			_templatesRepeater.Data = Data.ExportTemplates.GetTemplates(templateToggle.Group).ToList();
			await NextFrame();
			// The scroll is reset to the top one frame after the list changes.
			_scrollRect.verticalNormalizedPosition = 1;
		}

		protected override void Start()
		{
			base.Start();
			_toggles.SelectFirstToggle();
			// SetActivePage fills the repeater before its first await, so item 0 is already the
			// new group's first template when it is selected below; this assumes the group is not
			// empty.
			SetActivePage(_toggles.ActiveToggle);

			((TemplateItemView) _templatesRepeater.GetItem(0)).Select();
		}

		public void SelectTemplate(TemplateData data)
		{
			if (SelectedTemplate != data)
			{
				SelectedTemplate = data;
				SelectedTemplateChangeEvent.Dispatch(data);
			}
		}
	}
}
