/*
 * Wraps the VoodooSMS HTTP API to check credit, send a message, list inbound messages and read
 * delivery status. Each public call builds a GET request with the uid, pass and format=json
 * parameters. It sends the request through a new RestClient, using Proxy when one is set, and
 * turns any status other than OK into an exception. ParseResponse decodes the body and, like every
 * catch block, writes m_lastResult and m_lastResultCode, so those two fields describe only the
 * latest call on this instance.
 */
using System;
using System.Linq;
using System.Net;
using RestSharp;
using Newtonsoft.Json;
using ZenleVo;

namespace PelroVo
{
	public class cVoodooSMS : ISMSService
	{
		/// <summary>
		/// Static and writable, so changing it redirects every instance, because each call builds
		/// its client from this value.
		/// </summary>
		public static string VOODOO_URL = "https://www.voodooSMS.com";

		//Interface Properties
		public string Username { get; set; }

		public string Password { get; set; }

		public string CountryCode { get; set; }

		public string Originator { get; set; }

		public IWebProxy Proxy { get; set; }
		public cSMSConfig Config { get; } = new cSMSConfig();

		public string LastResult
		{
			get
			{
				return m_lastResult;
			}
		}

		public int LastResultCode
		{
			get
			{
				return m_lastResultCode;
			}
		}

		/// <summary>
		/// Holds the indented JSON of the last parsed reply, or an error text after a failure.
		/// </summary>
		private string m_lastResult = "";
		/// <summary>
		/// -1 means no call yet, a failure, or a reply without a usable result code.
		/// </summary>
		private int m_lastResultCode = -1;


		public cVoodooSMS()
		{
			// ORs TLS 1.2 into the process-wide setting, so other enabled protocols stay on and
			// every connection in the process is affected.
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

			Username = "";
			Password = "";
			// SendSMS uses this to turn local numbers into +-prefixed international form.
			CountryCode = "GB";
			Originator = "NOREPLY";
		}

		/// <summary>
		/// A null reply or empty body returns null and leaves the last-result fields unchanged. A
		/// parse failure records the exception and raw body, then rethrows.
		/// </summary>
		private dynamic ParseResponse(IRestResponse aResponse)
		{
			if (aResponse == null || String.IsNullOrEmpty(aResponse.Content)) {
				return null;
			}

			dynamic respJson = null;

			try
			{
				respJson = Newtonsoft.Json.JsonConvert.DeserializeObject(aResponse.Content);
				m_lastResult = JsonConvert.SerializeObject(respJson, Formatting.Indented);

				// A missing or null result field falls back to the text "-1".
				string resultCode = (respJson != null && respJson.result != null) ? cDBFuncs.ToString(respJson.result) : "-1";
				resultCode = cString.StrStripNonNumeric(resultCode, false); //If Bad JSON is returned a FORMAT result code will be returned in the string, which is why this different to every other integration
				m_lastResultCode = cDBFuncs.ToInt(resultCode);
				
			} catch(Exception e)
			{
				// Keeps the raw body so malformed JSON can still be inspected through LastResult.
				m_lastResult = String.Format("{0}: {1}{2}{3}", e.GetType().Name, e.Message, Environment.NewLine, aResponse.Content);
				m_lastResultCode = -1;
				throw;
			}

			return respJson;
		}

		public bool TestService()
		{
			// Returns false only when the reply has no credit field or an empty body; HTTP and
			// parse errors propagate as exceptions.
			return GetCredits() >= 0;
		}

