/*
 * Turns a camera render into a Texture2D delivered through a Task. CapturePhoto sets up the
 * CaptureCamera, opens a TaskCompletionSource and calls the subclass's Render inside a
 * HomographyUsing scope from the parent TemplateContainer. Each OnPostRender during that window
 * runs ProcessCapture, which reads the target texture in the subclass's TextureFormat and resolves
 * the task through FinishCapture.
 */
using System.Threading.Tasks;
using Assets.Telriren.UnityTools.Behaviour;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Constants;
using Externals.Telriren.UnityUtils.UnityExtensions;
using Mokup.Scripts.CameraControl;
using Mokup.Scripts.Video;
using UnityEngine;

namespace Externals.Mokup.Common.Scripts
{
	public abstract class PhotoCaptureBase : CameraBehaviourBase
	{
		#region Fields

		/// <summary>
		/// Non-null only from the start of CapturePhoto until FinishCapture or the end of
		/// CapturePhoto; OnPostRender treats it as the flag that a capture is in progress.
		/// </summary>
		private TaskCompletionSource<Texture2D> _completion;
        private TemplateContainer _container;

        #endregion

        #region Properties

        protected CaptureCamera Camera { get; private set; }

		#endregion

		#region Unity methods

		protected override void Awake()
		{
			base.Awake();

			Camera = GetComponent<CaptureCamera>();
			_container = transform.parent.GetComponent<TemplateContainer>(SceneConstants.TemplateContainerPath);
		}

		#endregion

		#region Public methods

		public virtual Task<Texture2D> CapturePhoto(Vector2 size, Vector2 textureSize, float scale, RectTransform target)
		{
			Camera.StartCapture(size, textureSize, scale, target);

			_completion = new TaskCompletionSource<Texture2D>();
			// The task is taken before rendering because FinishCapture clears the field during the
			// render.
			var result = _completion.Task;

            using (new HomographyUsing(_container.Homographies, Camera.Camera))
            {
                Render();
            }

			// Closes the window so renders after this call do not run ProcessCapture.
			_completion = null;

			return result;
		}

		#region CameraBehaviourBase implementation

		public override void OnPostRender()
		{
			base.OnPostRender();

			if (_completion != null)
			{
				ProcessCapture();
			}
		}

		#endregion

		#endregion

		#region Non public methods

		protected abstract void Render();
		protected abstract TextureFormat TextureFormat { get; }

		protected virtual void ProcessCapture()
		{
			var texture = GetCapturedTexture();
			FinishCapture(texture);
		}

		#region Non public methods

		protected void FinishCapture(Texture2D result)
		{
			Camera.StopCapture();

			_completion.SetResult(result);
			_completion = null;
		}

		protected Texture2D GetCapturedTexture()
		{
			return Camera.Camera.targetTexture.ToTexture2D(TextureFormat);
		}

		#endregion

		#endregion
	}
}
