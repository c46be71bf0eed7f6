using System.Windows.Forms;

namespace DraraTix
{
    /// <summary>
    /// Handlers an editor can take on.
    /// </summary>
    public static class Edit
    {
        /// <summary>Ctrl+C copies the editor's selected text, or all of it when none is selected.</summary>
        public static void CopyToClipboardOnCtrlC_KeyDown(object sender, KeyEventArgs e)
        {
            var box = sender as TextBoxBase;
            if (box == null || !(e.Control && e.KeyCode == Keys.C) || box.Text.Length == 0)
                return;
            Clipboard.SetText(box.SelectionLength > 0 ? box.SelectedText : box.Text);
            e.Handled = true;
        }
    }
}
