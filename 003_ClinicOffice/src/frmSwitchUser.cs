/*
 * A modal dialog that re-checks a staff log-on and hands the matched staff row back to its caller.
 * The Switch User button runs one query against the staff table, and the caller reads
 * LogonResultTable after the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using System.Data;
using PSBias;
using PSTaskDialog;
using PSRuleSet;
using System.Web.Services.Protocols;
using System.Security.Authentication;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
	public class frmSwitchUser : DevExpress.XtraEditors.XtraForm
	{
		private System.Data.DataTable m_tbl;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btSwitchUser;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.TextEdit edUsername;
		private DevExpress.XtraEditors.TextEdit edPassword;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private DraraTix.CaptionBar captionBar1;
		private DevExpress.XtraEditors.LabelControl lbLogonResult;
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// The staff row of the user switched to; empty until a good user name and password are given.
		/// </summary>
		public System.Data.DataTable LogonResultTable
		{
			get
			{
				return m_tbl;
			}
		}

		public frmSwitchUser()
		{
			InitializeComponent();
			// Before any try, LogonResultTable returns this non-null table with no columns. Each
			// click replaces it, so after a failed try it holds that try's result.
			m_tbl = new DataTable();
		}

		/// <summary>
		/// Checks the user name and password against the staff table, as the log-on frame does. A good pair
		/// closes the dialog with OK; a bad one is shown in lbLogonResult, which timer1 clears.
		/// </summary>
		private void btSwitchUser_Click(object sender, System.EventArgs e)
		{
			// Case is ignored on both sides and the name is trimmed, but the password is hashed
			// exactly as typed. So "anna " finds user ANNA, while a password with a trailing space
			// gives a different hex SHA-256 of its UTF-8 bytes.
			m_tbl = CO_DB.SQL.Table("SELECT * FROM staff WHERE upper(username) = upper({0}) AND last_password = encode(sha256(convert_to({1}, 'UTF8')), 'hex')",
				CO_DB.CommandFlags.Parameters, edUsername.Text.Trim(), edPassword.Text);
			// Exactly one row counts as a match; zero rows, or several rows sharing a name and
			// hash, fall through to the message.
			if (m_tbl.Rows.Count == 1)
			{
				DialogResult = DialogResult.OK;
				Close();
				return;
			}
			// The empty-name text is chosen after the query, so a blank name still sends the query
			// first.
			lbLogonResult.Text = edUsername.Text.Trim().Length == 0 ? "Please enter your user name." : "The user name or password is not correct.";
			lbLogonResult.Visible = true;
			edPassword.Text = string.Empty;
			edPassword.Focus();
			// Stop then Start restarts the 4000 ms countdown, so each failure keeps its message
			// visible for the full interval.
			timer1.Stop();
			timer1.Start();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Stopping on the first tick makes the timer fire only once.
			timer1.Stop();
			lbLogonResult.Visible = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Designer Auto-gen
		/// <summary>
		/// AcceptButton makes Enter press Switch User, and CancelButton makes Escape close the
		/// dialog with Cancel. timer1 is added to components, so Dispose frees it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.captionBar1 = new DraraTix.CaptionBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.edUsername = new DevExpress.XtraEditors.TextEdit();
			this.edPassword = new DevExpress.XtraEditors.TextEdit();
			this.lbLogonResult = new DevExpress.XtraEditors.LabelControl();
			this.btSwitchUser = new DevExpress.XtraEditors.SimpleButton();
			this.btCancel = new DevExpress.XtraEditors.SimpleButton();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// captionBar1
			this.captionBar1.Caption = "Switch User";
			this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionBar1.Name = "captionBar1";
			this.captionBar1.Size = new System.Drawing.Size(330, 30);
			// label2
			this.label2.Location = new System.Drawing.Point(12, 16);
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.Text = "User name:";
			// edUsername
			this.edUsername.Location = new System.Drawing.Point(108, 13);
			this.edUsername.Name = "edUsername";
			this.edUsername.Size = new System.Drawing.Size(200, 20);
			this.edUsername.TabIndex = 0;
			// label3
			this.label3.Location = new System.Drawing.Point(12, 46);
			this.label3.Size = new System.Drawing.Size(90, 20);
			this.label3.Text = "Password:";
			// edPassword
			this.edPassword.Location = new System.Drawing.Point(108, 43);
			this.edPassword.Name = "edPassword";
			this.edPassword.Properties.PasswordChar = '*';
			this.edPassword.Size = new System.Drawing.Size(200, 20);
			this.edPassword.TabIndex = 1;
			// lbLogonResult
			this.lbLogonResult.Appearance.ForeColor = System.Drawing.Color.Red;
			this.lbLogonResult.Location = new System.Drawing.Point(12, 74);
			this.lbLogonResult.Name = "lbLogonResult";
			this.lbLogonResult.Size = new System.Drawing.Size(296, 16);
			this.lbLogonResult.Visible = false;
			// panel1
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.edUsername);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.edPassword);
			this.panel1.Controls.Add(this.lbLogonResult);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Name = "panel1";
			// btSwitchUser
			this.btSwitchUser.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btSwitchUser.Location = new System.Drawing.Point(152, 136);
			this.btSwitchUser.Name = "btSwitchUser";
			this.btSwitchUser.Size = new System.Drawing.Size(80, 24);
			this.btSwitchUser.TabIndex = 2;
			this.btSwitchUser.Text = "Switch User";
			this.btSwitchUser.Click += new System.EventHandler(this.btSwitchUser_Click);
			// btCancel
			this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(238, 136);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(80, 24);
			this.btCancel.TabIndex = 3;
			this.btCancel.Text = "Cancel";
			// timer1
			this.timer1.Interval = 4000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// frmSwitchUser
			this.AcceptButton = this.btSwitchUser;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(330, 170);
			this.Controls.Add(this.btSwitchUser);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.captionBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSwitchUser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Switch User";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
