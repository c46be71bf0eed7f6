namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucGridCompanies.
    /// </summary>
    public partial class ucGridCompanies : ucGridBase
    {

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // ucGridCompanies
            // 
            this.Name = "ucGridCompanies";
        }
        #endregion

        public ucGridCompanies() : base()
        {
            InitializeComponent();
        }

        protected override void NewRecord()
        {
            EditCompanyWizard(CO3RecordWizardOp.Insert, 0, 0);
            this.RefreshGridData();
        }

        protected override void OpenRecord()
        {
            EditCompanyWizard(CO3RecordWizardOp.Update, dgCompanies.RowId, dgCompanies.RowguId);
            this.RefreshGridData();
        }
    }
}
