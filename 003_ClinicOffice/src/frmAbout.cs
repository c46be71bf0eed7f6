/*
 * Shows an About dialog: a red header strip, five auto-sized labels for product version, build,
 * database, licence and .NET runtime, and a Close link. InitializeComponent stacks the labels, and
 * OnLoad fills them, widens the form to fit the longest one and starts a fade-in. Clicking the
 * header or Close flips m_fadeOp to Out, and the same timerFade lowers the opacity until the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PSTaskDialog;
using System.Threading;
using System.Runtime.InteropServices;

namespace ClinicOffice
{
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
        /// m_fadeOp is shared by the click handler and timerFade_Tick and picks the direction of
        /// each tick.
        /// </summary>
        enum eFadeOp { In, Out };
		eFadeOp m_fadeOp;

		protected override void Dispose(bool disposing)
		{
			// timerFade was created inside components, so disposing the container also disposes
			// the timer.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Labels stack from y = 104 in steps of 24 (104, 128, 152, 176, 200), leaving y at 224, so
		/// Close sits at y 232 and the client height is 264.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerFade = new System.Windows.Forms.Timer(this.components);
			this.pictureBox1 = new PictureBox();
			this.lbVersion = new Label();
			this.lbBuild = new Label();
			this.lbDBVersion = new Label();
			this.lbLicense = new Label();
			this.lbDotNet4Ver = new Label();
			this.lbClose = new Label();
			this.SuspendLayout();
			// timerFade
			this.timerFade.Interval = 30;
			this.timerFade.Tick += new EventHandler(this.timerFade_Tick);
			// pictureBox1
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(209, 44, 44);
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(480, 90);
			this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
			int y = 104;
			foreach (Label lb in new Label[] { lbVersion, lbBuild, lbDBVersion, lbLicense, lbDotNet4Ver })
			{
				lb.AutoSize = true;
				lb.Location = new System.Drawing.Point(16, y);
				this.Controls.Add(lb);
				y += 24;
			}
			this.lbVersion.Name = "lbVersion";
			this.lbBuild.Name = "lbBuild";
			this.lbDBVersion.Name = "lbDBVersion";
			this.lbLicense.Name = "lbLicense";
			this.lbDotNet4Ver.Name = "lbDotNet4Ver";
			// lbClose
			this.lbClose.AutoSize = true;
			this.lbClose.Cursor = Cursors.Hand;
			this.lbClose.Location = new System.Drawing.Point(420, y + 8);
			this.lbClose.Name = "lbClose";
			this.lbClose.Text = "Close";
			this.lbClose.Click += new EventHandler(this.pictureBox1_Click);
			// frmAbout
			this.ClientSize = new System.Drawing.Size(480, y + 40);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lbClose);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        public frmAbout()
        {
			InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
			base.OnLoad(e);
			var asm = typeof(frmAbout).Assembly;
			lbVersion.Text = cGlobals.PROP_APP_PRODUCT_NAME + " version " + Application.ProductVersion;
			// The build number comes from the assembly version; the date is the assembly file's
			// last write time, formatted with the current culture's month abbreviation.
			lbBuild.Text = "Build " + asm.GetName().Version.Build + " of " + System.IO.File.GetLastWriteTime(asm.Location).ToString("d MMM yyyy HH:mm");
			// SHOW server_version is a PostgreSQL command that returns the server's version
			// string.
			lbDBVersion.Text = "Database " + cGlobals.DBName + " on " + cGlobals.DBHost + ", PostgreSQL " + CO_DB.SQL.Str("SHOW server_version");
			string licence = COLib.CO.RunStoredProc("CO_GetOption", "@ReturnValue('varchar(200)') output", COLib.CO.GetOptionsID("License"));
			// Only an empty string maps to "not activated"; any other value is shown as returned.
			lbLicense.Text = "Licence: " + (licence.Length == 0 ? "not activated" : licence);
			lbDotNet4Ver.Text = ".NET " + Environment.Version + " (" + RuntimeInformation.FrameworkDescription + ")";
			// Widens the form to 16 px past the rightmost label and never narrows it: a label
			// ending at 510 gives width 526, while one ending at 300 keeps 480.
			foreach (Label lb in new Label[] { lbVersion, lbBuild, lbDBVersion, lbLicense, lbDotNet4Ver })
				ClientSize = new System.Drawing.Size(Math.Max(ClientSize.Width, lb.Right + 16), ClientSize.Height);
			pictureBox1.Width = ClientSize.Width;
			// Keeps Close right-aligned, 16 px from the edge, after any widening.
			lbClose.Left = ClientSize.Width - lbClose.Width - 16;
			// The window starts transparent and fades in.
			Opacity = 0;
			m_fadeOp = eFadeOp.In;
			// At 0.1 per 30 ms tick, the fade-in takes ten ticks, about 0.3 s.
			timerFade.Start();
        }
        void timerFade_Tick(object sender, EventArgs e)
        {
			if (m_fadeOp == eFadeOp.In)
			{
				// The clamp makes the opacity land on 1 exactly, so the stop test holds despite
				// floating-point error.
				Opacity = Math.Min(1, Opacity + 0.1);
				if (Opacity >= 1)
					timerFade.Stop();
			}
			else
			{
				// The clamp lets the opacity reach 0; the timer is stopped before Close so it
				// cannot tick on a closed form.
				Opacity = Math.Max(0, Opacity - 0.1);
				if (Opacity <= 0)
				{
					timerFade.Stop();
					Close();
				}
			}
        }
        void pictureBox1_Click(object sender, EventArgs e)
        {
			// Clicking during the fade-in reverses it from the current opacity; Start on a running
			// timer keeps it running.
			m_fadeOp = eFadeOp.Out;
			timerFade.Start();
        }
    }
}
