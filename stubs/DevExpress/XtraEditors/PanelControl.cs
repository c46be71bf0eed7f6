// Stand-in for DevExpress.XtraEditors.PanelControl (DevExpress WinForms suite, not served here): a
// WinForms Panel; its Appearance's back colour colours it, and BorderStyles.NoBorder (or Default) draws no border.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, System.ComponentModel.ISupportInitialize
    {
        public PanelControl()
        {
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; };
        }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder || value == DevExpress.XtraEditors.Controls.BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        private DevExpress.XtraEditors.Controls.BorderStyles m_borderStyle;

        public void BeginInit() { }
        public void EndInit() { }
    }
}
