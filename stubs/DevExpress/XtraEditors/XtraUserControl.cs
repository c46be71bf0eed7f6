// Stand-in for DevExpress.XtraEditors.XtraUserControl (DevExpress WinForms suite, not served here):
// a WinForms UserControl with an Appearance.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public XtraUserControl()
        {
            Appearance.Changed += (s, e) =>
            {
                if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
                if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
                if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
            };
        }
    }
}