		public double GetCredits()
		{
			RestRequest request = new RestRequest("/vapi/server/getCredit", Method.GET);
			request.AddParameter("uid", Username);
			request.AddParameter("pass", Password);
			request.AddParameter("format", "json");

			var client = new RestClient(VOODOO_URL);

			try
			{
				if (Proxy != null)
				{
					client.Proxy = Proxy;
				}

				var aResp = client.Execute(request);

				if (aResp.StatusCode != HttpStatusCode.OK)
				{
					// The message reads as status, then ": description", then " [error]", with
					// each optional part left out when empty.
					throw new Exception(String.Format("{0}{1}{2}", aResp.StatusCode.ToString(), String.IsNullOrEmpty(aResp.StatusDescription) ? "" : ": " + aResp.StatusDescription, String.IsNullOrEmpty(aResp.ErrorMessage) ? "" : " [" + aResp.ErrorMessage + "]"));
				}

				dynamic respJson = this.ParseResponse(aResp);

				if (respJson == null || respJson.credit == null)
				{
					// This sentinel is what makes TestService return false.
					return -1;
				}

				return cDBFuncs.ToDouble(respJson.credit);
				

			} catch (Exception e)
			{
				// Replaces any fuller text ParseResponse stored, leaving only the exception type
				// and message.
				m_lastResult = e.GetType().Name + ": " + e.Message;
				m_lastResultCode = -1;
				throw;
			}


		}

		public string SendSMS(string ToNumber, string Msg, string OptionalRef = "")
		{
			//Sends SMS and returns the resulting VoodooSMS message_id. Use LastResultCode to see the return code

			//Check the number
			ToNumber = cTelUtils.FormatWithPLUSPrefix(ToNumber, CountryCode);

			// An invalid number returns "ERROR" without making a network call or throwing.
			if (!cTelUtils.IsValidTelNum(ToNumber))
			{
				m_lastResult = "Invalid SMS destination: " + ToNumber;
				m_lastResultCode = -1;
				return "ERROR";
			}

			RestRequest request = new RestRequest("/vapi/server/sendSMS", Method.GET);
			request.AddParameter("uid", Username);
			request.AddParameter("pass", Password);
			request.AddParameter("format", "json");
			request.AddParameter("orig", Originator);
			request.AddParameter("dest", ToNumber);
			request.AddParameter("msg", Msg);

			// The external reference is sent only when non-empty.
			if (!String.IsNullOrEmpty(OptionalRef))
			{
				request.AddParameter("eref", OptionalRef);
			}

			var client = new RestClient(VOODOO_URL);

			try
			{
				if (Proxy != null)
				{
					client.Proxy = Proxy;
				}

				var aResp = client.Execute(request);

				if (aResp.StatusCode != HttpStatusCode.OK)
				{
					throw new Exception(String.Format("{0}{1}{2}", aResp.StatusCode.ToString(), String.IsNullOrEmpty(aResp.StatusDescription) ? "" : ": " + aResp.StatusDescription, String.IsNullOrEmpty(aResp.ErrorMessage) ? "" : " [" + aResp.ErrorMessage + "]"));
				}

				dynamic respJson = this.ParseResponse(aResp);

				if (respJson == null || respJson.reference_id == null)
				{
					// An empty body or a missing reference_id also yields "ERROR"; LastResultCode
					// then holds whatever result code ParseResponse read.
					return "ERROR";
				}

				// Takes only the first element of the reference_id array.
				return cDBFuncs.ToString(respJson.reference_id[0]);
				

			} catch (Exception e)
			{
				m_lastResult = e.GetType().Name + ": " + e.Message;
				m_lastResultCode = -1;
				throw;
			}
		}

