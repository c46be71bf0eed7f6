// Stand-in for DevExpress.XtraEditors.PopupContainerEdit and PopupContainerControl (DevExpress
// WinForms suite, not served here): a text edit whose drop-down (a click, or Alt+Down) shows the panel named in
// Properties.PopupControl below the edit; ClosePopup closes it.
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
            m_dropDown.Show(this, new System.Drawing.Point(0, Height));
        }

        public void ClosePopup()
        {
            m_dropDown?.Close();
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
    public class RepositoryItemPopupContainerEdit : RepositoryItemTextEdit
    {
        public PopupContainerControl PopupControl { get; set; }
    }
}
