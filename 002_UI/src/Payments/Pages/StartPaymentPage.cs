/*
 * On Continue, asks the parent payment dialog to check for an existing payment.
 */
namespace Payments.Pages
{
    public class StartPaymentPage : PaymentPageBase
    {
        protected override void OnContinueClick()
        {
            Dialog.CheckExistingPayment();
        }
    }
}
