/*
 * Dialog page that shows a message in a normal or error color and hides its parent DialogBase when
 * closed. Setup happens in DoInitialize, which looks up the text, close button, palette component
 * and parent dialog, so ShowMessage and ShowError work only after it has run.
 */
using Assets.Externals.Mokus.UnityUtils.Dialogs;
using Assets.Mokus.UnityUtils.UnityExtensions;
using PygmyMonkey.ColorPalette;
using UnityEngine.UI;

namespace Payments.Pages
{
    public class MessagePage : ContinueCancelPage
    {
        private Text _messageText;
        private Button _closeButton;
        private ColorPaletteObject _palette;
        private DialogBase _dialog;

        protected override void DoInitialize()
        {
            base.DoInitialize();

            _messageText = GetComponent<Text>("MessageText");
            _closeButton = GetComponent<Button>("CloseButton");
            _closeButton.onClick.AddListener(OnCloseClick);
            _palette = _messageText.GetComponent<ColorPaletteObject>();

            _dialog = GetComponentInParent<DialogBase>();
        }

        public void ShowMessage(string message)
        {
            SetText(message, Constants.PaletteColor.Normal);
        }

        public void ShowError(string message)
        {
            SetText(message, Constants.PaletteColor.Error);
        }

        private void SetText(string message, Constants.PaletteColor color)
        {
            _messageText.text = message;
            // The PaletteColor enum is cast straight to colorIndex, so the enum order must match
            // the palette's color order.
            _palette.colorIndex = (int)color;
            _palette.updateColor();
        }

        private void OnCloseClick()
        {
            _dialog.Hide();
        }
    }
}
