// Stand-in for DevExpress.XtraNavBar (DevExpress WinForms suite, not served here): a navigation
// bar of groups, each with clickable items.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Panel
    {
        public System.Collections.Generic.List<NavBarGroup> Groups { get; } = new System.Collections.Generic.List<NavBarGroup>();
    }

    public class NavBarGroup : Component
    {
        public string Caption { get; set; }
    }

    public class NavBarItem : Component
    {
        public string Caption { get; set; }
        public object Tag { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
}
