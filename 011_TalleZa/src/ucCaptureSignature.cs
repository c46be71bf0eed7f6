/*
 * Captures a handwritten signature from a signature pad and mirrors it live in a 400 by 100
 * control. Initialize checks the model and connects, then ResetForInput loads a background onto
 * the pad and starts capture. Each pen sample then arrives in wacom_PenPressed, which either
 * records it for drawing or, when the stroke began over a button area, turns press and release
 * into a click of OK, Clear or Cancel. OK builds SignatureImage from the recorded points and
 * raises OnOKClicked; Cancel, or OK with nothing drawn, raises OnCancelClicked. Any device error
 * hides OK and Clear and shows a retry link that reruns Initialize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using STUTablet;
using STUTablet.DataObject;

using TalleZa.Properties;
using DraraTix;

namespace TalleZa
    {
    public class ucCaptureSignature : XtraUserControl
        {
        public EventHandler OnOKClicked;
        public EventHandler OnCancelClicked;
        public del_OnException OnException;
        private const string STR_MODEL_STU_300 = "STU-300"; // Output of wacom.GetModel();

        private STUTabletControl m_wacom = new STUTabletControl();
        /// <summary>
        /// Samples in arrival order; consecutive pairs become line segments in both the live view
        /// and the final bitmap. Cleared only by ResetForInput.
        /// </summary>
        private PenPointList m_signPoints = new PenPointList();
        private bool m_isConnected;
        private Bitmap m_signatureImage;
        /// <summary>
        /// Stays true until a sample with pressure above zero is recorded; OK treats a blank pad as
        /// Cancel.
        /// </summary>
        private bool m_isBlank = true;
        private bool m_penIsDown;
        /// <summary>
        /// Button under the pen at its last pen-down, or null. It keeps its value until the next
        /// pen-down, so samples after lifting off a button are also not recorded.
        /// </summary>
        private SimpleButton m_penDownOnButton;

        private System.ComponentModel.IContainer components;
        private SimpleButton btOK;
        private SimpleButton btClear;
        private SimpleButton btCancel;
        private PictureBox pictureBox1;
        private InfoPanel infoPanel1;

        public SimpleButton OKButton { get { return btOK; } }
        public SimpleButton ClearButton { get { return btClear; } }
        public SimpleButton CancelButton { get { return btCancel; } }
        public bool IsBlank { get { return m_isBlank; } }
        public Bitmap SignatureImage { get { return m_signatureImage; } }

        #region Handle Device
        /// <summary>
        /// Constructor
        /// </summary>
        public ucCaptureSignature()
            {
            // OK and Clear stay hidden until ConnectWACOM succeeds; Cancel is always shown so the
            // user can leave without a device.
            InitializeComponent();
            infoPanel1.Visible = false;
            btOK.Visible = false;
            btClear.Visible = false;
            }

        public void Initialize()
            {
            if (ConnectWACOM())
                ResetForInput();
            }

        private bool ConnectWACOM()
            {
            infoPanel1.Visible = false;
            // Shown up front; HandleException hides them again if any step below throws.
            btOK.Visible = true;
            btClear.Visible = true;
            try
                {
                // We need to ensure that the name matches on the factory devise
                string strModel = m_wacom.GetModel();
                if (strModel != STR_MODEL_STU_300)
                    throw new Exception("Unsupported Model (" + strModel + ")");

                // Connect with the Wacom device  
                m_wacom.EnsureConnected();

                // Hook events from the device   
                m_wacom.PenPressed -= wacom_PenPressed;
                // Removing first keeps a retry through Initialize from attaching the handler
                // twice, which would record every sample twice.
                m_wacom.PenPressed += wacom_PenPressed;

                m_isConnected = true;
                return true;
                }
            catch (Exception ex)
                {
                HandleException(ex);
                return false;
                }
            }

        private void HandleException(Exception E)
            {
            // The link in this text is what raises OnLinkClicked, which calls Initialize to retry.
            infoPanel1.InfoText = "STU-300 problem: " + E.Message + " - <href=x>Click here to retry...</href>";
            infoPanel1.Visible = true;
            btOK.Visible = false;
            btClear.Visible = false;
            m_isConnected = false;
            }

        public void ClearScreen()
            {
            // Only clears the pad; the recorded points stay, so the on-screen mirror still shows
            // the signature.
            if (!m_isConnected) return;
            try
                {
                m_wacom.StopCapture();
                m_wacom.Clear();
                }
            catch (Exception ex)
                {
                HandleException(ex);
                }
            }

        private void DisconnectWACOM()
            {
            try
                {
                m_wacom.StopCapture();
                m_wacom.Clear();
                m_wacom.DisconnectDevice();
                }
            catch
                {
                //Nothing to do, just trying to make sure we're unhooked
                }
            finally
                {
                // Runs even when a device call throws, so later calls that check m_isConnected do
                // nothing.
                m_isConnected = false;
                }
            }

        //THE FOLLOWING FUNCTION WILL RESET THE WACOM FOR INPUT  
        public void ResetForInput()
            {
            if (!m_isConnected) return;
            m_isBlank = true;
            m_signPoints.Clear();
            // Repaints the mirror with the background only, since the points were just cleared.
            pictureBox1.Invalidate();
            try
                {
                m_wacom.StopCapture();
                m_wacom.Clear();

                // Save the background bitmap to memory, then load it into the device
                using (MemoryStream ms = new MemoryStream())
                    {
                    Resources.tablet_bk.Save(ms, ImageFormat.Bmp);
                    m_wacom.SetImage(ms);
                    }
                // Started last, so no samples are taken before the background image is on the pad.
                m_wacom.StartCapture();
                }
            catch (Exception ex)
                {
                HandleException(ex);
                }
            }

        /// <summary>
        /// Maps a pad coordinate to the button drawn there. Example: (350, 40) falls in y 34 to 67
        /// and returns btClear; any x below 310 returns null, so it counts as writing.
        /// </summary>
        private SimpleButton GetButton(int x, int y)
            {
            if (x >= 310 && x <= 400 && y >= 0 && y <= 33) return btOK;
            if (x >= 310 && x <= 400 && y >= 34 && y <= 67) return btClear;
            if (x >= 310 && x <= 400 && y >= 68 && y <= 100) return btCancel;
            return null;
            }

        private Bitmap BuildImage()
            {
            Bitmap image = null;
            Bitmap bitmap = null;
            SolidBrush bkgndBrush = null;
            Graphics g;
            try
                {
                // Same 400 by 100 size as the pad, so pad coordinates are used unchanged.
                bitmap = new Bitmap(400, 100);
                g = Graphics.FromImage(bitmap);
                bkgndBrush = new SolidBrush(Color.White);
                g.FillRectangle(bkgndBrush, 0, 0, 400, 100);
                for (int x = 1; x < m_signPoints.Count; x++)
                    {
                    PenPoint pt1 = m_signPoints[(int)x - 1];
                    PenPoint pt2 = m_signPoints[(int)x];
                    if ((int)pt1.Pressure > 0)
                        {
                        // pen width is a function of pressure. 3 is the thickest pen. Pressure is out of MaxPress
                        int wd = (int)Math.Round(3f / m_wacom.capabilities.MaxPress * pt1.Pressure);

                        Pen p = new Pen(Color.Black, wd);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.DrawLine(p, new Point(pt1.X, pt1.Y), new Point(pt2.X, pt2.Y));
                        }
                    }
                image = bitmap;
                // Hands ownership to image so the finally block only disposes the bitmap when
                // drawing threw; the caller owns the result.
                bitmap = null;
                }
            finally
                {
                if (bkgndBrush != null) bkgndBrush.Dispose();
                if (bitmap != null) bitmap.Dispose();
                }
            return image;
            }

        private void btOK_Click(object sender, EventArgs e)
            {
            if (!m_isConnected) return;
            try
                {
                // Stops new samples before the points are read by BuildImage.
                m_wacom.StopCapture();
                }
            catch (Exception ex)
                {
                HandleException(ex);
                return;
                }

            if (m_signatureImage != null)
                {
                // The previous signature is released here, so a caller that kept the old
                // SignatureImage must not use it after another OK.
                m_signatureImage.Dispose();
                m_signatureImage = null;
                }
            if (m_isBlank)
                {
                // An empty pad ends as a cancel, leaving SignatureImage null.
                btCancel_Click(sender, e);
                return;
                }
            m_signatureImage = BuildImage();
            ClearScreen();
            if (OnOKClicked != null)
                OnOKClicked(this, e);
            }

        private void btCancel_Click(object sender, EventArgs e)
            {
            // Raised even when not connected, since ClearScreen just returns in that case.
            ClearScreen();
            if (OnCancelClicked != null)
                OnCancelClicked(this, e);
            }

        private void btClear_Click(object sender, EventArgs e)
            {
            // Discards the current signature and restarts capture with a fresh background.
            ResetForInput();
            }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
            {
            // Background
            var bmp1 = Resources.tablet_bk;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Draw input area background
            g.DrawImage(bmp1,
                new RectangleF(0, 0, bmp1.Width - 85, bmp1.Height),
                new RectangleF(0, 0, bmp1.Width - 85, bmp1.Height),
                GraphicsUnit.Pixel);

            // Same segment rule as BuildImage: a segment is drawn only when its first sample has
            // pressure, so lifts leave gaps.
            for (int i = 1; i < m_signPoints.Count; i++)
                {
                PenPoint pt1 = m_signPoints[(int)i - 1];
                PenPoint pt2 = m_signPoints[(int)i];
                if ((int)pt1.Pressure > 0)
                    {
                    // pen width is a function of pressure. 3 is the thickest pen. Pressure is out of MaxPress
                    int wd = (int)Math.Round(3f / m_wacom.capabilities.MaxPress * pt1.Pressure);
                    Pen p = new Pen(Color.Black, wd);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawLine(p, new Point(pt1.X, pt1.Y), new Point(pt2.X, pt2.Y));
                    }
                }
            }

        private void wacom_PenPressed(PenPoint args)
            {
            // Only pressure transitions toggle m_penIsDown; the first and last sample of each
            // stroke also go to OnPenDown/OnPenUp and are then stored like the others.
            if ((int)args.Pressure > 0 && !m_penIsDown)
                {
                m_penIsDown = true;
                // Runs before the storing check below, so a stroke that starts on a button drops
                // even its first sample.
                OnPenDown(args);
                }
            if ((int)args.Pressure == 0 && m_penIsDown)
                {
                m_penIsDown = false;
                // Runs before storing, but m_penDownOnButton is not reset here, so the release
                // sample of a button press is dropped too.
                OnPenUp(args);
                }
            if (m_penDownOnButton == null)
                {
                // Zero-pressure samples are kept as stroke separators, since the draw loops skip
                // segments that start with no pressure; only a pressed sample clears the blank
                // flag.
                if ((int)args.Pressure > 0) m_isBlank = false;
                m_signPoints.Add(args);
                }
            // Repaints after every sample, drawn or not.
            pictureBox1.Invalidate();
            }

        private void OnPenDown(PenPoint penPoint)
            {
            m_penDownOnButton = GetButton((int)penPoint.X, (int)penPoint.Y);
            }

        private void OnPenUp(PenPoint penPoint)
            {
            SimpleButton btn = GetButton((int)penPoint.X, (int)penPoint.Y);
            // A click needs press and release over the same button; sliding from OK onto Clear
            // does nothing.
            if (m_penDownOnButton != null && m_penDownOnButton == btn)
                {
                // Samples can arrive off the UI thread, so the click is marshalled through the
                // control.
                if (m_penDownOnButton.InvokeRequired)
                    Invoke((MethodInvoker)(() => m_penDownOnButton.PerformClick()));
                else
                    m_penDownOnButton.PerformClick();
                }
            }

        private void infoPanel1_OnLinkClicked(object sender, string LinkText)
            {
            Initialize();
            }
        #endregion

        #region Static Methods
        /// <summary>
        /// Probes with its own device object, connecting and then disconnecting; any exception,
        /// including a model mismatch, reads as false rather than throwing.
        /// </summary>
        public static bool IsConnected
            {
            get
                {
                try
                    {
                    STUTabletControl wacom = new STUTabletControl();

                    // We need to ensure that the name matches on the factory device
                    if (wacom.GetModel() != STR_MODEL_STU_300)
                        return false;

                    // Try to connect to the device 
                    wacom.EnsureConnected();
                    wacom.DisconnectDevice();

                    return true;
                    }
                catch (Exception)
                    {
                    return false;
                    }
                }
            }
        #endregion

        #region Cleanup Code
        protected override void Dispose(bool disposing)
            {
            if (disposing)
                {
                // DisconnectWACOM swallows device errors, so disposal still releases the image and
                // components.
                DisconnectWACOM();
                if (m_signatureImage != null)
                    {
                    m_signatureImage.Dispose();
                    m_signatureImage = null;
                    }
                }
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// The buttons sit at x 310 with tops at y 3, 36 and 69, inside the bands GetButton tests,
        /// so pen presses on the pad and mouse clicks reach the same buttons.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCaptureSignature));
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btClear = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.infoPanel1 = new DraraTix.InfoPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(310, 3);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(87, 29);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(310, 36);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(87, 29);
            this.btClear.TabIndex = 2;
            this.btClear.Text = "Clear";
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(310, 69);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(87, 29);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(310, 100);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // infoPanel1
            // 
            this.infoPanel1.AllowHtmlString = true;
            this.infoPanel1.BorderSizeBottom = 4;
            this.infoPanel1.BorderSizeLeft = 4;
            this.infoPanel1.BorderSizeRight = 4;
            this.infoPanel1.BorderSizeTop = 4;
            this.infoPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoPanel1.InfoImage = ((System.Drawing.Image)(resources.GetObject("infoPanel1.InfoImage")));
            this.infoPanel1.InfoText = "lbInfo";
            this.infoPanel1.Location = new System.Drawing.Point(0, 0);
            this.infoPanel1.MaximumSize = new System.Drawing.Size(9999, 32);
            this.infoPanel1.MinimumSize = new System.Drawing.Size(0, 32);
            this.infoPanel1.Name = "infoPanel1";
            this.infoPanel1.Size = new System.Drawing.Size(400, 32);
            this.infoPanel1.SystemImage = DraraTix.InfoPanel.eSystemImage.Error;
            this.infoPanel1.TabIndex = 5;
            this.infoPanel1.OnLinkClicked += new DraraTix.InfoPanel.del_OnLinkClicked(this.infoPanel1_OnLinkClicked);
            // 
            // ucCaptureSignature
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            // Not scaled: the control is the pad's own 400 x 100 screen (its Minimum/MaximumSize), so a
            // font larger than the designer's (Mono's) would move its buttons off its right edge.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.infoPanel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btOK);
            this.MaximumSize = new System.Drawing.Size(400, 100);
            this.MinimumSize = new System.Drawing.Size(400, 100);
            this.Name = "ucCaptureSignature";
            this.Size = new System.Drawing.Size(400, 100);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

            }
        #endregion

        /// <summary>
        /// Signature for the OnException field, passing the sender and the exception.
        /// </summary>
        public delegate void del_OnException(object Sender, Exception E);
        }
    }
