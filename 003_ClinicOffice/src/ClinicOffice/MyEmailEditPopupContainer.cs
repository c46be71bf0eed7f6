using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// The drop-down below an address box (MyEmailEdit) that shows its look-up, filtered by the address at the caret.
    /// </summary>
    public class MyEmailEditPopupContainer
    {
        private readonly MyEmailEdit m_edit;
        private readonly ToolStripDropDown m_dropDown = new ToolStripDropDown { AutoClose = false, Padding = Padding.Empty };

        /// <summary>Set when an address was just picked with Enter (the box then keeps the drop-down hidden as focus leaves).</summary>
        public bool Enter_Pressed { get; set; }

        public bool Visible { get { return m_dropDown.Visible; } }

        /// <summary>Whether the look-up shows any address.</summary>
        public bool IsDisplayingData { get { return m_edit.Lookup.CurrentView.DataRowCount > 0; } }

        public MyEmailEditPopupContainer(MyEmailEdit Edit)
        {
            m_edit = Edit;
            m_dropDown.Items.Add(new ToolStripControlHost(Edit.Lookup) { Margin = Padding.Empty, AutoSize = false, Size = new Size(300, 120) });
        }

        public void ShowEmailWindow()
        {
            m_edit.Lookup.Filter(m_edit.TextAtCaret);
            m_dropDown.Show(m_edit, new Point(0, m_edit.Height));
        }

        public void HideEmailWindow() { m_dropDown.Close(); }
    }
}
