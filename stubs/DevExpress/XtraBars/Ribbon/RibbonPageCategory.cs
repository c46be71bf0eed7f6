// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageCategory (DevExpress WinForms suite, not served
// here): a named, coloured set of ribbon pages shown together.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCategory
    {
        public string Text { get; set; }
        public Color Color { get; set; }
        public bool Visible { get; set; } = true;
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
    }
}
