/*
 * Abstract base for payment pages: on Awake it finds the parent PaymentDialog for subclasses to
 * drive, and Cancel hides that dialog.
 */
namespace Payments.Pages
{
    public abstract class PaymentPageBase : ContinueCancelPage
    {
        protected PaymentDialog Dialog { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            Dialog = GetComponentInParent<PaymentDialog>();
        }

        protected override void OnCancelClick()
        {
            Dialog.Hide();
        }
    }
}
