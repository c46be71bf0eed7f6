// Stand-in for DevExpress.XtraEditors.PopupContainerEdit and PopupContainerControl (DevExpress
// WinForms suite, not served here): a text edit whose drop-down (a click, or Alt+Down) shows the panel named in
// Properties.PopupControl below the edit (raising Properties.Popup); ClosePopup and CancelPopup close it (raising Closed).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>The panel a popup edit drops down; hidden on its form until then.</summary>
    public class PopupContainerControl : Panel
    {
        public PopupContainerControl() { Visible = false; }
        /// <summary>The edit that dropped the panel down last.</summary>
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    public class PopupContainerEdit : ButtonEdit
    {
        private ToolStripDropDown m_dropDown;

        public new Repository.RepositoryItemPopupContainerEdit Properties { get; } = new Repository.RepositoryItemPopupContainerEdit();

        public bool IsPopupOpen => m_dropDown != null && m_dropDown.Visible;

        public void ShowPopup()
        {
            var popup = Properties.PopupControl;
            if (popup == null || IsPopupOpen) return;
            popup.Parent?.Controls.Remove(popup);
            popup.Visible = true;
            popup.OwnerEdit = this;
            m_dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            m_dropDown.Items.Add(new ToolStripControlHost(popup) { Margin = Padding.Empty, AutoSize = false, Size = popup.Size });
            m_dropDown.Closed += (s, e) => Properties.RaiseClosed(new DevExpress.XtraEditors.Controls.ClosedEventArgs(m_cancelling ? DevExpress.XtraEditors.Controls.PopupCloseMode.Cancel : DevExpress.XtraEditors.Controls.PopupCloseMode.Normal));
            Properties.RaisePopup();
            m_dropDown.Show(this, new System.Drawing.Point(0, Height));
        }

        public void ClosePopup()
        {
            m_dropDown?.Close();
        }

        private bool m_cancelling;

        /// <summary>Closes the drop-down as cancelled.</summary>
        public void CancelPopup()
        {
            m_cancelling = true;
            try { m_dropDown?.Close(); } finally { m_cancelling = false; }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Down && e.Alt) ShowPopup();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ShowPopup();
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using System;

    public class RepositoryItemPopupContainerEdit : RepositoryItemTextEdit
    {
        public PopupContainerControl PopupControl { get; set; }
        /// <summary>Whether the drop-down shows a close button; the stand-in's closes on a click outside it.</summary>
        public bool ShowPopupCloseButton { get; set; } = true;
        /// <summary>Raised as the drop-down opens.</summary>
        public event EventHandler Popup;
        /// <summary>Raised once the drop-down has closed.</summary>
        public event Controls.ClosedEventHandler Closed;
        internal void RaisePopup() { Popup?.Invoke(this, EventArgs.Empty); }
        internal void RaiseClosed(Controls.ClosedEventArgs e) { Closed?.Invoke(this, e); }
    }
}
