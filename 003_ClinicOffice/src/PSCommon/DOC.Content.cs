using System;
using System.Data;
using System.Net;
using System.Windows.Forms;

namespace PSCommon
{
    public partial class DOC
    {
        public static readonly cPref pref = new cPref();
        public static readonly cInform inform = new cInform();

        /// <summary>The key this installation is known by at the content web service (setting ContentServiceKey).</summary>
        public static string waii { get { return ClinicOffice.Properties.Settings.Default.ContentServiceKey; } }

        /// <summary>The program's data folder.</summary>
        public static string DataPath { get { return ClinicOffice.cGlobals.STR_PATH_DATA; } }

        /// <summary>The logged-on user's preferences (staff settings).</summary>
        public class cPref
        {
            public readonly cPrefSet Default = new cPrefSet();
        }

        public class cPrefSet
        {
            /// <summary>The whole number the user's preference holds, or Default where it holds none.</summary>
            public int Int(string Name, int Default)
            {
                int value;
                return COLib.Staff.Current != null && int.TryParse(COLib.Staff.Current.GetUserSetting(Name), out value) ? value : Default;
            }
        }

        /// <summary>A small please-wait notice that stays up, without holding the caller, until HideMessage.</summary>
        public class cInform
        {
            private Form m_notice;

            public void ShowMessageAsync(string Title, string Text)
            {
                HideMessage();
                m_notice = new Form { Text = Title, FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterScreen,
                    ClientSize = new System.Drawing.Size(260, 60), TopMost = true, ShowInTaskbar = false, ControlBox = false };
                m_notice.Controls.Add(new Label { Text = Text, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
                m_notice.Show();
                m_notice.Refresh();
            }

            public void HideMessage()
            {
                m_notice?.Close();
                m_notice = null;
            }
        }

        /// <summary>The remote web services the program reads.</summary>
        public static class WebServices
        {
            public static readonly WSContent WSContent = new WSContent();
        }

        /// <summary>The bullets that clinical texts are written with.</summary>
        public static class Format
        {
            public enum BulletType { Bulleted, AlternateBulleted }

            public static string BulletText(BulletType Type, bool Html)
            {
                string text = Type == BulletType.AlternateBulleted ? "- " : "\u2022 ";
                return Html ? WebUtility.HtmlEncode(text) : text;
            }
        }
    }

    /// <summary>
    /// The content web service's client: each call is an HTTP GET of the method's name under the address of the setting
    /// ContentServiceUrl, with the installation's key and a filter, and gives the table the service answers (XML with its
    /// schema). The service is outside the program; tests serve a stand-in on 127.0.0.1.
    /// </summary>
    public class WSContent
    {
        /// <summary>The clinical abbreviations: Name, Expanded.</summary>
        public DataTable wsGetClinAbbreviationList(string waii, string Filter) { return Get("wsGetClinAbbreviationList", waii, Filter); }

        /// <summary>The contraindications: Name, Expanded.</summary>
        public DataTable wsGetContraindications(string waii, string Filter) { return Get("wsGetContraindications", waii, Filter); }

        private static DataTable Get(string Method, string waii, string Filter)
        {
            string url = ClinicOffice.Properties.Settings.Default.ContentServiceUrl;
            if (string.IsNullOrEmpty(url))
                throw new InvalidOperationException("The content web service's address (setting ContentServiceUrl) is not set.");
            var request = WebRequest.Create(url.TrimEnd('/') + "/" + Method + "?waii=" + Uri.EscapeDataString(waii ?? "") + "&filter=" + Uri.EscapeDataString(Filter ?? ""));
            using (WebResponse response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                var table = new DataTable();
                table.ReadXml(stream);
                return table;
            }
        }
    }
}
