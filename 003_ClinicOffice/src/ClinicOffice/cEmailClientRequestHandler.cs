using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZenleVo;

namespace ClinicOffice
{
	/// <summary>
	/// Hands a second launch's command line (for example a mailto request) to the copy that is
	/// already running, through a file in cGlobals.STR_PATH_MAILTO, as the older Program did; the
	/// running copy takes each request once someone is logged on.
	/// </summary>
	public static class cEmailClientRequestHandler
	{
		public static void SendArgsToOtherInstance(int ProcessID)
		{
			cGlobals.Initialize();
			string fileName = cMisc.GetUnusedFileName(cGlobals.STR_PATH_MAILTO + @"emailurl.txt");
			File.WriteAllText(fileName, string.Join(" ", Environment.GetCommandLineArgs()));
		}

		/// <summary>
		/// The running copy's half, started by its main window: every second while someone is logged
		/// on, each request is read, its file removed, and the e-mail form opened for its mailto link.
		/// </summary>
		public static void TakeRequests(Form Main)
		{
			cGlobals.Initialize();
			Timer timer = new Timer { Interval = 1000 };
			timer.Tick += (s, e) =>
			{
				if (!COLib.CO.LoggedOn)
					return;
				foreach (string fileName in Directory.GetFiles(cGlobals.STR_PATH_MAILTO, "emailurl*.txt"))
				{
					string request = File.ReadAllText(fileName);
					File.Delete(fileName);
					OpenEmailForm(request);
				}
			};
			Main.Disposed += (s, e) => timer.Dispose();
			timer.Start();
		}

		/// <summary>
		/// The e-mail form addressed as the request's mailto link (its argument that starts with
		/// "mailto:") says: its addresses, subject and body. A request with no link opens nothing.
		/// </summary>
		private static void OpenEmailForm(string Request)
		{
			string link = Request.Split(' ').FirstOrDefault(a => a.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase));
			if (link == null)
				return;
			string[] parts = link.Substring("mailto:".Length).Split(new[] { '?' }, 2);
			string subject = "", body = "";
			foreach (string field in parts.Length > 1 ? parts[1].Split('&') : new string[0])
			{
				string[] pair = field.Split(new[] { '=' }, 2);
				string value = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : "";
				if (pair[0].Equals("subject", StringComparison.OrdinalIgnoreCase))
					subject = value;
				else if (pair[0].Equals("body", StringComparison.OrdinalIgnoreCase))
					body = value;
			}
			frmSendSimpleEmail.ExecuteForAddresses(Uri.UnescapeDataString(parts[0]).Split(','), subject, body);
		}
	}
}
