namespace MokupFrames.Payment.Data
{
	/// <summary>
	/// Whether the payment server holds a license for the device.
	/// </summary>
	public enum PaymentResult
	{
		PaymentAlreadyExisted,
		PaymentAbsent
	}
}
