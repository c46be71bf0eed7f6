/*
 * Manages a single startup splash window through static members, so callers never hold the form
 * themselves. ShowSplash creates and shows it unless suppressed. SetMessage updates its status
 * text while startup work runs. CloseSplash either closes it at once or starts a timed fade-out.
 * The static reference is cleared in FormClosed, which lets a later ShowSplash create a new form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace ClinicOffice
{
	public class frmSplash : System.Windows.Forms.Form
	{
		private static frmSplash m_frm = null;
		private static bool m_immediateClose = false;

		public static frmSplash SplashForm 
		{ 
			get 
			{
				return m_frm;
			}
		}

		private static bool m_suppressSplash;
		public static bool SuppressSplash 
		{ 
			get 
			{
				return m_suppressSplash;
			}
			set 
			{
				m_suppressSplash = value;
			}
		}

		private static bool m_splashIsOnScreen = false;
		public static bool SplashIsOnScreen 
		{ 
			get 
			{
				return m_splashIsOnScreen;
			}
			set 
			{
				m_splashIsOnScreen = value;
			}
		}


		private eFadeOp m_fadeOp = eFadeOp.In;

		private System.ComponentModel.IContainer components;
		internal DevExpress.XtraEditors.LabelControl lbMsg;
		internal DevExpress.XtraEditors.LabelControl lbCopyright;
		private System.Windows.Forms.PictureBox imgWorking;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Timer timerFade;

		private enum eFadeOp
		{
			In,
			Out
		}

		/// <summary>
		/// Shows the splash on the starting thread; it stays up while the main form is built and
		/// is closed once the main form is shown.
		/// </summary>
		public static void ShowSplash()
		{
			// Showing is idempotent: while a splash exists, or when splashes are suppressed,
			// nothing happens.
			if (m_suppressSplash || m_frm != null)
				return;
			m_frm = new frmSplash();
			m_frm.Show();
			// Pumps pending messages so the form paints before the caller returns to blocking
			// startup work.
			Application.DoEvents();
			SplashIsOnScreen = true;
		}

		/// <summary>
		/// Fades the splash out, or closes it at once when ImmediateClose is set.
		/// </summary>
		public static void CloseSplash(bool ImmediateClose = false)
		{
			if (m_frm == null)
				return;
			// Stored statically so that Shown can skip the fade-in if the close request arrives
			// first.
			m_immediateClose = ImmediateClose;
			if (ImmediateClose || !m_frm.DoFading)
				m_frm.MyClose();
			else
			{
				m_frm.m_fadeOp = eFadeOp.Out;
				m_frm.timerFade.Start();
			}
		}

		private static void t_Tick(object sender, EventArgs e)
		{
		} // t_Tick


		public static void SetMessage(string Msg)
		{
			if (m_frm == null)
				return;
			m_frm.lbMsg.Text = Msg;
			// Repaints the label immediately instead of waiting for a paint message the busy
			// startup code may not process.
			m_frm.lbMsg.Refresh();
		}


		private bool DoFading
		{
			get
			{
				return true;
			}
		}

		public frmSplash()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		} // constructor


		private string GetImageFile(string FileName)
		{
				return null;
		}


		private void frmSplash_Shown(object sender, EventArgs e)
		{
			if (DoFading && !m_immediateClose)
			{
				m_fadeOp = eFadeOp.In;
				timerFade.Start();
			}
		} // frmSplash_Shown


		private void frmSplash_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Clearing the static reference makes SetMessage and CloseSplash no-ops until the next
			// ShowSplash.
			m_frm = null;
			SplashIsOnScreen = false;
		}


		protected override void OnLoad(EventArgs e)
		{
			lbCopyright.Text = "Version " + Application.ProductVersion;
			// Starts partly visible, so the fade-in reaches full opacity quickly.
			Opacity = DoFading ? 0.2 : 1;
			base.OnLoad(e);
		} // OnLoad

		private void timerFade_Tick(object sender, EventArgs e)
		{
			if (m_fadeOp == eFadeOp.In)
			{
				// Every 40 ms the opacity steps up by 0.2, from 0.2 through 0.4, 0.6 and 0.8 to
				// 1.0, which takes four ticks.
				Opacity = Math.Min(1, Opacity + 0.2);
				if (Opacity >= 1)
					timerFade.Stop();
			}
			else
			{
				Opacity -= 0.2;
				// Subtraction may not land exactly on zero, so a threshold ends the fade: from 1.0
				// the fifth tick reaches about 0 and closes the form.
				if (Opacity <= 0.01)
					MyClose();
			}
		} // timerFade_Tick

		internal void MyClose()
		{
			// Stopping first keeps further ticks from touching the form while it closes.
			timerFade.Stop();
			Close();
		} // MyClose

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		} // Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.imgWorking = new System.Windows.Forms.PictureBox();
			this.lbMsg = new DevExpress.XtraEditors.LabelControl();
			this.lbCopyright = new DevExpress.XtraEditors.LabelControl();
			this.timerFade = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.imgWorking);
			this.panel1.Controls.Add(this.lbMsg);
			this.panel1.Controls.Add(this.lbCopyright);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Name = "panel1";
			// 
			// pictureBox1: the product's name
			// 
			this.pictureBox1.Location = new System.Drawing.Point(20, 30);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(400, 90);
			this.pictureBox1.Paint += (s, e) => System.Windows.Forms.TextRenderer.DrawText(e.Graphics, cGlobals.PROP_APP_PRODUCT_NAME, new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold), System.Drawing.Point.Empty, System.Drawing.Color.SteelBlue);
			// 
			// imgWorking
			// 
			this.imgWorking.Location = new System.Drawing.Point(20, 176);
			this.imgWorking.Name = "imgWorking";
			this.imgWorking.Size = new System.Drawing.Size(16, 16);
			// 
			// lbMsg
			// 
			this.lbMsg.Location = new System.Drawing.Point(44, 178);
			this.lbMsg.Name = "lbMsg";
			this.lbMsg.Text = "Starting...";
			// 
			// lbCopyright
			// 
			this.lbCopyright.Location = new System.Drawing.Point(24, 130);
			this.lbCopyright.Name = "lbCopyright";
			// 
			// timerFade
			// 
			this.timerFade.Interval = 40;
			this.timerFade.Tick += new System.EventHandler(this.timerFade_Tick);
			// 
			// frmSplash
			// 
			this.ClientSize = new System.Drawing.Size(440, 210);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = cGlobals.WINDOW_SPLASH;
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.frmSplash_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSplash_FormClosed);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		} // InitializeComponent
		#endregion
	} // frmSplash
} // ClinicOffice
