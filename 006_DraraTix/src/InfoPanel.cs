using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DraraTix
{
    /// <summary>
    /// A strip with an image, a message (HTML links allowed) and an optional link at the right. A
    /// click on a link in the message or on the right-hand link raises OnLinkClicked with the link
    /// value.
    /// </summary>
    public class InfoPanel : XtraUserControl
    {
        public delegate void del_OnLinkClicked(object sender, string LinkText);

        public enum eSystemImage
        {
            Information,
            Exclamation,
            Error,
            Question
        }

        public enum eMessageType
        {
            /// <summary>The message alone, no image.</summary>
            Text,
            /// <summary>The message with the image.</summary>
            SystemImage
        }

        private eSystemImage m_systemImage;
        private eMessageType m_messageType = eMessageType.SystemImage;
        private Image m_infoImage;
        private readonly PictureBox pbImage;
        private readonly LabelControl lbInfo;
        private readonly HyperlinkLabel lbLink;

        public event del_OnLinkClicked OnLinkClicked;

        public InfoPanel()
        {
            pbImage = new PictureBox { Dock = DockStyle.Left, Width = 24, SizeMode = PictureBoxSizeMode.CenterImage };
            lbInfo = new LabelControl { Dock = DockStyle.Fill, AutoSizeMode = LabelAutoSizeMode.None, TextAlign = ContentAlignment.MiddleLeft };
            lbLink = new HyperlinkLabel { Dock = DockStyle.Right, Visible = false, TextAlign = ContentAlignment.MiddleRight };
            lbInfo.HyperlinkClick += (s, e) => RaiseLinkClicked(e.Link);
            lbLink.HyperlinkClick += (s, e) => RaiseLinkClicked(e.Link);
            this.Controls.Add(lbInfo);
            this.Controls.Add(lbLink);
            this.Controls.Add(pbImage);
            this.SystemImage = eSystemImage.Information;
        }

        /// <summary>A control a screen places on the panel (a button) lies above the panel's own message.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != lbInfo && e.Control != lbLink && e.Control != pbImage)
                e.Control.BringToFront();
        }

        void RaiseLinkClicked(string link)
        {
            if (OnLinkClicked != null)
                OnLinkClicked(this, link);
        }

        /// <summary>The message; with AllowHtmlString, "&lt;href=value&gt;text&lt;/href&gt;" and "&lt;link&gt;text&lt;/link&gt;" parts are links.</summary>
        public string InfoText { get { return lbInfo.Text; } set { lbInfo.Text = value; } }

        /// <summary>Empties the message.</summary>
        public void Clear() { InfoText = ""; }

        /// <summary>The panel as an alert: the warning picture, shown.</summary>
        public void DefaultAlertState() { SystemImage = eSystemImage.Exclamation; Visible = true; }

        private readonly ToolTip m_tip = new ToolTip();
        /// <summary>The tip shown over the message; empty shows none.</summary>
        public void SetTip(string Tip) { m_tip.SetToolTip(lbInfo, Tip ?? ""); }

        public override string Text { get { return InfoText; } set { InfoText = value; } }

        public bool AllowHtmlString { get { return lbInfo.AllowHtmlString; } set { lbInfo.AllowHtmlString = value; } }

        /// <summary>An own image; shown in place of the system image until SystemImage is set again.</summary>
        public Image InfoImage
        {
            get { return m_infoImage; }
            set { m_infoImage = value; pbImage.Image = value; }
        }

        public eSystemImage SystemImage
        {
            get { return m_systemImage; }
            set
            {
                m_systemImage = value;
                Icon icon = value == eSystemImage.Error ? SystemIcons.Error
                    : value == eSystemImage.Exclamation ? SystemIcons.Exclamation
                    : value == eSystemImage.Question ? SystemIcons.Question
                    : SystemIcons.Information;
                pbImage.Image = new Bitmap(icon.ToBitmap(), 16, 16);
            }
        }

        public eMessageType MessageType
        {
            get { return m_messageType; }
            set { m_messageType = value; pbImage.Visible = value == eMessageType.SystemImage; }
        }

        /// <summary>The caption shown (the message).</summary>
        public string Caption { get { return InfoText; } set { InfoText = value; } }
        /// <summary>The button at the right (the link) and whether it shows.</summary>
        public string ButtonText { get { return m_buttonText; } set { m_buttonText = value; if (ButtonTextVisible) LinkText = value; } }
        public bool ButtonTextVisible { get { return lbLink.Visible; } set { LinkText = value ? m_buttonText : null; } }
        private string m_buttonText;
        /// <summary>The panel draws attention to itself (it shows its link).</summary>
        public bool HasAnimation { get; set; }
        /// <summary>The text of the link at the right; null or empty hides it.</summary>
        public string LinkText
        {
            get { return lbLink.Text; }
            set { lbLink.Text = value; lbLink.Visible = !string.IsNullOrEmpty(value); }
        }

        public Image LinkButtonImage { get { return lbLink.Image; } set { lbLink.Image = value; } }

        /// <summary>Where the right-hand link is, in this panel's coordinates.</summary>
        public Rectangle LinkButtonRectangle { get { return lbLink.Bounds; } }

        public int BorderSizeLeft { get { return Padding.Left; } set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); } }
        public int BorderSizeTop { get { return Padding.Top; } set { Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); } }
        public int BorderSizeRight { get { return Padding.Right; } set { Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom); } }
        public int BorderSizeBottom { get { return Padding.Bottom; } set { Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value); } }
    }
}
