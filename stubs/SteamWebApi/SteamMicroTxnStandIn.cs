// Stand-in for the Steam Web API's ISteamMicroTxn (GetUserInfo, InitTxn, FinalizeTxn): a billing stand-in, an HTTP
// listener on 127.0.0.1. GetUserInfo answers from its settings; InitTxn opens an order; FinalizeTxn answers unpaid
// unless a test's own call has authorised that order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace SteamWebApi
{
	public class SteamMicroTxnStandIn : IDisposable
	{
		public string Country = "US";
		public string Currency = "USD";
		/// <summary>Orders opened by InitTxn: orderid -> the form the game posted.</summary>
		public Dictionary<string, Dictionary<string, string>> Orders = new Dictionary<string, Dictionary<string, string>>();
		public int FinalizeCalls;
		readonly HashSet<string> authorised = new HashSet<string>();
		readonly HttpListener listener = new HttpListener();
		readonly object gate = new object();
		public string BaseUrl { get; private set; }

		public SteamMicroTxnStandIn()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseUrl = "http://127.0.0.1:" + port + "/ISteamMicroTxn";
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		/// <summary>A test's own call: the user approved this order in the Steam overlay.</summary>
		public void Authorise(string orderid) { lock (gate) authorised.Add(orderid); }

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); } catch { return; }
				try { Answer(ctx); } catch { ctx.Response.StatusCode = 500; ctx.Response.Close(); }
			}
		}

		void Answer(HttpListenerContext ctx)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			var query = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
			foreach (string k in query.AllKeys) if (k != null) form[k] = query[k];
			if (ctx.Request.HasEntityBody)
			{
				var body = HttpUtility.ParseQueryString(new StreamReader(ctx.Request.InputStream).ReadToEnd());
				foreach (string k in body.AllKeys) if (k != null) form[k] = body[k];
			}
			string path = ctx.Request.Url.AbsolutePath;
			JObject response;
			lock (gate)
			{
				// Answers the fixed Country and Currency with status Active for any request and
				// checks no key or steamid, where the Steam Web API looks up the user and requires
				// a publisher key.
				if (path.EndsWith("/GetUserInfo/V0001/"))
					response = Ok(new JObject { { "state", "" }, { "country", Country }, { "currency", Currency }, { "status", "Active" } });
				else if (path.EndsWith("/InitTxn/V0002/"))
				{
					// No key, appid or item check is made before the order is stored, unlike
					// Steam.
					string order = form.ContainsKey("orderid") ? form["orderid"] : "";
					Orders[order] = form;
					response = Ok(new JObject { { "orderid", order }, { "transid", "T" + order } });
				}
				else if (path.EndsWith("/FinalizeTxn/V0001/"))
				{
					FinalizeCalls++;
					string order = form.ContainsKey("orderid") ? form["orderid"] : "";
					response = Orders.ContainsKey(order) && authorised.Contains(order)
						? Ok(new JObject { { "orderid", order }, { "transid", "T" + order } })
						: new JObject { { "response", new JObject { { "result", "Failure" }, { "error", new JObject { { "errorcode", 100 }, { "errordesc", "The user has not approved the transaction" } } } } } };
				}
				else { ctx.Response.StatusCode = 404; ctx.Response.Close(); return; }
			}
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(response.ToString());
			ctx.Response.ContentType = "application/json";
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		static JObject Ok(JObject ps) { return new JObject { { "response", new JObject { { "result", "OK" }, { "params", ps } } } }; }

		public void Dispose() { try { listener.Stop(); listener.Close(); } catch { } }
	}
}
