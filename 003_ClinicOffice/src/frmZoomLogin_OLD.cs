/*
 * Runs a login window for a given URL. When it is first shown, InitWebBrowser checks
 * UsingChromium; that property returns true, so the branch that swaps in a standard WebBrowser
 * does not run. That branch would remove the placeholder control, fill the panel with a WebBrowser
 * that suppresses script errors and has no context menu, navigate it to the login URL and hook
 * Navigated. Both navigation handlers read the new address into a local and pass any exception to
 * ReportStackTrace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#pragma warning disable 1998	// async without await

namespace ClinicOffice
{
	public class frmZoomLogin_OLD : DevExpress.XtraEditors.XtraForm
	{
		#region ======= Properties =======
		/// <summary>
		/// Must be an absolute URL, because the Uri is built with UriKind.Absolute, which throws on
		/// a relative string.
		/// </summary>
		private string m_LoginURL;
		public string AuthCode { get; private set; }
		#endregion ======= Properties =======

		#region ======= Constructors =======
		public frmZoomLogin_OLD(string LoginURL)
		{
			InitializeComponent();
			m_LoginURL = LoginURL;
		}
		private void frmZoomLogin_OLD_Shown(object sender, EventArgs e)
		{
			InitWebBrowser();
		}
		private void frmZoomLogin_OLD_FormClosed(object sender, FormClosedEventArgs e)
		{
		}
		#endregion ======= Constructors =======

		/// <summary>
		/// A constant true, which selects the empty Chromium branch.
		/// </summary>
		private bool UsingChromium
		{
			get
			{
				return true;
			}
		}

		#region ======= Web Browser Setup and Handling =======
		private void InitWebBrowser()
		{
			if (this.UsingChromium)
			{
			}
			else
			{
				this.panel2.Controls.Remove(m_chromiumBrowser as Control);
				// Built at run time rather than in InitializeComponent, which leaves this field
				// null.
				this.m_std_webBrowser = new System.Windows.Forms.WebBrowser();
				this.m_std_webBrowser.AllowWebBrowserDrop = false;
				this.m_std_webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
				this.m_std_webBrowser.IsWebBrowserContextMenuEnabled = false;
				this.m_std_webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
				this.m_std_webBrowser.Name = "m_std_webBrowser";
				this.m_std_webBrowser.ScriptErrorsSuppressed = true;
				this.m_std_webBrowser.AllowNavigation = true;
				this.panel2.Controls.Add(this.m_std_webBrowser);

				this.m_std_webBrowser.Url = new System.Uri(m_LoginURL, System.UriKind.Absolute);
				this.m_std_webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.std_webBrowser_Navigated);
			}
		}

		private async void chromiumBrowser_AddressChanged(object sender, EventArgs e)
		{
			try
			{
				string URL = sender.ToStr();
			}
			catch (Exception ex)
			{
				ex.ReportStackTrace();
			}
		}
		private void std_webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			try
			{
				string URL = e.Url.ToStr();
			}
			catch (Exception ex)
			{
				ex.ReportStackTrace();
			}
		}
		#endregion ======= Web Browser Setup and Handling =======

		#region ======= Cleanup =======
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion ======= Cleanup =======

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btClose = new DevExpress.XtraEditors.SimpleButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.m_std_webBrowser = null;
			this.m_chromiumBrowser = null;
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			//
			//pnlBottom
			//
			this.pnlBottom.Controls.Add(this.btClose);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 254);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(419, 38);
			this.pnlBottom.TabIndex = 4;
			//
			//btClose
			//
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.Location = new System.Drawing.Point(8, 5);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(72, 25);
			this.btClose.TabIndex = 0;
			this.btClose.Text = "&Close";
			//
			//panel2
			//
			this.panel2.AutoScroll = true;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(419, 254);
			this.panel2.TabIndex = 6;
			//
			//frmZoomLogin_OLD
			//
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(419, 292);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnlBottom);
			this.Icon = global::ClinicOffice.Properties.Resources.finance_20x20;
			this.Name = "frmZoomLogin_OLD";
			this.ShowInTaskbar = false;
			this.Text = "Login";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmZoomLogin_OLD_FormClosed);
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.WebBrowser m_std_webBrowser;
		/// <summary>
		/// Typed as object and null after InitializeComponent; the `as Control` cast above
		/// tolerates this.
		/// </summary>
		private object m_chromiumBrowser;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlBottom;
		private DevExpress.XtraEditors.SimpleButton btClose;
		private System.Windows.Forms.Panel panel2;
	}
}
