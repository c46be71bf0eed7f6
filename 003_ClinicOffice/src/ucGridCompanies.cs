namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucGridCompanies.
    /// </summary>
    public partial class ucGridCompanies : ucGrid2Base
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
            this.BaseCaption = "Companies";
            this.BaseRecordTableName = "company";
            this.RecordType = eRecordType.Company;
            this.RecordDesc = "company";
            this.SuppressOpenRecord = this.SuppressNewRecord = this.SuppressDelRecord = false;
        }
        #endregion

        public ucGridCompanies() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid is reloaded after the base call so its rows show any change made through the
        /// new-record path.
        /// </summary>
        protected override void NewRecord()
        {
            base.NewRecord();
            this.RefreshGridData();
        }

        /// <summary>
        /// The grid is reloaded after opening so edits made from the opened record show in the
        /// list.
        /// </summary>
        protected override void OpenRecord()
        {
            base.OpenRecord();
            this.RefreshGridData();
        }
    }
}