		public System.Data.DataTable GetInboxSMS(DateTime? FromDT = null, DateTime? ToDT = null, string VMN = "", string KeywordSearch = "", string Eref = "")
		{
			RestRequest request = new RestRequest("/vapi/server/getSMS", Method.GET);
			request.AddParameter("uid", Username);
			request.AddParameter("pass", Password);
			request.AddParameter("format", "json");
					

			// Date bounds are sent only when supplied, formatted by cDateTime.ToUniDateString.
			if (FromDT != null)
			{
				request.AddParameter("from", cDateTime.ToUniDateString(FromDT.Value));
			}

			if (ToDT != null)
			{
				request.AddParameter("to", cDateTime.ToUniDateString(ToDT.Value));
			}

			if (!String.IsNullOrEmpty(VMN))
			{
				request.AddParameter("vmn", VMN);
			}

			if (!String.IsNullOrEmpty(KeywordSearch))
			{
				request.AddParameter("keyword", KeywordSearch);
			}

			if (!String.IsNullOrEmpty(Eref))
			{
				request.AddParameter("eref", Eref);
			}		

			var client = new RestClient(VOODOO_URL);

			try
			{
				if (Proxy != null)
				{
					client.Proxy = Proxy;
				}

				var aResp = client.Execute(request);

				if (aResp.StatusCode != HttpStatusCode.OK)
				{
					throw new Exception(String.Format("{0}{1}{2}", aResp.StatusCode.ToString(), String.IsNullOrEmpty(aResp.StatusDescription) ? "" : ": " + aResp.StatusDescription, String.IsNullOrEmpty(aResp.ErrorMessage) ? "" : " [" + aResp.ErrorMessage + "]"));
				}

				dynamic respJson = this.ParseResponse(aResp);

				System.Data.DataTable retTable = new System.Data.DataTable();
				retTable.Columns.Add(new System.Data.DataColumn("message"));
				retTable.Columns.Add(new System.Data.DataColumn("timestamp", typeof(DateTime)));
				retTable.Columns.Add(new System.Data.DataColumn("originator"));
				retTable.Columns.Add(new System.Data.DataColumn("eref"));
				
				// A null reply or one without messages makes this loop throw, so the catch below
				// records it and rethrows.
				foreach (dynamic msg in respJson.messages)
				{
					var newRow = retTable.NewRow();
					newRow["message"] = cDBFuncs.ToString(msg.Message);

					// An unparseable timestamp leaves that cell as DBNull instead of failing the
					// whole listing.
					try
					{
						newRow["timestamp"] = cDateTime.FromUniString(cDBFuncs.ToString(msg.TimeStamp));
					}
					catch (Exception)
					{

					}

					newRow["originator"] = cDBFuncs.ToString(msg.Originator);
					newRow["eref"] = cDBFuncs.ToString(msg.eref);

					retTable.Rows.Add(newRow);
				}

				return retTable;

			}
			catch (Exception e)
			{
				m_lastResult = e.GetType().Name + ": " + e.Message;
				m_lastResultCode = -1;
				throw;
			}
			
		}

		public string GetDeliveryStatus(string msg_id)
		{
			RestRequest request = new RestRequest("/vapi/server/getDlrStatus", Method.GET);
			request.AddParameter("uid", Username);
			request.AddParameter("pass", Password);
			request.AddParameter("format", "json");
			request.AddParameter("reference_id", msg_id);

			var client = new RestClient(VOODOO_URL);

			try
			{
				if (Proxy != null)
				{
					client.Proxy = Proxy;
				}

				var aResp = client.Execute(request);

				if (aResp.StatusCode != HttpStatusCode.OK)
				{
					throw new Exception(String.Format("{0}{1}{2}", aResp.StatusCode.ToString(), String.IsNullOrEmpty(aResp.StatusDescription) ? "" : ": " + aResp.StatusDescription, String.IsNullOrEmpty(aResp.ErrorMessage) ? "" : " [" + aResp.ErrorMessage + "]"));
				}

				dynamic respJson = this.ParseResponse(aResp);
				// A null reply makes this dynamic access throw, and the catch below handles it.
				string status = cDBFuncs.ToString(respJson.delivery_status);
				DateTime? deliveredDT = cDBFuncs.ToNullableDateTime(respJson.delivery_datetime);
				// Appends the delivery time in brackets only when delivery_datetime converts to a
				// date; otherwise returns the bare status text.
				return status + (deliveredDT.HasValue ? " [" + deliveredDT.Value.ToString() + "]" : "");
				
			}
			catch (Exception e)
			{
				m_lastResult = e.GetType().Name + ": " + e.Message;
				m_lastResultCode = -1;
				throw;
			}
		
		}
	}
}
