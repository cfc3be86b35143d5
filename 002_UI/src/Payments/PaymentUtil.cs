using System.Diagnostics;
using Assets.Mokup.Scripts.Constants;
using Data;

namespace Payments
{
	/// <summary>
	/// Device id, product key and payment page helpers.
	/// </summary>
	public static class PaymentUtil
	{
		public static string DeviceId { get; private set; }

		/// <summary>
		/// Runs the bundled DeviceIdApp and keeps the first line it prints.
		/// </summary>
		public static async Task LoadDeviceId()
		{
			var dll = Path.Combine(UnityEngine.Application.streamingAssetsPath, "DeviceIdApp", "DeviceIdApp.dll");
			using var process = Process.Start(new ProcessStartInfo("dotnet", new[] { dll }) { RedirectStandardOutput = true, CreateNoWindow = true });
			DeviceId = (await process.StandardOutput.ReadLineAsync())?.Trim();
		}

		public static void SaveProductKey(string productKey)
		{
			ConfigFile<MokupFramesData>.Instance.ProductKey = productKey;
			ConfigFile<MokupFramesData>.Save();
		}

		public static void OpenPaymentUrl()
		{
			UnityEngine.Application.OpenURL(string.Format(PaymentConstants.PaymentPageFormat, DeviceId));
		}
	}
}
