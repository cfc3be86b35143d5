/*
 * Handles files dropped onto the window. After the base handler runs, the first file with a
 * supported extension is passed to the current view's IDrop component. Other files are ignored,
 * and a drop with no match does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using B83.Win32;
using Constants;
using Mokup.Scripts.Video;

namespace FileSystem
{
	public class ExternalDragAndDrop : FileDragAndDrop
	{
		private UI.RootView _root;

		private void Awake()
		{
			_root = GetComponent<UI.RootView>();
		}

		protected override void OnFiles(List<string> files, POINT position)
		{
			base.OnFiles(files, position);

			var mediaFile = files.FirstOrDefault(f => FileConstants.SupportedExtensions.Contains(VideoFileUtil.GetExtension(f)));
			if (mediaFile != null)
			{
				_root.CurrentView.GetComponent<IDrop>().Drop(mediaFile);
			}
		}
	}
}
