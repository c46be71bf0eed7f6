namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucGridSessions.
    /// </summary>
    public partial class ucGridSessions : ucGrid2Base
    {
        public ucGridSessions() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unlike the other grids, this one reloads its data on every mount.
        /// </summary>
        protected override void OnMount()
        {
            base.OnMount();
            RefreshGridData();
        }

        protected override void OpenRecord()
        {
            OpenSessionWizard(SelectedID); 

            // The read-only switch applies only when the grid has an Acquired column. The focused
            // row's cell must hold a bool, because the cast does not accept null.
            DevExpress.XtraGrid.Columns.GridColumn gridcol = gridView1.Columns["Acquired"];
            if (gridcol != null)
            {
                bool read_only = (bool)gridView1.GetFocusedRowCellValue("Acquired");

                gridControl1.ReadOnly = read_only;
            }
        }

        /// <summary>
        /// Opens the session's record through the controller (the program has no session editor, so nothing opens yet).
        /// </summary>
        private void OpenSessionWizard(long ID)
        {
            // IDs of zero or less are ignored. The null-conditional chain does nothing when there
            // is no main form or its controller is not a cController.
            if (ID > 0)
                (cGlobals.MainForm?.Controller as cController)?.ShowEditor(eRecordType.Session, ID);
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
            this.RecordType = eRecordType.Session;
            this.RecordDesc = "session";
		}
        #endregion
    }
}
