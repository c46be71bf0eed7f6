using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// The proxy that the mail connections go through (options EmailProxyHost and EmailProxyPort);
    /// an empty host means none.
    /// </summary>
    public class frmProxySettings : XtraForm
    {
        private readonly TextEdit edHost = new TextEdit { Left = 100, Top = 12, Width = 200 };
        /// <summary>
        /// The port range is 0 to 65535.
        /// </summary>
        private readonly SpinEdit edPort = new SpinEdit { Left = 100, Top = 40, Width = 80, Maximum = 65535 };

        public frmProxySettings()
        {
            Text = "Proxy Settings";
            ClientSize = new System.Drawing.Size(320, 110);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new SimpleButton { Text = "OK", Left = 140, Top = 75, DialogResult = DialogResult.OK };
            var cancel = new SimpleButton { Text = "Cancel", Left = 225, Top = 75, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                // Written before the dialog closes as OK. The host is stored cleaned, and an empty
                // host means no proxy.
                AppGlobal.SetField("EmailProxyHost", AppGlobal.CleanString(edHost.Text));
                AppGlobal.SetIntField("EmailProxyPort", Convert.ToInt32(edPort.EditValue));
            };
            Controls.AddRange(new Control[] { new Label { Text = "Proxy server:", Left = 10, Top = 15, AutoSize = true }, edHost,
                new Label { Text = "Port:", Left = 10, Top = 43, AutoSize = true }, edPort, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            edHost.Text = AppGlobal.GetField("EmailProxyHost");
            edPort.EditValue = AppGlobal.GetIntField("EmailProxyPort");
        }
    }
}
