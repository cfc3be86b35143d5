/*
 * Terms page whose Continue button stays disabled until both the terms and privacy toggles are on;
 * each enable resets both toggles and disables Continue again. Continue then opens the payment URL
 * and has the dialog start checking for a new payment.
 */
using Assets.Mokus.UnityUtils.UnityExtensions;
using UnityEngine.UI;

namespace Payments.Pages
{
    public class TermsPage : PaymentPageBase
    {
        private Toggle _termsToggle;
        private Toggle _privacyPolicyToggle;

        protected override void Awake()
        {
            base.Awake();

            _termsToggle = GetComponent<Toggle>("TermsToggle");
            _privacyPolicyToggle = GetComponent<Toggle>("PrivacyPolicyToggle");

            _termsToggle.onValueChanged.AddListener(OnToggleChange);
            _privacyPolicyToggle.onValueChanged.AddListener(OnToggleChange);
        }

        /// <summary>
        /// Either toggle recomputes the button state from both, so turning one back off disables
        /// Continue again.
        /// </summary>
        private void OnToggleChange(bool arg0)
        {
            ContinueButton.interactable = _termsToggle.isOn && _privacyPolicyToggle.isOn;
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // Awake runs before OnEnable, so the toggles are already assigned here. Setting isOn
            // fires onValueChanged only when the value changes, so the explicit line below also
            // covers toggles that were already off.
            _termsToggle.isOn = false;
            _privacyPolicyToggle.isOn = false;
            ContinueButton.interactable = false;
        }

        /// <summary>
        /// Does not call base.OnContinueClick, which is empty in ContinueCancelPage.
        /// </summary>
        protected override void OnContinueClick()
        {
            PaymentUtil.OpenPaymentUrl();
            Dialog.CheckNewPayment();
        }
    }
}
