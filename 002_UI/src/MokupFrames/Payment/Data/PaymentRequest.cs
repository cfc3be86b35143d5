/*
 * Data carrier bundling a device id, a Stripe payment token and an email; either construct it
 * empty and set the fields, or pass all three.
 */
namespace MokupFrames.Payment.Data
{
    public class PaymentRequest
    {
        public string DeviceId;
        public string StripeToken;
        public string Email;

        public PaymentRequest()
        {
        }

        public PaymentRequest(string deviceId, string stripeToken, string email)
        {
            DeviceId = deviceId;
            StripeToken = stripeToken;
            Email = email;
        }
    }
}
