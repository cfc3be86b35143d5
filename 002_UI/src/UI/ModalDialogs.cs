using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Payments;

namespace UI
{
	/// <summary>
	/// The dialogs shown over the views.
	/// </summary>
	public class ModalDialogs : RectTransformBehaviour
	{
		public UpdatesDialog Updates { get; private set; }
		public PaymentDialog Payment { get; private set; }

		/// <summary>
		/// Sets up the dialogs, which are still hidden.
		/// </summary>
		protected override void DoInitialize()
		{
			base.DoInitialize();
			Updates = this.GetComponent<UpdatesDialog>("Updates");
			Payment = this.GetComponent<PaymentDialog>("Payment");
			Updates.Initialize();
			Payment.Initialize();
		}
	}
}
