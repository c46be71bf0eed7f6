using System;
using COLib;

namespace ClinicOffice
{
    /// <summary>
    /// The dashboard designer: it sets up the program's facilities when it opens, for a new
    /// widget panel in the given row of the home page, and shows the dashboard widget (ucDashboard)
    /// with the stored default dashboard.
    /// </summary>
    public class FormCustomizeDashboard : DevExpress.XtraEditors.XtraForm
    {
        public int RowIndex { get; set; } = -1;

        private readonly ucDashboard m_dashboard = new ucDashboard { Dock = System.Windows.Forms.DockStyle.Fill, DashbrdDB = new cDashbrd() };

        public FormCustomizeDashboard()
        {
            Text = "Customize Dashboard";
            Size = new System.Drawing.Size(1000, 650);
            Controls.Add(m_dashboard);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CO.InitializeFacilities();
            m_dashboard.RefreshData();
        }

        public static void CreateNewPanel(int RowIndex)
        {
            using (FormCustomizeDashboard frm = new FormCustomizeDashboard { RowIndex = RowIndex })
                frm.ShowDialog();
        }
    }
}
