/*
 * Page that sets its prompt text on Awake. On Continue it calls PaymentUtil.OpenPaymentUrl and
 * then has the parent dialog start checking for the new payment.
 */
using Assets.Mokus.UnityUtils.UnityExtensions;
using UnityEngine.UI;

namespace Payments.Pages
{
    public class ContinuePaymentPage : PaymentPageBase
    {
        private Text _text;

        protected override void Awake()
        {
            base.Awake();

            _text = GetComponent<Text>("Text");
            _text.text = Constants.Messages.Payment.PressContinueToOpenPurchaseWindow;
        }

        protected override void OnContinueClick()
        {
            base.OnContinueClick();
            PaymentUtil.OpenPaymentUrl();
            Dialog.CheckNewPayment();
        }
    }
}
