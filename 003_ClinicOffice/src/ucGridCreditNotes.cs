/*
 * Grid of credit notes on the "credit" table; InitializeComponent sets the caption, table name and
 * record type the base grid works from. Deleting is limited to administrators, and a quick search
 * keeps the previously selected record selected.
 */
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucGridCreditNotes.
    /// </summary>
    public partial class ucGridCreditNotes : ucGrid2Base
    {
        public ucGridCreditNotes() : base()
        {
            InitializeComponent();
        }

        protected override void OnMount()
        {
            base.OnMount();
        }


        protected override void DeleteRecord()
        {
            // Any level other than Administrator falls through to the message, so the base delete
            // never runs for those users.
            if (GlobalSettings.UserLevel == UserLevel.Administrator)
            {
                base.DeleteRecord();
                return;
            }

            MessageBox.Show("You cannot delete credit notes");

            return;
        }

        public override void QuickSearch(string SearchStr)
        {
            // The id is captured before the base search runs so it can be selected again
            // afterwards, e.g. id 42 selected before searching is reselected; a negative id skips
            // the reselect.
            long LastID = SelectedID;
            base.QuickSearch(SearchStr);
            if (LastID >= 0)
                SelectRow(LastID);
        }

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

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
            this.SuspendLayout();
            // 
            // ucGridCreditNotes
            // 
            this.Name = "ucGridCreditNotes";
            this.BaseCaption = "Credit Notes";
            this.BaseRecordTableName = "credit";
            this.RecordType = eRecordType.Credit;
            this.RecordDesc = "credit note";
            this.SuppressOpenRecord = this.SuppressNewRecord = this.SuppressDelRecord = false;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
