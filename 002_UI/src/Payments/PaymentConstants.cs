namespace Payments
{
	/// <summary>
	/// Payment server addresses; MOKUP_PAYMENT_SERVER overrides the vendor's server.
	/// </summary>
	public static class PaymentConstants
	{
		public static string ServerUrl => Environment.GetEnvironmentVariable("MOKUP_PAYMENT_SERVER") ?? "https://www.vendor.example";

		/// <summary>
		/// Payment page address; {0} is the device id.
		/// </summary>
		public static string PaymentPageFormat => ServerUrl + "/pay?deviceId={0}";
	}
}
