/*
 * Wires the editing screen in Awake: it finds the template container, template list, device
 * colours, capture camera and colour picker under itself by path, then subscribes to their events.
 * A template change first hands the template to the device colours and then re-renders; a colour
 * change only re-renders. SelectFile and drag-and-drop both route a file to the container as a
 * video or a photo by its extension, and the export button picks the video or photo exporter by
 * the same test.
 */
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Constants;
using FileSystem;
using Mokup.Scripts.CameraControl;
using Mokup.Scripts.Video;
using UI.Settings;
using UI.Templates;
using UIWidgets;
using UnityEngine.UI;

namespace UI
{
	/// <summary>
	/// Editing screen: the selected media in the chosen template and colour, exported as a still or a video.
	/// </summary>
	public class MainView : RectTransformBehaviour, IDrop
	{
		private TemplateContainer _container;
		private TemplatesView _templatesView;
		private DeviceColors _deviceColors;
		private CaptureCamera _captureCamera;

		/// <summary>
		/// The media file shown.
		/// </summary>
		public string SelectedFile { get; private set; }

		/// <summary>
		/// This is recomputed on every read from the current SelectedFile.
		/// </summary>
		private bool IsVideo => FileConstants.VideoExtensions.Contains(VideoFileUtil.GetExtension(SelectedFile));

		protected override void Awake()
		{
			base.Awake();
			_container = this.GetComponent<TemplateContainer>(SceneConstants.TemplateContainerPath);
			_templatesView = this.GetComponent<TemplatesView>("Templates");
			_templatesView.SelectedTemplateChangeEvent += OnTemplateChange;
			_deviceColors = this.GetComponent<DeviceColors>("DeviceColors");
			_deviceColors.ColorChangeEvent += color => ShowTemplate();
			_captureCamera = this.GetComponent<CaptureCamera>("CaptureCamera");
			var colorPicker = this.GetComponent<ColorPicker>("ColorPicker");
			// The initial colour is copied before the listener is added, so the background matches
			// the picker even if the picker never changes.
			_captureCamera.Camera.backgroundColor = colorPicker.Color;
			colorPicker.OnChange.AddListener(color => _captureCamera.Camera.backgroundColor = color);
			this.GetComponent<Button>("ExportButton").onClick.AddListener(OnExportClick);
			// RootView is looked up by walking the parents at click time, not once in Awake.
			this.GetComponent<Button>("BuyButton").onClick.AddListener(() => GetComponentInParent<RootView>().Dialogs.Payment.Show());
		}

		/// <summary>
		/// Puts a photo or video file into the template container.
		/// </summary>
		public void SelectFile(string file)
		{
			SelectedFile = file;
			if (IsVideo)
			{
				_container.SetVideo(file);
			}
			else
			{
				_container.SetPhoto(TextureUtil.LoadTexture(file, false));
			}
		}

		public void Drop(string file)
		{
			SelectFile(file);
		}

		private void OnTemplateChange(TemplateData template)
		{
			// The colours are updated before rendering, so SelectedColor is read against the new
			// template.
			_deviceColors.SetTemplateData(template);
			ShowTemplate();
		}

		private void ShowTemplate()
		{
			_container.SetTemplate(_templatesView.SelectedTemplate, _deviceColors.SelectedColor);
		}

		private async void OnExportClick()
		{
			// Both exporters sit on this view's own object and are looked up at each click, so a
			// file selected in between changes which one runs.
			await (IsVideo ? (MediaExporterBase) GetComponent<VideoExporter>() : GetComponent<PhotoExporter>()).Export();
		}
	}
}
