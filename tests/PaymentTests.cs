/*
 * Checks the purchase dialog against a payment server started in-process, whose address reaches
 * the app through the MOKUP_PAYMENT_SERVER environment variable. The first test walks the dialog
 * pages twice, marks the device paid only afterwards, and then checks that the product key is
 * saved and that a second purchase reports an existing licence. The second test points the
 * variable at a port with no listener and expects the connection error in the palette's error
 * colour. FreePort lets the system pick an unused loopback port.
 */
using System.Net;
using System.Net.Sockets;
using Assets.Mokup.Scripts.Constants;
using Constants;
using Data;
using Payments;
using PygmyMonkey.ColorPalette;
using UnityEngine.UI;

namespace Tests
{
	public class PaymentTests
	{
		private const string Dialog = "Dialogs/Payment/";

		[Fact]
		public void BuysALicenceOnlyWhenTheServerSaysPaid()
		{
			var port = FreePort();
			var server = PaymentServer.Program.Start(port);
			Environment.SetEnvironmentVariable("MOKUP_PAYMENT_SERVER", $"http://127.0.0.1:{port}");
			try
			{
				App.Open(App.Photo);
				// The payment page URL is formatted with the device id, so the test waits until it
				// is known.
				Assert.True(App.Run(() => PaymentUtil.DeviceId != null));
				for (var visit = 0; visit < 2; visit++)
				{
					App.Run(() => true, "click MainView/BuyButton");
					Assert.True(App.Active(Dialog + "StartPage"));
					Assert.True(App.Run(() => App.Active(Dialog + "ContinuePage"), "click " + Dialog + "StartPage/ContinueButton"));
					var continueButton = App.Get<Button>(Dialog + "ContinuePage/ContinueButton");
					// The continue button becomes interactable only once both the terms and
					// privacy toggles are on.
					Assert.False(App.Get<Toggle>(Dialog + "ContinuePage/TermsToggle").isOn);
					App.Run(() => true, "click " + Dialog + "ContinuePage/TermsToggle");
					Assert.False(continueButton.interactable);
					App.Run(() => true, "click " + Dialog + "ContinuePage/PrivacyPolicyToggle");
					Assert.True(continueButton.interactable);
					var output = App.Output(() => App.Run(() => true, "click " + Dialog + "ContinuePage/ContinueButton"));
					Assert.Contains("Opening " + string.Format(PaymentConstants.PaymentPageFormat, PaymentUtil.DeviceId), output);
					// The condition depends only on the clock, so the app keeps running for four
					// seconds while the check page is shown with nothing paid yet.
					var asked = DateTime.Now.AddSeconds(4);
					App.Run(() => DateTime.Now > asked);
					Assert.True(App.Active(Dialog + "CheckPage"));
					if (visit == 0)
					{
						// Cancelling on the first visit shows that a fresh Buy click starts again
						// from StartPage.
						Assert.True(App.Run(() => !App.Active("Dialogs/Payment"), "click " + Dialog + "CheckPage/CancelButton"));
					}
				}

				Assert.Null(ConfigFile<MokupFramesData>.Instance.ProductKey);
				PaymentServer.Program.MarkPaid(PaymentUtil.DeviceId, "KEY-2");
				// The open check page must notice the payment without further clicks.
				Assert.True(App.Run(() => App.Text(Dialog + "MessagePage/MessageText") == Messages.Payment.ThankYouForPurchase));
				Assert.Contains("\"ProductKey\": \"KEY-2\"", File.ReadAllText(Path.Combine(App.Folder, "settings", "MokupFramesData.json")));

				App.Run(() => true, "click " + Dialog + "MessagePage/CloseButton", "click MainView/BuyButton");
				// With a key saved, continuing goes straight to the licence-exists message.
				Assert.True(App.Run(() => App.Text(Dialog + "MessagePage/MessageText") == Messages.Payment.LicenseAlreadyExist, "click " + Dialog + "StartPage/ContinueButton"));
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void ShowsAnErrorWithoutAServer()
		{
			Environment.SetEnvironmentVariable("MOKUP_PAYMENT_SERVER", $"http://127.0.0.1:{FreePort()}");
			App.Open(App.Photo);
			App.Run(() => true, "click MainView/BuyButton");
			Assert.True(App.Run(() => App.Active(Dialog + "MessagePage"), "click " + Dialog + "StartPage/ContinueButton"));
			Assert.Equal(Messages.Errors.ErrorWhileConnectingToServer, App.Text(Dialog + "MessagePage/MessageText"));
			var palette = App.Get<ColorPaletteObject>(Dialog + "MessagePage/MessageText").palette.colorInfoList;
			Assert.Equal(palette[(int) PaletteColor.Error].color, App.Get<Text>(Dialog + "MessagePage/MessageText").color);
			App.Run(() => true, "click " + Dialog + "MessagePage/CloseButton");
			Assert.False(App.Active("Dialogs/Payment"));
		}

		private static int FreePort()
		{
			// Port 0 makes the system assign a free port, which is read back and released for the
			// server or the test to use.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint) listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}
}
