// Stand-in for DevExpress.XtraEditors.HyperLinkEdit (DevExpress WinForms suite, not served here): a
// text edit holding a link (a web address); double-click opens it.
namespace DevExpress.XtraEditors
{
    public class HyperLinkEdit : TextEdit
    {
        public HyperLinkEdit()
        {
            DoubleClick += (s, e) => { if (Text.Trim() != "") System.Diagnostics.Process.Start(Text.Trim()); };
        }
    }
}
