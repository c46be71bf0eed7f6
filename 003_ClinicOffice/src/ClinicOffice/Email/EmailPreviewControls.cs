using System;
using System.Drawing;
using System.Windows.Forms;
using CO_Plugin.Email;

namespace ClinicOffice
{
    /// <summary>A reading control that can show its message again.</summary>
    public interface IItemRefresh
    {
        void RefreshReadingControl();
    }

    /// <summary>
    /// The e-mail frame's reading pane: the message's sender, recipients, subject and date above its
    /// text (the plain text, else the HTML part without its tags).
    /// </summary>
    public class EmailPreviewTextAndHtml : UserControl, IItemRefresh
    {
        private readonly Label lblHeader = new Label { Dock = DockStyle.Top, Height = 64, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly RichTextBox rtBody = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None };

        public EmailPreviewTextAndHtml()
        {
            Controls.Add(rtBody);
            Controls.Add(lblHeader);
        }

        public MailMessage Message { get; private set; }

        /// <summary>True from a fetch's start to PreviewCallbackComplete.</summary>
        public bool IsFetching { get; set; }

        public string HeaderText { get { return lblHeader.Text; } }
        public string BodyText { get { return rtBody.Text; } }

        public void Activate(MailMessage mm)
        {
            Message = mm;
        }

        public void RefreshWithNewReadingControl()
        {
            RefreshReadingControl();
        }

        public void RefreshReadingControl()
        {
            if (Message == null)
                return;
            lblHeader.Text = "From: " + Message.From + "\r\nTo: " + Message.To + "\r\nSubject: " + Message.Subject + "\r\n" + Message.Date.ToString("g");
            rtBody.Text = Message.BodyText != "" ? Message.BodyText : System.Text.RegularExpressions.Regex.Replace(Message.BodyHtml, "<[^>]*>", "");
        }

        public void PreviewCallbackComplete()
        {
            IsFetching = false;
        }

        public void SetFocusToTopOfDocument()
        {
            rtBody.SelectionStart = 0;
            rtBody.ScrollToCaret();
        }
    }

    /// <summary>Below the reading pane: the message's attached files (offline store only).</summary>
    public class EmailPreviewFooter : UserControl
    {
        private readonly Label lblAttachments = new Label { Dock = DockStyle.Fill };

        public EmailPreviewFooter()
        {
            Controls.Add(lblAttachments);
        }

        public void Activate(long id, MailMessage mm)
        {
            lblAttachments.Text = mm.Attachments.Count == 0 ? "" : "Attachments: " + string.Join(", ", mm.Attachments.ConvertAll(a => a.Name));
        }
    }

    /// <summary>A small progress note over the frame while mail is stored.</summary>
    public class MiniProgressDialog : Label
    {
        public bool IsVisible { get { return Visible; } set { Visible = value; } }

        public void ResetTextValue(string Text, bool Purple)
        {
            this.Text = Text;
            ForeColor = Purple ? Color.Purple : SystemColors.ControlText;
        }
    }

    /// <summary>Shows one of its child views at a time (the e-mail list as a grid or as icons).</summary>
    public class GridViewSwitcher : Panel
    {
        private int m_active;

        public int ActiveViewIndex
        {
            get { return m_active; }
            set
            {
                m_active = value;
                for (int i = 0; i < Controls.Count; i++)
                    Controls[i].Visible = i == value;
            }
        }
    }

    /// <summary>The e-mail list as icons: one item a row of the data set's first table, captioned by its subject.</summary>
    public class EmailIconView : ListView
    {
        private System.Data.DataSet m_ds;

        public object DataSource
        {
            get { return m_ds; }
            set { m_ds = value as System.Data.DataSet; RefreshItems(); }
        }

        public int FocusedIndex
        {
            get { return SelectedIndices.Count == 0 ? -1 : SelectedIndices[0]; }
            set { SelectedIndices.Clear(); if (value >= 0 && value < Items.Count) SelectedIndices.Add(value); }
        }

        public void RefreshItems()
        {
            Items.Clear();
            if (m_ds == null || m_ds.Tables.Count == 0)
                return;
            foreach (System.Data.DataRow r in m_ds.Tables[0].Rows)
                Items.Add(r.Table.Columns.Contains("Subject") ? r["Subject"].ToString() : r[0].ToString());
        }
    }

    /// <summary>A context menu with a title item (the grid's view and filter menu).</summary>
    public class TitledPopupMenu : ContextMenuStrip
    {
        public class TitleItemLink
        {
            private readonly ToolStripLabel m_label;
            internal TitleItemLink(ToolStripLabel label) { m_label = label; }
            public string Caption { get { return m_label.Text; } set { m_label.Text = value; } }
        }

        public System.Collections.Generic.List<TitleItemLink> TitleItemLinks { get; } = new System.Collections.Generic.List<TitleItemLink>();

        public TitledPopupMenu()
        {
            var title = new ToolStripLabel { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) };
            Items.Add(title);
            TitleItemLinks.Add(new TitleItemLink(title));
        }
    }

    /// <summary>The pop-up that shows more of a grid row than its cells do.</summary>
    public class PopupExtendedGridInfo : ToolStripDropDown
    {
        private readonly ToolStripLabel m_text = new ToolStripLabel();

        public PopupExtendedGridInfo(Control Owner)
        {
            Items.Add(m_text);
        }

        public bool ShowPopupShadow { get { return DropShadowEnabled; } set { DropShadowEnabled = value; } }

        public void ShowInfo(Control Control, Point Location, string Text)
        {
            m_text.Text = Text;
            Show(Control, Location);
        }
    }
}
