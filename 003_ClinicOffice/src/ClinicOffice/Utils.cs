using System.Drawing;
using DevExpress.XtraBars;

namespace ClinicOffice
{
    public static class Utils
    {
        /// <summary>Gives a popup menu the program's menu look (the system's menu font).</summary>
        public static void ApplyPopUpStyles(PopupMenu Menu)
        {
            Menu.Appearance.Font = SystemFonts.MenuFont;
        }
    }
}
