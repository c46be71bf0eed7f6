using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>Text put into a memo as the abbreviations lookup inserts it.</summary>
    public static class MemoEditExtensions
    {
        /// <summary>Puts the text in place of the memo's selection (at the caret when nothing is selected) and moves the caret after it.</summary>
        public static void InsertFormattedTextReplace(this MemoEdit Memo, string Text)
        {
            int start = Memo.SelectionStart;
            Memo.Text = Memo.Text.Remove(start, Memo.SelectionLength).Insert(start, Text);
            Memo.SelectionStart = start + Text.Length;
        }
    }
}
