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
				// Returns m_frm, which no method here assigns, so callers get null.
				return m_frm;
			}
		}

		private static bool m_suppressSplash;
		public static bool SuppressSplash 
		{ 
			get 
			{
				// Always true, whatever was assigned; the setter discards its value, so code that
				// checks this treats the splash as switched off.
				return true;
			}
			set 
			{
			}
		}

		private static bool m_splashIsOnScreen = false;
		public static bool SplashIsOnScreen 
		{ 
			get 
			{
				// Always reports the splash as on screen, although ShowSplash displays nothing;
				// assignments are ignored.
				return true;
			}
			set 
			{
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

		public static void ShowSplash()
		{
		}

		/// <summary>
		/// Has no effect for either value of ImmediateClose.
		/// </summary>
		public static void CloseSplash(bool ImmediateClose = false)
		{
		}

		private static void t_Tick(object sender, EventArgs e)
		{
		} // t_Tick


		public static void SetMessage(string Msg)
		{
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
		} // frmSplash_Shown


		private void frmSplash_FormClosed(object sender, FormClosedEventArgs e)
		{
		}


		/// <summary>
		/// Handlers of the Load event are not run, since base.OnLoad is not called.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
		} // OnLoad

		private void timerFade_Tick(object sender, EventArgs e)
		{
		} // timerFade_Tick

		internal void MyClose()
		{
		} // MyClose

		protected override void Dispose(bool disposing)
		{
		} // Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		} // InitializeComponent
		#endregion
	} // frmSplash
} // ClinicOffice
