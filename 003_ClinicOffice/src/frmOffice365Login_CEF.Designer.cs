namespace ClinicOffice
{
    // The designer part of frmOffice365Login_CEF (Office365Desktop.cs), which declares these
    // fields and the Shown/FormClosed handlers but had no InitializeComponent: the browser fills
    // the window above a bottom bar whose Close button cancels the sign-in.
    public partial class frmOffice365Login_CEF
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // pnlBottom
            this.pnlBottom.Controls.Add(this.btClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Height = 40;
            // btClose
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(697, 8);
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.Text = "Close";
            // panel2
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            // frmOffice365Login_CEF
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlBottom);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Office 365 sign-in";
            this.Shown += new System.EventHandler(this.frmOffice365Login_CEF_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOffice365Login_CEF_FormClosed);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
