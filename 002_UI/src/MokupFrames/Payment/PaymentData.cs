/*
 * Payment record holding the provider, device id, product key, payment id, live-mode flag, email
 * and charge data string, along with a creation time. The full constructor stamps CreationTime
 * with the current UTC time and stores the provider enum as its name string. IsLiveMode is a
 * field, while the other members are auto-properties.
 */
using System;

namespace MokupFrames.Payment
{
    public class PaymentData
    {
        public string PaymentProvider { get; set; }
        public string DeviceId { get; set; }
        public string ProductKey { get; set; }
        public DateTime CreationTime { get; set; }
        public string PaymentId { get; set; }
        public bool IsLiveMode;
        public string Email { get; set; }
        public string ChargeData { get; set; }

        public PaymentData()
        {
        }

        public PaymentData(PaymentProvider paymentProvider, string deviceId, string productKey, string paymentId, bool livemode, string email, string chargeData)
        {
            DeviceId = deviceId;
            ProductKey = productKey;
            PaymentId = paymentId;
            IsLiveMode = livemode;
            CreationTime = DateTime.UtcNow;
            Email = email;
            ChargeData = chargeData;
            PaymentProvider = paymentProvider.ToString();
        }
    }
}
