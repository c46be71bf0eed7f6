using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace COLib.PhotoUpload
{
    /// <summary>
    /// Shows a page of the vendor's web server (the SMS history, "smshistory.php") in a browser window.
    /// The server's base address is BaseUrl.
    /// </summary>
    public class frmOpenPhotoServerPage : XtraForm
    {
        public static string BaseUrl { get; set; } = "";

        public frmOpenPhotoServerPage(string Page)
        {
            this.Text = Page;
            this.ClientSize = new Size(800, 600);
            this.StartPosition = FormStartPosition.CenterParent;
            var browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            this.Controls.Add(browser);
            if (BaseUrl != "")
                this.Load += (s, e) => browser.Navigate(new Uri(new Uri(BaseUrl.TrimEnd('/') + "/"), Page));
        }
    }
}
