/*
 * Posts a JSON body to a path under PaymentConstants.ServerUrl and reads back a PaymentResponse.
 * Both public calls share Post, and one static HttpClient serves every instance.
 */
using System.Net;
using System.Text;
using MokupFrames.Payment.Data;
using Newtonsoft.Json;

namespace Payments
{
	/// <summary>
	/// JSON client of the payment server; connection failures surface as WebException.
	/// </summary>
	public class PaymentService
	{
		private static readonly HttpClient _client = new HttpClient();

		public Task<PaymentResponse> CheckPayment(string deviceId, CancellationToken token = default)
		{
			return Post("/check", new { DeviceId = deviceId }, token);
		}

		public Task<PaymentResponse> MakePayment(PaymentRequest request)
		{
			return Post("/pay", request, default);
		}

		private static async Task<PaymentResponse> Post(string path, object body, CancellationToken token)
		{
			var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
			try
			{
				using var response = await _client.PostAsync(PaymentConstants.ServerUrl + path, content, token);
				// A non-success status throws HttpRequestException here, so it also leaves Post as
				// a WebException.
				response.EnsureSuccessStatusCode();
				return JsonConvert.DeserializeObject<PaymentResponse>(await response.Content.ReadAsStringAsync(token));
			}
			catch (HttpRequestException exception)
			{
				// Only HttpRequestException is converted. A cancelled token passes out as
				// OperationCanceledException.
				throw new WebException(exception.Message, exception);
			}
		}
	}
}
