// Stand-in for DevExpress.XtraNavBar (DevExpress WinForms suite, not served here): a navigation
// bar of groups, each with clickable items.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Panel { }

    public class NavBarGroup : Component
    {
        public string Caption { get; set; }
    }

    public class NavBarItem : Component
    {
        public string Caption { get; set; }
    }

    public class NavBarLinkEventArgs : EventArgs { }
}
