/*
 * Runs an embedded browser for a sign-in page and captures the code parameter from the redirect.
 * Initialization is asynchronous: the constructor starts it, and once the browser core is ready,
 * the completion handler starts tracking navigations and loads the login URL. A redirect to the
 * local address ends the dialog with AuthCode set, and a profile page ends it without setting
 * AuthCode. The dialog result is always Cancel, so callers read AuthCode instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

using DraraTix;

using PSImages;

using ZenleVo;

using PSZoom;

namespace ClinicOffice
{
	public class frmZoomLogin : DevExpress.XtraEditors.XtraForm
	{

		private IContainer components;
		private Panel pnlBottom;
		private SimpleButton btClose;
		private Panel panel2;
		private WebView2 webView2;

		public frmZoomLogin(string LoginURL)
		{
			m_LoginURL = m_LoginURL = LoginURL;

			this.InitializeComponent();

			this.InitWebView2Async();
		}

		public string AuthCode { get; private set; }

		private string m_LoginURL;

		//Initializes WebView2
		private async void InitWebView2Async()
		{
			try
			{
				// Where to store WebView2's cache
				var env = await CoreWebView2Environment.CreateAsync(null, Path.Combine(App.PSAppDataDir, "WebViewCache"), null);

				// Initialize the WebView2 instance
				webView2.CoreWebView2InitializationCompleted += this.WebView2_CoreWebView2InitializationCompleted;

				// The completion handler is attached before this await so that it cannot miss the
				// event.
				await webView2.EnsureCoreWebView2Async(env);

				// Setting Handled to true keeps links from opening new windows.
				webView2.CoreWebView2.NewWindowRequested += (s, e) => { e.Handled = true; };
			}
			catch(Exception exc)
			{
				// On failure the error is reported, and btClose, whose DialogResult is Cancel,
				// closes the dialog.
				App.DetailedErrorMessage(exc, "Error initializing web control");
				this.btClose.PerformClick();
				return;
			}
		}
		
		/// <summary>
		/// Once the embedded browser core has initialized, hook up navigation
		/// tracking and load the login page.
		/// </summary>
		private void WebView2_CoreWebView2InitializationCompleted(object s, CoreWebView2InitializationCompletedEventArgs e)
		{
			webView2.NavigationStarting += WebView2_NavigationStarting; ;

			webView2.Source = new Uri(m_LoginURL);
		}

		/// <summary>
		/// Whatever closed the form, the result is Cancel; a login shows only through AuthCode.
		/// </summary>
		private void frmZoomLogin_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.DialogResult = DialogResult.Cancel; //always cancel so they can't be lazy.
		}

		private void WebView2_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
		{
			string sUri = e.Uri;
			// sUri drops the prefixes built from "http" and "https" and is used for the tests
			// below.
			sUri = sUri.Replace("http" + cMisc.Chr(58) + cMisc.Chr(47) + cMisc.Chr(47), "");
			sUri = sUri.Replace("https" + cMisc.Chr(58) + cMisc.Chr(47) + cMisc.Chr(47), "");

			string[] portions = e.Uri.Split('/');
			string domain = portions[0] + "/" + portions[1] + "/" + portions[2];

			if (domain == "http://localhost:{port-number}")
			{
				// For the local redirect, each name=value pair after '?' is checked, and a "code"
				// value cancels the navigation; the form then closes.
				string[] queryString = sUri.Split('?');
				string[] paramSets = queryString[1].Split('&');
				string authCode = string.Empty;
				for (int i = 0; i < paramSets.Length; i++)
				{
					string[] textparts = paramSets[i].Split('=');
					if (textparts[0] == "code")
					{
						authCode = textparts[1];
						AuthCode = WebUtility.UrlDecode(authCode);
						e.Cancel = true;
					}
				}

				this.AuthCode = authCode;

				this.btClose.PerformClick();
				return;
			}

			// Reaching the profile page closes the dialog without setting AuthCode.
			if (sUri.Contains("/oauth/profile"))
			{
				this.btClose.PerformClick();
			}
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
			this.panel2 = new System.Windows.Forms.Panel();
			this.webView2 = new Microsoft.Web.WebView2.WinForms.WebView2();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btClose = new DevExpress.XtraEditors.SimpleButton();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.webView2)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.webView2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(10, 5);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(612, 416);
			this.panel2.TabIndex = 3;
			// 
			// webView2
			// 
			this.webView2.AllowExternalDrop = true;
			this.webView2.CreationProperties = null;
			this.webView2.DefaultBackgroundColor = System.Drawing.Color.White;
			this.webView2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webView2.Location = new System.Drawing.Point(0, 0);
			this.webView2.Name = "webView2";
			this.webView2.Size = new System.Drawing.Size(612, 416);
			this.webView2.Source = null;
			this.webView2.TabIndex = 1;
			this.webView2.ZoomFactor = 1D;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btClose);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(10, 421);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(612, 38);
			this.pnlBottom.TabIndex = 4;
			// 
			// btClose
			// 
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.Location = new System.Drawing.Point(17, 10);
			this.btClose.Name = "btClose";
			this.btClose.Padding = new System.Windows.Forms.Padding(5, 0, 5, 3);
			this.btClose.Size = new System.Drawing.Size(86, 24);
			this.btClose.TabIndex = 0;
			this.btClose.Text = "Cancel";
			// 
			// frmZoomLogin
			// 
			this.AcceptButton = this.btClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 28F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(632, 464);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnlBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmZoomLogin";
			this.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Login to Zoom";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmZoomLogin_FormClosed);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.webView2)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
