using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Constants;
using FileSystem;
using Mokup.Scripts.Video;
using UI.SizeSettings;

namespace UI
{
	/// <summary>
	/// Asks where to save the media of the main view, then renders and saves it there.
	/// </summary>
	public abstract class MediaExporterBase : RectTransformBehaviour
	{
		protected ExportSettings Settings { get; private set; }
		protected TemplateContainer TemplateContainer { get; private set; }

		protected abstract string FileExtension { get; }

		protected override void Awake()
		{
			base.Awake();
			Settings = this.GetComponent<ExportSettings>("Settings");
			TemplateContainer = this.GetComponent<TemplateContainer>(SceneConstants.TemplateContainerPath);
		}

		/// <summary>
		/// Offers the media's name with the export extension; a cancelled panel saves nothing.
		/// </summary>
		public async Task Export()
		{
			var defaultName = Path.GetFileNameWithoutExtension(GetComponent<MainView>().SelectedFile) + "." + FileExtension;
			var fileName = await MokupFileDialog.SaveFile(defaultName, new[] { FileExtension });
			if (fileName != null)
			{
				await RenderAndSaveFile(fileName);
			}
		}

		protected abstract Task RenderAndSaveFile(string fileName);
	}
}
