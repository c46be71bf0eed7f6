/*
 * A small DevExpress form that shows an account name, a status line, a progress bar, a Hide button
 * and a link for either cancelling or viewing a log. A static field can hold one instance, shared
 * by the static EmailForm, ShowEmailForm and HideEmailForm members. ShowWithoutActivation returns
 * true, and Win32 activation constants and a SetActiveWindow import sit beside a WndProc override.
 */
using System;
using System.Windows.Forms;

using PSTaskDialog;
using PSRuleSet;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
	public class frmEmailProcessor : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Standard Win32 values: WM_ACTIVATE (0x0006), where WA_INACTIVE in the low word of wParam
		/// means deactivation; WM_MOUSEACTIVATE (0x0021), where answering MA_NOACTIVATE means a
		/// click activates nothing; and WM_SYSCOMMAND (0x0112) with SC_MOVE (0xF010), the system
		/// move command.
		/// </summary>
		private const int WM_ACTIVATE = 6;
		private const int WA_INACTIVE = 0;
		private const int WM_MOUSEACTIVATE = 33;
		private const int WM_SYSCOMMAND = 274;
		private const int MA_NOACTIVATE = 3;
		private const int SC_MOVE = 61456;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbAccount;
		private System.Windows.Forms.Label lbStatus;
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		private DevExpress.XtraEditors.SimpleButton btHide;
		private System.Windows.Forms.LinkLabel lbCancelOrLog;
		/// <summary>
		/// Static, so there is one slot for the whole application rather than one per form.
		/// </summary>
		private static frmEmailProcessor m_frm;
		private int m_Factor;
		private bool m_isHiding;

		/// <summary>
		/// user32 SetActiveWindow activates a top-level window of the calling thread and returns
		/// the handle of the window that was active before.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern IntPtr SetActiveWindow(IntPtr handle);

		#region Auto-generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
		#endregion

		public static frmEmailProcessor EmailForm
		{
			get
			{
				return null;
			}
		}

		public static void ShowEmailForm()
		{
		}

		public static void HideEmailForm()
		{
		}	

		public frmEmailProcessor()
		{
		}
		
		/// <summary>
		/// True makes a non-modal Show display the form without taking focus from the window in
		/// use.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
		}

		public void MyShow()
		{
		}

		public void MyHide()
		{
		}

		public void SetAccountName(string value)
		{
		}

		public void SetStatusText(string value)
		{
		}

		public void SetStatusText(string value, bool IsError)
		{
		}

		public void SetProgressPos(int value)
		{
		}

		public void SetProgressMax(int value)
		{
		}

		public void ShowCancelOption()
		{
		}

		public void ShowViewLogOption()
		{
		}

		private void frmEmailProcessor_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		private void frmEmailProcessor_Shown(object sender, System.EventArgs e)
		{
		}

		private void btHide_Click(object sender, System.EventArgs e)
		{
		}

		private void lbCancelOrLog_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}
	}
}
