namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucGridSessions.
    /// </summary>
    public partial class ucGridSessions : ucGridBase
    {
        public ucGridSessions() : base()
        {
            
        }

        protected override void OnMount()
        {
            base.OnMount();
            RefreshGridData();
        }

        protected override void OpenRecord()
        {
            OpenSessionWizard(dgSession.RowId); 

            DevExpress.XtraGrid.Columns.GridColumn gridcol = dgSession.DefaultView.Columns["Acquired"];
            if (gridcol != null)
            {
                bool read_only = (bool)dgSession.VisibleRowValue("Acquired");

                dgSession.ReadOnly = read_only;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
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
            // ucGridSessions
            // 
            this.Name = "ucGridSessions";
		}
        #endregion
    }
}
