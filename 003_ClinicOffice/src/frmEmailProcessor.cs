/*
 * Drives a small progress popup for email scanning through static methods that all act on one
 * shared instance held in m_frm. Callers create it with InitEmailProcessorForm and show it with
 * ShowEmailForm. They can then update the account, status, progress bar and cancel/log link from
 * any thread. Each update is queued to the UI thread by PostToForm and does nothing once the form
 * has been closed. The window is shown without taking focus. Pressing Alt, clicking Hide or
 * clicking the link closes it, and the link can open the scan processing view instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ClinicOffice
{
    public class frmEmailProcessor : DevExpress.XtraEditors.XtraForm
    {
        public frmEmailProcessor()
        {
            InitializeComponent();
        }

        #region Dll imports

        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr handle);

        #endregion Dll imports

        #region Member variables

        /// <summary>
        /// The single shared instance. It is null before InitEmailProcessorForm and after
        /// CloseEmailForm, and then every static setter does nothing.
        /// </summary>
        static frmEmailProcessor m_frm = null;
        /// <summary>
        /// Gates SetProgressPos. It is taken from Globals.mainFormFactor (or 1) at init, reset to 1
        /// by SetProgressMax, and raised by one for each position update that runs.
        /// </summary>
        static int m_factor = 1;
        bool m_isHiding;

        #endregion Member variables

        #region Functions

        /// <summary>
        /// Initializes frmEmailProcessor.
        /// </summary>
        public static void InitEmailProcessorForm()
        {
            // Must run before ShowEmailForm and the setters. Show creates the window handle that
            // BeginInvoke in PostToForm needs.
            m_frm = new frmEmailProcessor();
            // A null mainFormFactor falls back to 1.
            m_factor = Globals.mainFormFactor != null ? Globals.mainFormFactor.Value : 1;
        }

        /// <summary>
        /// Shows frmEmailProcessor .
        /// </summary>
        public static void ShowEmailForm()
        {
            if (m_frm != null)
            {
                m_frm.Show();
            }
        }

        /// <summary>
        /// Closes frmEmailProcessor.
        /// </summary>
        public static void CloseEmailForm()
        {
            if (m_frm != null)
            {
                // Close runs the FormClosing handler first. Clearing m_frm afterwards turns every
                // queued or later update into a no-op.
                m_frm.Close();
                m_frm.Dispose();
                m_frm = null;
            }
        }

        /// <summary>
        /// Sets the account name text.
        /// </summary>
        public static void SetAccountName(string value)
        {
            Action act = () =>
            {
                if (m_frm != null)
                {
                    m_frm.lbAccount.Text = value;
                } 
            };

            PostToForm(act);
        }

        /// <summary>
        /// BeginInvoke queues the update on the UI thread without blocking the caller. A closed
        /// form (m_frm null) is skipped; otherwise its handle must already exist.
        /// </summary>
        private static void PostToForm(Action act)
        {
            // Reading m_frm once into a local means the null check and BeginInvoke use the same
            // reference, even if m_frm is cleared in between.
            var frm = m_frm;
            if (frm != null) frm.BeginInvoke(act);
        }

        /// <summary>
        /// Sets status text and red color if IsError.
        /// </summary>
        public static void SetStatusText(string value, bool IsError = false)
        {
            Action act = () =>
            {
                if (m_frm != null)
                {
                    m_frm.lbStatus.Visible = false;
                    m_frm.lbStatus.Text = value;
                    m_frm.lbStatus.ForeColor = IsError ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                    m_frm.lbStatus.Visible = true;
                }
            };

            PostToForm(act);
        }

        /// <summary>
        /// Sets the max value of the progressbar and also calculates the next position to increment.
        /// </summary>
        public static void SetProgressMax(int value)
        {
            Action act = () =>
            {
                if (m_frm != null)
                {
                    // The minimum, maximum and position are set together so the bar restarts empty
                    // for the new range.
                    m_frm.progressBarControl1.Properties.Minimum = 0;
                    m_frm.progressBarControl1.Properties.Maximum = value;
                    m_frm.progressBarControl1.Position = 0;
                }

                // Start pos.
                m_factor = 1;
            };

            PostToForm(act);
        }

        /// <summary>
        /// Sets the position of the progressbar and increments the next position.
        /// </summary>
        public static void SetProgressPos(int value)
        {
            // This check reads m_factor on the calling thread, before any queued increments have
            // run. Example: right after the reset action sets m_factor to 1, SetProgressPos(1) is
            // queued and raises it to 2 when it runs. A call of SetProgressPos(3) made before then
            // returns without updating the bar.
            if (value > m_factor)
            {
                return;
            }

            // The lambda checks m_frm again because the form may close between queuing and
            // running.
            Action act = () =>
            {
                if (m_frm != null)
                {
                    m_frm.progressBarControl1.Position = value;
                }

                // Next pos.
                m_factor++;
            };

            PostToForm(act);
        }

        /// <summary>
        /// Shows cancel or view option at the bottom left corner of the Email Scanning form.
        /// </summary>
        public static void ShowCancelOption()
        {
            Action act = () =>
            {
                if (m_frm != null)
                {
                    m_frm.lbCancelOrLog.Visible = false;
                    // lbCancelOrLog_Click chooses its action from this exact text.
                    m_frm.lbCancelOrLog.Text = "Cancel";
                    m_frm.lbCancelOrLog.Visible = true;
                }
            };

            PostToForm(act);
        }

        /// <summary>
        /// Shows cancel or view option at the bottom left corner of the Email Scanning form.
        /// </summary>
        public static void ShowViewLogOption()
        {
            Action act = () =>
            {
                if (m_frm != null)
                {
                    m_frm.lbCancelOrLog.Visible = false;
                    m_frm.lbCancelOrLog.Text = "View log";
                    m_frm.lbCancelOrLog.Visible = true;
                }
            };

            PostToForm(act);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returning true lets Show display the popup without taking focus from the window the user
        /// is working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var param = base.CreateParams;

                param.ExStyle |= 0x08000000;
                // WS_EX_NOACTIVATE keeps clicks from activating the window, which matches
                // ShowWithoutActivation.
                param.ExStyle |= (int)Win32.WindowStylesEx.WS_EX_NOACTIVATE;

                // Always on top.
                param.ExStyle |= 0x00000008;

                return param;
            }
        }

        #endregion Properties

        #region Event handlers

        /// <summary>
        /// On Alt, the form closes itself and clears m_frm only when m_frm still refers to this
        /// instance. Any exception from Close is swallowed, and the message is still passed to
        /// base.WndProc.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Ref table: https://msdn.microsoft.com/en-us/library/windows/desktop/ms632619%28v=vs.85%29.aspx?f=255&MSPPError=-2147217396

            if (m.Msg == 260 && (int)m.WParam == 18) // WM_SYSKEYDOWN && VK_MENU = 0x12
                try { Close(); if (m_frm == this) m_frm = null; } catch { }

            base.WndProc(ref m);
        }

        private void frmEmailProcessor_Shown(object sender, EventArgs e)
        {
            // Semi-transparent.
            int wl = Win32.GetWindowLong(this.Handle, Win32.WindowLongFlags.GWL_EXSTYLE);
            // Adds WS_EX_LAYERED (0x80000). The layered style must be
            // set before SetLayeredWindowAttributes, where alpha 255 with flag 0x2 sets the
            // opacity.
            wl = wl | 0x80000;
            Win32.SetWindowLong(this.Handle, Win32.WindowLongFlags.GWL_EXSTYLE, wl);
            Win32.SetLayeredWindowAttributes(this.Handle, 0, 255, 0x2);
        }

        /// <summary>
        /// Removes the layered bit added in the Shown handler along with the 0x20 bit, then resets
        /// the layered attributes with flags 0 before the window goes away.
        /// </summary>
        private void frmEmailProcessor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Normal mode.
            int wl = Win32.GetWindowLong(this.Handle, Win32.WindowLongFlags.GWL_EXSTYLE);
            wl = wl & ~0x80000 & ~0x20;
            Win32.SetWindowLong(this.Handle, Win32.WindowLongFlags.GWL_EXSTYLE, wl);
            Win32.SetLayeredWindowAttributes(this.Handle, 0, 255, 0);
        }

        private void btHide_Click(object sender, EventArgs e)
        {
            // m_isHiding is set, but Hide then closes and disposes the form the same way Cancel
            // does.
            m_isHiding = true;
            CloseEmailForm();
        }

        /// <summary>
        /// Any text other than "Cancel" takes the view-log path.
        /// </summary>
        private void lbCancelOrLog_Click(object sender, EventArgs e)
        {
            // Cancel.
            if (lbCancelOrLog.Text == "Cancel")
            {
                CloseEmailForm();
            }

            // View Log.
            else
            {
                // Closing first clears m_frm before the processing view is opened through
                // HelpFunctions.FormContainer.
                CloseEmailForm();
                HelpFunctions.FormContainer(FormManager.EmailScanProcessing());
            }
        }

        #endregion Event handlers

        /// <summary>
        /// Called by CloseEmailForm right after Close. It releases the designer container when
        /// there is one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Hide click, link click, Shown and FormClosing handlers.
        /// The Shown and FormClosing handlers add and remove the layered style.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbAccount = new DevExpress.XtraEditors.LabelControl();
            this.lbStatus = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.btHide = new DevExpress.XtraEditors.SimpleButton();
            this.lbCancelOrLog = new DraraTix.HyperlinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ClinicOffice.Properties.Resources.eicon;
            this.pictureBox1.Location = new System.Drawing.Point(10, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(33, 36);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lbAccount
            // 
            this.lbAccount.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbAccount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbAccount.Location = new System.Drawing.Point(57, 11);
            this.lbAccount.Name = "lbAccount";
            this.lbAccount.Size = new System.Drawing.Size(140, 19);
            this.lbAccount.TabIndex = 1;
            this.lbAccount.Text = "Email scanning for:";
            // 
            // lbStatus
            // 
            this.lbStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lbStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbStatus.Location = new System.Drawing.Point(57, 31);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(174, 16);
            this.lbStatus.TabIndex = 2;
            this.lbStatus.Text = "Fetching all unprocessed emails ...";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBarControl1.Location = new System.Drawing.Point(13, 51);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Properties.Step = 1;
            this.progressBarControl1.Size = new System.Drawing.Size(288, 19);
            this.progressBarControl1.TabIndex = 3;
            // 
            // btHide
            // 
            this.btHide.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btHide.Appearance.Options.UseTextOptions = true;
            this.btHide.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btHide.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btHide.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btHide.Location = new System.Drawing.Point(265, 11);
            this.btHide.Name = "btHide";
            this.btHide.Size = new System.Drawing.Size(36, 20);
            this.btHide.TabIndex = 4;
            this.btHide.Text = "Hide";
            this.btHide.Click += new System.EventHandler(this.btHide_Click);
            // 
            // lbCancelOrLog
            // 
            this.lbCancelOrLog.AutoSize = true;
            this.lbCancelOrLog.Location = new System.Drawing.Point(11, 74);
            this.lbCancelOrLog.Name = "lbCancelOrLog";
            this.lbCancelOrLog.Size = new System.Drawing.Size(39, 14);
            this.lbCancelOrLog.TabIndex = 19;
            this.lbCancelOrLog.Target = DraraTix.HyperlinkTarget.ExternalURL;
            this.lbCancelOrLog.Text = "Cancel";
            this.lbCancelOrLog.Click += new System.EventHandler(this.lbCancelOrLog_Click);
            // 
            // frmEmailProcessor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleSize = new System.Drawing.Size(6, 13);
            this.ClientSize = new System.Drawing.Size(313, 90);
            this.Controls.Add(this.lbCancelOrLog);
            this.Controls.Add(this.btHide);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.lbAccount);
            this.Controls.Add(this.pictureBox1);
            this.Name = "frmEmailProcessor";
            this.Text = "Email Processing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEmailProcessor_FormClosing);
            this.Shown += new System.EventHandler(this.frmEmailProcessor_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.LabelControl lbAccount;
        private DevExpress.XtraEditors.LabelControl lbStatus;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SimpleButton btHide;
        private DraraTix.HyperlinkLabel lbCancelOrLog;
    }
}
