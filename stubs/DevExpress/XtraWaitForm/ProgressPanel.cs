// Stand-in for DevExpress.XtraWaitForm.ProgressPanel (DevExpress WinForms suite, not served here): a panel
// that shows its caption and description while work goes on.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Label
    {
        string m_caption = "", m_description = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string Caption { get { return m_caption; } set { m_caption = value ?? ""; Text = (m_caption + "\n" + m_description).Trim(); } }
        public string Description { get { return m_description; } set { m_description = value ?? ""; Caption = m_caption; } }
    }
}
