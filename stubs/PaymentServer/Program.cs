// Stand-in for the vendor's payment server: answers the app's /check and /pay JSON calls.
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PaymentServer
{
	/// <summary>
	/// Local payment server; a device counts as paid only after a test calls MarkPaid.
	/// </summary>
	public static class Program
	{
		private static readonly ConcurrentDictionary<string, string> _paid = new();

		/// <summary>
		/// Makes /check report the device as paid with this key; no request can do this.
		/// </summary>
		public static void MarkPaid(string deviceId, string productKey)
		{
			_paid[deviceId] = productKey;
		}

		/// <summary>
		/// Serves http://127.0.0.1:port/ in the background until the listener is stopped.
		/// </summary>
		public static HttpListener Start(int port)
		{
			var listener = new HttpListener();
			listener.Prefixes.Add($"http://127.0.0.1:{port}/");
			listener.Start();
			Task.Run(() => Serve(listener));
			return listener;
		}

		private static async Task Serve(HttpListener listener)
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				Answer(context);
			}
		}

		/// <summary>
		/// /check reports paid devices; /pay always answers unpaid and records nothing.
		/// </summary>
		private static void Answer(HttpListenerContext context)
		{
			var response = context.Response;
			var path = context.Request.Url.AbsolutePath;
			response.StatusCode = 404;
			try
			{
				if (path == "/check" || path == "/pay")
				{
					using var reader = new StreamReader(context.Request.InputStream);
					var deviceId = (string)JObject.Parse(reader.ReadToEnd())["DeviceId"];
					string key = null;
					var paid = path == "/check" && deviceId != null && _paid.TryGetValue(deviceId, out key);
					var json = JsonConvert.SerializeObject(new { Result = paid ? "PaymentAlreadyExisted" : "PaymentAbsent", ProductKey = key, DeviceId = deviceId });
					response.StatusCode = 200;
					response.ContentType = "application/json";
					response.OutputStream.Write(Encoding.UTF8.GetBytes(json));
				}
			}
			catch (Exception)
			{
				response.StatusCode = 400;
			}
			response.Close();
		}

		public static void Main(string[] args)
		{
			Start(int.Parse(args[0]));
			Console.WriteLine($"Listening on http://127.0.0.1:{args[0]}/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
