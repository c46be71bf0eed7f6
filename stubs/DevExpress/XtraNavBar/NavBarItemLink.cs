// Stand-in for DevExpress.XtraNavBar.NavBarItemLink (DevExpress WinForms suite, not served here):
// one showing of a nav bar item in a group.
namespace DevExpress.XtraNavBar
{
    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
    }
}
