/*
 * A browser window for a promotional page that lets only LoadURL navigate it. Any other
 * navigation, such as a click on a link, is cancelled, and the user is asked whether to open
 * ag.csPromo through the shell instead. m_allowNextNavigate is true only while LoadURL's calls
 * run.
 */
using System.Windows.Forms;
using ZenleVo;
using ZenleVo.BO;
using System.Diagnostics;
using DevExpress.XtraEditors;
using ClinicOffice.ReportForms;

namespace ClinicOffice
{
    public class frmPromo : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private WebBrowser webBrowser1;

        bool m_allowNextNavigate = false;

        public frmPromo()
        {
            InitializeComponent();

            this.Text = ag.GetForm(FormIDs.Form_8000);
            language.localizeform(this);
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {

            if (!this.m_allowNextNavigate)
            {
                // Cancels first, so the page stays put whatever the user answers.
                e.Cancel = true;

                if (MsgBox.Confirm(Strings.str_promopopup) == System.Windows.Forms.DialogResult.Yes)
                {

                    // UseShellExecute opens the address with the system's default handler rather
                    // than as an executable.
                    ProcessStartInfo info = new ProcessStartInfo(ag.csPromo);
                    info.UseShellExecute = true;
                    Process.Start(info);
                }

            }
        }

        /// <summary>The form's question box: Yes / No.</summary>
        private static class MsgBox
        {
            public static DialogResult Confirm(string Text)
            {
                // Uses the product name as the caption and a Yes/No question icon.
                return XtraMessageBox.Show(Text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
        }

        public void LoadURL(string Url)
        {
            this.m_allowNextNavigate = true;
            webBrowser1.Update();
            webBrowser1.Navigate(Url);
            webBrowser1.Update();
            this.m_allowNextNavigate = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            // 
            // frmPromo
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.webBrowser1);
            this.Name = "frmPromo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
