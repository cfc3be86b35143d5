/*
 * Server reply data: a PaymentResult plus, when a payment exists, the product key and device id.
 * The one-argument constructor leaves both strings null.
 */
namespace MokupFrames.Payment.Data
{
    public class PaymentResponse
    {
        public PaymentResult Result;
        public string ProductKey;
        public string DeviceId;

        public PaymentResponse()
        {
        }

        public PaymentResponse(PaymentResult result, string productKey, string deviceId)
        {
            Result = result;
            ProductKey = productKey;
            DeviceId = deviceId;
        }

        public PaymentResponse(PaymentResult result)
        {
            Result = result;
        }
    }
}
