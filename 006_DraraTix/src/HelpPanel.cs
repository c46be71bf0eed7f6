/*
 * A collapsible help strip for a screen: when collapsed, a one-line link panel (pnlSmall) is
 * shown, and when expanded, a larger panel (pnlBig) shows the help text with an icon and a close
 * button. Setting PanelState swaps which panel is visible. Through ConfigureHeightSettings it also
 * locks the control to the strip's height or restores the remembered expanded height, which
 * OnSizeChanged keeps updating as the user resizes. IconType picks a system icon or CustomImage,
 * filling 16- and 32-pixel image collections on first use. Links clicked in the help text are
 * passed on through OnLinkClicked, at most one per two seconds. A separate string list records
 * places.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenleVo;
using DraraTix;

namespace DraraTix
{
    public class HelpPanel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Signature of OnLinkClicked; LinkText is the link value of the hyperlink clicked inside
        /// the help text.
        /// </summary>
        public delegate void del_OnLinkClicked(object sender, string LinkText);

        private ePanelState m_panelState;
        private eIconType m_iconType;
        private int m_borderSize = 5;
        /// <summary>
        /// Height to return to when expanding; saved when collapsing and updated by user resizes
        /// while expanded.
        /// </summary>
        private int m_expandedHeight = 60;
        private Bitmap m_customImage;
        private bool m_canCollapse = true;
        /// <summary>
        /// True while PanelState is switching, so OnSizeChanged does not take the switch's own
        /// height changes as the user's.
        /// </summary>
        private bool m_changingState;
        /// <summary>
        /// Time of the last accepted help-text link click; the early start lets the first click
        /// through the two-second check.
        /// </summary>
        private DateTime m_lastHyperlinkClick = new DateTime(1900, 1, 1);

        private IContainer components;
        private BorderedPanel pnlBig;
        private PictureBox pbBig;
        private LabelControl label1;
        private PictureBox pbClose;
        private BorderedPanel pnlSmall;
        private HyperlinkLabel lbShow;
        private PictureBox pbSmall;
        /// <summary>
        /// 16-pixel icons for the collapsed strip; imageList2 holds the 32-pixel ones, both indexed
        /// by eIconType.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageList1;
        private DevExpress.Utils.ImageCollection imageList2;

        public HelpPanel()
        {
            InitializeComponent();
            // m_panelState starts at Expanded, the enum's default, so this assignment does run the
            // switch and shrinks the control to the strip.
            this.PanelState = ePanelState.Collapsed;
        }

        #region IconType

        /// <summary>
        /// Question to Error (0 to 3) are indexes into both image collections, so their order must
        /// match the adds in InitImageLists; Custom and None are never used as indexes.
        /// </summary>
        public enum eIconType
        {
            Question = 0,
            Information = 1,
            Warning = 2,
            Error = 3,
            Custom = 4,
            None = 5
        }

        void InitImageLists()
        {
            imageList1.Images.Add(this.ResizeBitmap(SystemIcons.Question.ToBitmap(), 16, 16));
            imageList1.Images.Add(this.ResizeBitmap(SystemIcons.Information.ToBitmap(), 16, 16));
            imageList1.Images.Add(this.ResizeBitmap(SystemIcons.Warning.ToBitmap(), 16, 16));
            imageList1.Images.Add(this.ResizeBitmap(SystemIcons.Error.ToBitmap(), 16, 16));

            imageList2.Images.Add(SystemIcons.Question.ToBitmap());
            imageList2.Images.Add(SystemIcons.Information.ToBitmap());
            imageList2.Images.Add(SystemIcons.Warning.ToBitmap());
            imageList2.Images.Add(SystemIcons.Error.ToBitmap());
        }

        /// <summary>
        /// Fits the image inside NewWidth by NewHeight, keeping its aspect ratio by using the
        /// smaller of the two ratios, so one side can come out shorter than asked. For example,
        /// 48x24 into 32x32 gives ratios 0.667 and 1.333; 0.667 is used, giving 32x16. Each call
        /// returns a new bitmap.
        /// </summary>
        Image ResizeBitmap(Image SrcImg, int NewWidth, int NewHeight)
        {
            //calculate aspect ratio
            float wRatio = (float)NewWidth / (float)SrcImg.Width;
            float hRatio = (float)NewHeight / (float)SrcImg.Height;
            float aRatio = hRatio < wRatio ? hRatio : wRatio;
            //calculate new dimensions based on aspect ratio
            int newWidth = (int)(SrcImg.Width * aRatio);
            int newHeight = (int)(SrcImg.Height * aRatio);
            //create new Bitmap
            Bitmap newImage = new Bitmap(newWidth, newHeight);
            //draw image with new dimensions on new Bitmap
            using (Graphics gr = Graphics.FromImage(newImage))
            {
                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gr.DrawImage(SrcImg, 0, 0, newWidth, newHeight);
            }
            //return Resulting Image
            return newImage;
        }

        [Browsable(true)]
        public eIconType IconType
        {
            get { return m_iconType; }
            set
            {
                m_iconType = value;
                // With no icon, both icons are hidden and the texts move left into their place.
                if (m_iconType == eIconType.None)
                {
                    pbSmall.Visible = false;
                    lbShow.Left = pbSmall.Left;

                    pbBig.Visible = false;
                    label1.Left = pbBig.Left;
                    // The label fills the panel less a 4-pixel margin and, when the close button
                    // shows, its width plus 4. With the designer's sizes, 493 - (6 + 32 + 4) - 4 -
                    // 18 = 429.
                    label1.Width = pnlBig.Width - label1.Left - 4 - (m_canCollapse ? pbClose.Width + 4 : 0);
                }
                else
                {
                    pbSmall.Visible = true;
                    lbShow.Left = pbSmall.Left + pbSmall.Width;

                    pbBig.Visible = true;
                    label1.Left = pbBig.Left + pbBig.Width + 4;
                    label1.Width = pnlBig.Width - label1.Left - 4 - (m_canCollapse ? pbClose.Width + 4 : 0);

                    // The image collections are filled lazily, the first time an icon is shown.
                    if (imageList1.Images.Count == 0)
                    {
                        this.InitImageLists();
                    }
                    if (m_iconType != eIconType.Custom)
                    {
                        pbBig.Image = imageList2.Images[(int)m_iconType];
                        pbSmall.Image = imageList1.Images[(int)m_iconType];
                    }
                    else
                    {
                        pbBig.Image = m_customImage;

                        if (m_customImage != null)
                        {
                            // The small icon is a fresh 16-pixel copy, made each time Custom is
                            // chosen.
                            pbSmall.Image = ResizeBitmap((Image)m_customImage, 16, 16);
                        }
                        else
                        {
                            pbSmall.Image = null;
                        }
                    }
                }
            }
        }
        #endregion

        [Browsable(true)]
        public string TextMain { get { return label1.Text; } set { label1.Text = value; } }

        [Browsable(true)]
        public Image CustomImage
        {
            get { return m_customImage; }
            set
            {
                // While Custom is shown, the pictures are cleared first, so they do not keep
                // showing the bitmap disposed just below.
                if (m_iconType == eIconType.Custom)
                {
                    pbSmall.Image = null;
                    pbBig.Image = null;
                }

                if (m_customImage != null)
                {
                    m_customImage.Dispose();
                }

                if (value == null)
                {
                    m_customImage = null;
                    pbBig.Image = null;
                    pbSmall.Image = null;
                }
                else
                {
                    m_customImage = new Bitmap(value);
                    // The stored copy is always 32x32 when the source is square: an exact 32x32
                    // source is copied, and any other size is fitted by ResizeBitmap, keeping its
                    // aspect ratio.
                    if (value.Width == 32 && value.Height == 32)
                    {
                        m_customImage = new Bitmap(value);
                    }
                    else
                    {
                        m_customImage = this.ResizeBitmap(value, 32, 32) as Bitmap;
                    }
                    // When another icon type is active, the image is only stored, to show once
                    // IconType is set to Custom.
                    if (m_iconType == eIconType.Custom)
                    {
                        pbBig.Image = m_customImage;
                        pbSmall.Image = this.ResizeBitmap((Image)m_customImage, 16, 16);
                    }
                }
            }
        }

        [Browsable(true)]
        public string TextCollapsed { get { return lbShow.Text; } set { lbShow.Text = value; } }

        /// <summary>Shows the panel expanded.</summary>
        public void Open() { PanelState = ePanelState.Expanded; }

        /// <summary>Shows the text of the help file, when there is one.</summary>
        public void LoadFormDescription(string FileName)
        {
            if (System.IO.File.Exists(FileName))
                TextMain = System.IO.File.ReadAllText(FileName);
        }

        /// <summary>A menu item's caption as a name: without its accelerator mark and trailing dots.</summary>
        public string get_TrimmedMenuItem(string Caption) { return Caption.Replace("&", "").TrimEnd('.', ' '); }

        public enum ePanelState
        {
            Expanded,
            Collapsed
        }

        [Browsable(true)]
        public ePanelState PanelState
        {
            get { return m_panelState; }
            set
            {
                if (m_panelState == value)
                {
                    return;
                }

                m_changingState = true;
                m_panelState = value;

                switch (m_panelState)
                {
                    case ePanelState.Expanded:
                        pnlBig.Visible = true;
                        pnlSmall.Visible = false;
                        break;
                    case ePanelState.Collapsed:
                        m_expandedHeight = this.Height;
                        pnlBig.Visible = false;
                        pnlSmall.Visible = true;
                        break;
                }

                this.ConfigureHeightSettings();

                m_changingState = false;

                if (!this.DesignMode)
                {
                    if (this.OnStateChanged != null)
                    {
                        this.OnStateChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(true)]
        public bool HideOnCollapse { get; set; } = false;

        /// <summary>The help text as rich text, as screens of another version set it up (the panel shows TextMain).</summary>
        public DevExpress.XtraRichEdit.RichEditControl RichEdit { get; } = new DevExpress.XtraRichEdit.RichEditControl();

        /// <summary>The panel's options, set up between BeginInit and EndInit as the designer does.</summary>
        public PanelOptions Option { get; } = new PanelOptions();

        /// <summary>
        /// BeginInit and EndInit do nothing, so calls made around setup have no effect.
        /// </summary>
        public class PanelOptions : System.ComponentModel.ISupportInitialize
        {
            public void BeginInit() { }
            public void EndInit() { }
        }

        private readonly System.Collections.Generic.List<string> m_history = new System.Collections.Generic.List<string>();

        /// <summary>Records a visited place; GetHistory lists the places newest first.</summary>
        public void AddHistory(string item)
        {
            // Duplicates are kept; each call adds a new first entry.
            m_history.Insert(0, item);
        }

        /// <summary>Sets the places listed to the links' targets, in order.</summary>
        public void SetItems(System.Collections.Generic.List<ZenleVo.cHyperLink> Items)
        {
            // Unlike AddHistory, this keeps the given order rather than putting the last one
            // first.
            m_history.Clear();
            foreach (ZenleVo.cHyperLink link in Items)
                m_history.Add(link.Link);
        }

        public System.Collections.Generic.List<string> GetHistory()
        {
            // A copy is returned, so callers cannot change the stored list.
            return new System.Collections.Generic.List<string>(m_history);
        }

        [Browsable(true)]
        public event EventHandler OnStateChanged;

        [Browsable(true)]
        public event del_OnLinkClicked OnLinkClicked;

        [Browsable(true)]
        public bool CanCollapse
        {
            get
            {
                return m_canCollapse;
            }
            set
            {
                m_canCollapse = value;
                pbClose.Visible = m_canCollapse;
                // Same width rule as IconType, so the label gives up or takes back the close
                // button's space.
                label1.Width = pnlBig.Width - label1.Left - 4 - ((m_canCollapse ? pbClose.Width + 4 : 0));
            }
        }

        [Browsable(true)]
        public int BorderSize
        {
            get { return m_borderSize; }
            set
            {
                m_borderSize = value;
                // Both panels are inset by the border on every side; the strip keeps a fixed
                // height of 28. At a width of 503 with border 5, each panel is 493 wide.
                pnlSmall.SetBounds(m_borderSize, m_borderSize, this.Width - m_borderSize * 2, 28);
                pnlBig.SetBounds(m_borderSize, m_borderSize, this.Width - m_borderSize * 2, this.Height - m_borderSize * 2);
                this.ConfigureHeightSettings();
            }
        }

        [Browsable(true)]
        public int ExpandedHeight
        {
            get { return m_expandedHeight; }
            set
            {
                m_expandedHeight = value;
                // While collapsed, the value is only stored, for the next expand.
                if (m_panelState == ePanelState.Expanded)
                {
                    this.Height = m_expandedHeight;
                }
                this.ConfigureHeightSettings();
            }
        }

        void ConfigureHeightSettings()
        {
            // The height is pinned by setting equal minimum and maximum, so the user cannot resize
            // it; with border 5, the height is 5 * 2 + 28 = 38.
            if (m_panelState == ePanelState.Collapsed)
            {
                this.Height = this.GetCollapsedHeight();
                this.MinimumSize = new Size(0, this.GetCollapsedHeight());
                this.MaximumSize = new Size(9999, this.GetCollapsedHeight());
            }
            else
            {
                // A maximum of 0,0 means no upper limit in WinForms. The minimum is set before the
                // height, so a stored height below it is raised to it.
                this.MinimumSize = new Size(0, this.GetMinExpandedHeight());
                this.MaximumSize = new Size(0, 0);
                this.Height = m_expandedHeight;
            }
        }

        int GetCollapsedHeight()
        {
            return m_borderSize * 2 + pnlSmall.Height;
        }
        int GetMinExpandedHeight()
        {
            // Uses pnlBig's current height, which follows the control's height through its
            // anchors.
            return m_borderSize * 2 + pnlBig.Height;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Centres the large icon vertically: a 50-pixel panel and 32-pixel icon give Top = 25
            // - 16 = 9.
            pbBig.Top = pnlBig.Height / 2 - pbBig.Height / 2;

            // Only heights the user makes while expanded, not below the minimum, become the
            // remembered expanded height.
            if (!m_changingState && m_panelState == ePanelState.Expanded && this.Height >= this.GetMinExpandedHeight())
            {
                m_expandedHeight = this.Height;
            }
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            // With HideOnCollapse, the whole control is hidden and PanelState stays Expanded, so
            // it is still expanded when shown again.
            if(this.HideOnCollapse)
            {
                this.Visible = false;
            }
            else
            {
                this.PanelState = ePanelState.Collapsed;
            }
        }

        private void lbShow_LinkClicked(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            this.PanelState = ePanelState.Expanded;
        }

        private void label1_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            // Clicks arriving within two seconds of the last accepted one are dropped, so a
            // repeated click does not open the link twice.
            if (cDateTime.GetSecsElapsed(m_lastHyperlinkClick) < 2)
            {
                return;
            }
            m_lastHyperlinkClick = DateTime.Now;

            if (this.OnLinkClicked != null)
            {
                OnLinkClicked(this, e.Link);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Both panels sit at 5,5 inside a 503x60 control, giving the default 5-pixel border. The
        /// strip is 28 high, and the big panel is 50 high and anchored on all sides, so it grows
        /// with the control. Only visibility, set by PanelState, decides which panel shows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HelpPanel));
            this.imageList1 = new DevExpress.Utils.ImageCollection();
            this.imageList2 = new DevExpress.Utils.ImageCollection();
            this.pnlSmall = new BorderedPanel();
            this.lbShow = new HyperlinkLabel();
            this.pbSmall = new PictureBox();
            this.pnlBig = new BorderedPanel();
            this.pbClose = new PictureBox();
            this.label1 = new LabelControl();
            this.pbBig = new PictureBox();
            this.pnlSmall.SuspendLayout();
            ((ISupportInitialize)(this.pbSmall)).BeginInit();
            this.pnlBig.SuspendLayout();
            ((ISupportInitialize)(this.pbClose)).BeginInit();
            ((ISupportInitialize)(this.pbBig)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // imageList2
            // 
            this.imageList2.ImageSize = new Size(32, 32);
            this.imageList2.TransparentColor = Color.Transparent;
            // 
            // pnlSmall
            // 
            this.pnlSmall.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlSmall.BackColor = SystemColors.Info;
            this.pnlSmall.BorderColor = SystemColors.ControlLight;
            this.pnlSmall.Controls.Add(this.lbShow);
            this.pnlSmall.Controls.Add(this.pbSmall);
            this.pnlSmall.Location = new Point(5, 5);
            this.pnlSmall.Name = "pnlSmall";
            this.pnlSmall.Size = new Size(493, 28);
            this.pnlSmall.TabIndex = 1;
            // 
            // lbShow
            // 
            this.lbShow.AutoSize = true;
            this.lbShow.Location = new Point(24, 7);
            this.lbShow.Name = "lbShow";
            this.lbShow.Size = new Size(153, 13);
            this.lbShow.TabIndex = 1;
            this.lbShow.TabStop = true;
            this.lbShow.Text = "Click for help with this screen...";
            this.lbShow.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lbShow_LinkClicked);
            // 
            // pbSmall
            // 
            this.pbSmall.Location = new Point(6, 6);
            this.pbSmall.Name = "pbSmall";
            this.pbSmall.Size = new Size(16, 16);
            this.pbSmall.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbSmall.TabIndex = 0;
            this.pbSmall.TabStop = false;
            // 
            // pnlBig
            // 
            this.pnlBig.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlBig.BackColor = SystemColors.Info;
            this.pnlBig.BorderColor = SystemColors.ControlLight;
            this.pnlBig.Controls.Add(this.pbClose);
            this.pnlBig.Controls.Add(this.label1);
            this.pnlBig.Controls.Add(this.pbBig);
            this.pnlBig.Location = new Point(5, 5);
            this.pnlBig.Name = "pnlBig";
            this.pnlBig.Size = new Size(493, 50);
            this.pnlBig.TabIndex = 0;
            // 
            // pbClose
            // 
            this.pbClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pbClose.Cursor = Cursors.Hand;
            this.pbClose.Image = (Image)resources.GetObject("pbClose.Image");
            this.pbClose.Location = new Point(475, 4);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new Size(14, 14);
            this.pbClose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 2;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new EventHandler(this.pbClose_Click);
            // 
            // label1
            // 
            this.label1.AllowHtmlString = true;
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.label1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.label1.AutoEllipsis = true;
            this.label1.AutoSizeMode = LabelAutoSizeMode.None;
            this.label1.Location = new Point(44, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(445, 39);
            this.label1.TabIndex = 1;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.label1_HyperlinkClick);
            // 
            // pbBig
            // 
            this.pbBig.Location = new Point(6, 10);
            this.pbBig.Name = "pbBig";
            this.pbBig.Size = new Size(32, 32);
            this.pbBig.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbBig.TabIndex = 0;
            this.pbBig.TabStop = false;
            // 
            // HelpPanel
            // 
            this.Controls.Add(this.pnlSmall);
            this.Controls.Add(this.pnlBig);
            this.Name = "HelpPanel";
            this.Size = new Size(503, 60);
            this.pnlSmall.ResumeLayout(false);
            this.pnlSmall.PerformLayout();
            ((ISupportInitialize)(this.pbSmall)).EndInit();
            this.pnlBig.ResumeLayout(false);
            this.pnlBig.PerformLayout();
            ((ISupportInitialize)(this.pbClose)).EndInit();
            ((ISupportInitialize)(this.pbBig)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
	}
}
