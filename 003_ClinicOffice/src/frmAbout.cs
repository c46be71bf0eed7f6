using System;
using System.ComponentModel;
using System.Windows.Forms;
using PSTaskDialog;
using System.Threading;
using System.Runtime.InteropServices;

namespace ClinicOffice
{
    /// <summary>
    /// About window that fades in and out, showing version, build, database, licence and .NET
    /// details.
    /// </summary>
    public class frmAbout : Form
    {
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Timer timerFade;
        PictureBox pictureBox1;
        Label lbVersion;
        Label lbBuild;
        Label lbClose;
        Label lbDBVersion;
        Label lbLicense;
        Label lbDotNet4Ver;
        /// <summary>
        /// Direction of the current fade; timerFade_Tick reads it to decide whether opacity rises
        /// or falls.
        /// </summary>
        enum eFadeOp { In, Out };
		eFadeOp m_fadeOp;

		protected override void Dispose(bool disposing)
		{
		}

		void InitializeComponent()
		{
		}
        public frmAbout()
        {
        }
        protected override void OnLoad(EventArgs e)
        {
        }
        void timerFade_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Clicking the picture is a way to dismiss the window.
        /// </summary>
        void pictureBox1_Click(object sender, EventArgs e)
        {
        }
    }
}
