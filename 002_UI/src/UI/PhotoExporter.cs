/*
 * Saves the current template as a PNG and reports the result through the Notification child.
 * DoSaveFile captures the template's parent area with either the plain or the transparent capture
 * component on the CaptureCamera object. It then encodes the texture and writes it to the chosen
 * path.
 */
using System.IO;
using System.Threading.Tasks;
using Externals.Mokup.Common.Scripts;
using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Constants;
using UI.Notifications;
using UnityEngine;

namespace UI
{
    public class PhotoExporter : MediaExporterBase
    {
        private PhotoCapture _photoCapture;
        private TransparentPhotoCapture _transparentPhotoCapture;
        private Notification _notification;
        private MainView _mainView;
        public bool IsTransparent;

        protected override string FileExtension
        {
            get { return FileConstants.SavePhotoExtension; }
        }

        protected override void Awake()
        {
            base.Awake();
            _photoCapture = this.GetComponent<PhotoCapture>("CaptureCamera");
            _transparentPhotoCapture = _photoCapture.gameObject.ForceComponent<TransparentPhotoCapture>();
            _notification = this.GetComponent<Notification>("Notification");
            _mainView = this.GetComponent<MainView>();
        }

        protected override async Task RenderAndSaveFile(string fileName)
        {
            try
            {
                await DoSaveFile(fileName);
                _notification.Show(NotificationType.Success, Messages.ImageHasBeenSaved, false);
            }
            catch (System.Exception)
            {
                _notification.Show(NotificationType.Error, Messages.Errors.ErrorWhileSavingImageFile, false);
                // The error notification is shown, then the exception is rethrown so the caller
                // still sees the failure.
                throw;
            }
        }

        private async Task DoSaveFile(string fileName)
        {
            var parentRect = (RectTransform) TemplateContainer.RectTransform.parent;
            // IsTransparent picks the transparent capture; both are driven through the same
            // PhotoCaptureBase call.
            PhotoCaptureBase capture = IsTransparent ? (PhotoCaptureBase) _transparentPhotoCapture : _photoCapture;
            var photo = await capture.CapturePhoto(parentRect.rect.size, Settings.Size, parentRect.localScale.y,
                parentRect);

            var bytes = photo.EncodeToPNG();
            // File.WriteAllBytes replaces any file already at that path.
            File.WriteAllBytes(fileName, bytes);
        }
    }
}
