namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucGridPOs.
    /// </summary>
    public partial class ucGridPOs : ucGridBase
    {
        public ucGridPOs() : base()
        {
        }

        protected override void OnMount()
        {
            base.OnMount();
        }

        #region Search Panel

        public override void QuickSearch(string SearchStr)
        {
            long LastID = dgPOs.RowId;
            dgPOs.QuickSearch(SearchStr);
            if (LastID >= 0)
                dgPOs.SelectRow(LastID, false, false);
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
            this.ResumeLayout(false);

        }
        #endregion
    }
}
