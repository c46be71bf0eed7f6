using System;
using COLib;

namespace ClinicOffice
{
    /// <summary>
    /// The dashboard designer: it sets up the program's facilities when it opens, for a new
    /// widget panel in the given row of the home page.
    /// </summary>
    public class FormCustomizeDashboard : DevExpress.XtraEditors.XtraForm
    {
        public int RowIndex { get; set; } = -1;

        public FormCustomizeDashboard()
        {
            Text = "Customize Dashboard";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CO.InitializeFacilities();
        }

        public static void CreateNewPanel(int RowIndex)
        {
            using (FormCustomizeDashboard frm = new FormCustomizeDashboard { RowIndex = RowIndex })
                frm.ShowDialog();
        }
    }
}
