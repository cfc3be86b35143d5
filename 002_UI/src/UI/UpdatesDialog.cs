using Assets.Externals.Mokus.UnityUtils.Dialogs;
using Assets.Mokup.Scripts.Constants;
using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Constants;
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	/// <summary>
	/// Tells which version is installed.
	/// </summary>
	public class UpdatesDialog : DialogBase
	{
		private Text _messageText;

		protected override void DoInitialize()
		{
			base.DoInitialize();
			_messageText = this.GetComponent<Text>("MessageText");
			this.GetComponent<Button>("CloseButton").onClick.AddListener(Hide);
		}

		/// <summary>
		/// Shows the message once after a run of another version, and stores the version running.
		/// </summary>
		public void TryShow()
		{
			var data = ConfigFile<MokupFramesData>.Instance;
			if (DebugConstants.UpdateDialogsEnabled && data.Version != null && data.Version != Application.version)
			{
				Show();
			}

			data.Version = Application.version;
			ConfigFile<MokupFramesData>.Save();
		}

		public override void Show()
		{
			Initialize();
			_messageText.text = Messages.Updates.NewVersionXOfMokupFramesHasBeenInstalled.FormatThis(Application.version);
			base.Show();
		}
	}
}
