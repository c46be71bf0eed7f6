/*
 * Purchase-order grid on the "po" table; InitializeComponent sets its caption, table and record
 * type for the base grid, and QuickSearch selects the previous record again after searching.
 */
namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucGridPOs.
    /// </summary>
    public partial class ucGridPOs : ucGrid2Base
    {
        public ucGridPOs() : base()
        {
            InitializeComponent();
        }

        protected override void OnMount()
        {
            base.OnMount();
        }

        #region Search Panel

        public override void QuickSearch(string SearchStr)
        {
            // The id is saved before searching and reselected only when it is zero or above, e.g.
            // -1 leaves whatever selection the search produced.
            long LastID = SelectedID;
            base.QuickSearch(SearchStr);
            if (LastID >= 0)
                SelectRow(LastID);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucGridPOs
            // 
            this.Name = "ucGridPOs";
            this.BaseCaption = "Purchase Orders";
            this.BaseRecordTableName = "po";
            this.RecordType = eRecordType.PO;
            this.RecordDesc = "purchase order";
            this.SuppressOpenRecord = this.SuppressNewRecord = this.SuppressDelRecord = false;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
