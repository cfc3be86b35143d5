namespace MokupFrames.Payment
{
	/// <summary>
	/// Card processor that handled a payment.
	/// </summary>
	public enum PaymentProvider
	{
		Stripe
	}
}
