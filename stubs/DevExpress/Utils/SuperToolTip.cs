// Stand-in for DevExpress.Utils.SuperToolTip (DevExpress WinForms suite, not served here): a tool
// tip made of items (a title, lines), each with its text.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Utils
{
    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        public override string ToString() { return string.Join("\n", Items.Select(i => i.Text)); }
    }
}
