/*
 * Switches among four payment pages, found by name under the dialog, so that exactly one is
 * active. Show always starts at the start page, and the other public methods jump to the check,
 * continue or message page and hand it its work. ShowPage activates the page it is given and
 * deactivates the rest, so any component that is not one of the four hides all of them.
 */
using Assets.Externals.Mokus.UnityUtils.Dialogs;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Payments.Pages;
using UnityEngine;

namespace Payments
{
	/// <summary>
	/// Licence purchase: its pages below it, one shown at a time.
	/// </summary>
	public class PaymentDialog : DialogBase
	{
		private StartPaymentPage _startPage;
		private CheckPaymentPage _checkPage;
		private PaymentPageBase _continuePage;
		private MessagePage _messagePage;

		protected override void DoInitialize()
		{
			base.DoInitialize();
			_startPage = this.GetComponent<StartPaymentPage>("StartPage");
			_checkPage = this.GetComponent<CheckPaymentPage>("CheckPage");
			_continuePage = this.GetComponent<PaymentPageBase>("ContinuePage");
			_messagePage = this.GetComponent<MessagePage>("MessagePage");
		}

		public override void Show()
		{
			base.Show();
			ShowPage(_startPage);
		}

		public async void CheckExistingPayment()
		{
			ShowPage(_checkPage);
			// The page is switched before the await so it appears at once, but callers cannot
			// await this async void method.
			await _checkPage.CheckPaymentOnce();
		}

		public void CheckNewPayment()
		{
			ShowPage(_checkPage);
			_checkPage.CheckPaymentContinuous();
		}

		public void ShowContinuePage()
		{
			ShowPage(_continuePage);
		}

		public void ShowSuccessPage(string message)
		{
			ShowPage(_messagePage);
			_messagePage.ShowMessage(message);
		}

		public void ShowErrorPage(string message)
		{
			ShowPage(_messagePage);
			_messagePage.ShowError(message);
		}

		private void ShowPage(Component page)
		{
			foreach (var other in new Component[] { _startPage, _checkPage, _continuePage, _messagePage })
			{
				other.gameObject.SetActive(other == page);
			}
		}
	}
}
