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
	/// <summary>
	/// Dialog for switching the logged-on user.
	/// </summary>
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
		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread, so timer1_Tick can update controls
		/// directly.
		/// </summary>
		private System.Windows.Forms.Timer timer1;

		public System.Data.DataTable LogonResultTable
		{
			get
			{
				return null;
			}
		}

		public frmSwitchUser()
		{
		}

		private void btSwitchUser_Click(object sender, System.EventArgs e)
		{
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		#region Designer Auto-gen
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
