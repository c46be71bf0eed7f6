using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ObvaNex
{
    /// <summary>
    /// The user's Dropbox settings for this run: the token frmDropbox signs in with (kept once a sign-in
    /// worked, so the next opening gets past the sign-in), the account's and the user's e-mail, and the folder
    /// downloads are offered into.
    /// </summary>
    public static class UserOptions
    {
        public static string DropboxToken = "";
        public static string DropboxEmail = "";
        public static string InsightEmail = "";
        public static string BasePath = "";

        /// <summary>The online payment services chosen (frmOnlinePayments).</summary>
        public static FenleRel.PaymentMethods PaymentsMethod = FenleRel.PaymentMethods.Default;
        public static bool OnlineBookings;
        /// <summary>Online bookings can be taken once a payment service is chosen.</summary>
        public static bool OnlineBookingsAvailable { get { return PaymentsMethod != FenleRel.PaymentMethods.None; } }

        /// <summary>Sets BasePath to the user's documents folder when it is not set.</summary>
        public static void GetDefaultDocPaths()
        {
            if (BasePath == "")
                BasePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }
    }

    /// <summary>The main window's services that frmDropbox uses: the status text and the sign-in dialog's page.</summary>
    public class FrmMain
    {
        public static readonly FrmMain instance = new FrmMain();

        /// <summary>The browser the sign-in page shows in; none here (the page shows as text and a field).</summary>
        public object MailBeeWebBrowser1 { get { return null; } }

        public string StatusText { get; private set; } = "";

        public void ShowStatusText(string Text) { StatusText = Text; }

        /// <summary>Gives the dialog the address its page stands for.</summary>
        public void ShowWebDialog(ref tloginMessage Dialog, string Url) { Dialog.Url = Url; }
    }

    /// <summary>
    /// A sign-in dialog built from a small HTML page: its text, and the page form's edToken field as a text box
    /// (the value IgnoreMe stands for the token given, that is, the last sign-in). Continue closes it with OK;
    /// ResultValue[0] is then the field's value.
    /// </summary>
    public class tloginMessage : Form
    {
        readonly string m_token;
        readonly Label m_text = new Label { Dock = DockStyle.Fill };
        readonly TextBox m_field = new TextBox { Dock = DockStyle.Bottom };
        string m_html = "";

        public tloginMessage(object Browser, string Token, string Html = "")
        {
            m_token = Token ?? "";
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "Continue", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.AddRange(new Control[] { m_text, m_field, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            base.Text = "Dropbox";
            Text = Html;
        }

        public string Url { get; set; }

        /// <summary>The page: its text shows without tags; its edToken field's value fills the text box.</summary>
        public override string Text
        {
            get { return m_html; }
            set
            {
                m_html = value ?? "";
                if (m_text == null) return;
                m_text.Text = Regex.Replace(Regex.Replace(Regex.Replace(m_html, "<form.*</form>", "Paste your Dropbox security code below.", RegexOptions.Singleline), "<br>", "\n"), "<[^>]*>", "").Trim();
                Match tokenField = Regex.Match(m_html, "name = \"edToken\" value = \"([^\"]*)\"");
                m_field.Text = tokenField.Success ? tokenField.Groups[1].Value : "";
            }
        }

        /// <summary>The page's size in character columns and lines.</summary>
        public void SetSize(int Columns, int Lines)
        {
            ClientSize = new System.Drawing.Size(Math.Min(Columns * 2, 800), Math.Min(Lines * 10, 480));
        }

        /// <summary>The field's value when Continue was pressed, else null.</summary>
        public string[] ResultValue { get; private set; }

        public DialogResult ShowAsDialog(bool Modal)
        {
            DialogResult result = ShowDialog();
            ResultValue = result == DialogResult.OK ? new[] { m_field.Text == "IgnoreMe" ? m_token : m_field.Text } : null;
            return result;
        }
    }
}
