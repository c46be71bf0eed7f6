/*
 * Shows quote records in a grid that can be searched and lets the user act on the focused row from
 * a popup menu. A quick search becomes an ILIKE filter on quote number or patient name, and the
 * grid is then reloaded. The popup menu opens patient records and clinical forms, and it marks the
 * quote as printed or not printed with a direct update. Each time the popup opens, the two print
 * items are enabled or disabled from the row's isprinted value. A token edit view info class
 * returns a zero size for every token.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using System;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors.ViewInfo;
using ClinicOffice.Properties;

namespace ClinicOffice
{
    public class ucGridQuotes : ucGrid2Base
    {
        public ucGridQuotes()
        {
            InitializeComponent();
        }

        public override void OnInitialize()
        {
            TableName = "quote";
            // The condition 1=0 matches no rows.
            LoadParameters = " v_quotes where 1=0 ";

            base.OnInitialize();
        }

        /// <summary>
        /// Reloads the data each time the control is activated, so changes made elsewhere show up.
        /// </summary>
        public override void OnActivated()
        {
            RefreshData();
        }

        /// <summary>
        /// Perform QuickSearch on grid
        /// </summary>
        /// <param name="SearchStr">Search pattern</param>
        public override void QuickSearch(string SearchStr)
        {
            // Trims first, so input made only of spaces clears the filter.
            SearchStr = SearchStr.Trim();

            itemSearchStr.Text = SearchStr;

            if (SearchStr == "")
            {
                FilterCondition = "";
            }
            else
            {
                // Doubles single quotes so the text stays inside the SQL literal, for example
                // O'Brien becomes O''Brien.
                string safeSearchStr = SearchStr.Replace("'", "''");

                // The filter starts with "and", so it is built to follow a where clause that
                // already exists.
                FilterCondition = " and (quote_number ILIKE '%" + safeSearchStr + "%' or patient_name ILIKE '%" + safeSearchStr + "%') ";
            }

            RefreshData();
        }

        // ****************** POPUP MENU  ****************** 

        protected override void BuildGridPopupMenu()
        {
            // Top Menus
            // Delete Record
            AddGridPopupMenu(Resources.DeleteRecord, Resources.DeleteRecordHelp, new EventHandler(OnDelete_Click));

            // Edit Record
            AddGridPopupMenu(Resources.EditRecord, Resources.EditRecord, new EventHandler(OnEditFormClick));

            // Sub Menus
            // Open Patient Record

            AddGridPopupMenu(Resources.OpenPatientRecord, Resources.OpenPatientRecord, new EventHandler(OnOpenPatientRecord));

            // Forms Related

            AddGridPopupSubMenu(0, Resources.FormsFiles);
            // These items are added to submenu 0 in order, and PreparePopupMenu and the print
            // handlers find the two print items by index, so adding or moving items here changes
            // which items those indices reach.
            AddGridPopupSubMenu(0, Resources.OpenClinicalPatientNotes, new EventHandler(OnOpenClinicalNotes));
            AddGridPopupSubMenu(0, Resources.ClinicalSummary, new EventHandler(OnOpenClinicalSummary));
            AddGridPopupSubMenu(0, "-");           
            
            // Prepare : the before popup event fires after this, so see the method PreparePopupMenu
            AddGridPopupSubMenu(0, Resources.MarkFileAsPrinted, new EventHandler(OnMarkAsPrinted));
            AddGridPopupSubMenu(0, Resources.MarkFileAsNotPrinted, new EventHandler(OnMarkAsNotPrintedClick));            
        }

        /// <summary>
        /// Convert.ToString turns a bool cell into "True" or "False" and a null cell into "", so an
        /// empty isprinted disables both print items.
        /// </summary>
        protected override void PreparePopupMenu()
        {
            // Called on Popup
            // Enables or disabled popup options

            PopupSubMenus[3].Enabled = Convert.ToString(Grid.GetRowCellValue(Grid.FocusedRowHandle, "isprinted")) == false.ToString();
            PopupSubMenus[4].Enabled = Convert.ToString(Grid.GetRowCellValue(Grid.FocusedRowHandle, "isprinted")) == true.ToString();
        }

        // ****************** Events ************************

        private void OnOpenPatientRecord(object Sender, EventArgs e)
        {
            // Opens the patient list and passes the focused row's patient name as text.
            parentForm.OpenPatientsList(false, 0, Grid.GetRowCellValue(Grid.FocusedRowHandle, "patient_name").ToString());
        }

        private void OnOpenClinicalNotes(object Sender, EventArgs e)
        {
            parentForm.OpenClinicalNotes("NG250", FocusedPerID);
        }

        private void OnOpenClinicalSummary(object Sender, EventArgs e)
        {
            parentForm.OpenClinicalSummary();
        }

        private void OnMarkAsPrinted(object Sender, EventArgs e)
        {
            // Disables the item before the update starts so it can't be clicked a second time
            // while the update runs.
            PopupSubMenus[3].Enabled = false;

            Cursor = Cursors.WaitCursor;
            // Lets the wait cursor paint before the database call blocks the UI thread.
            Application.DoEvents();

            try
            {
                int count = dbConnection.ExecuteCommand("update quote set isprinted=true, date_printed=timenow() where quoteid=" + Grid.GetRowCellValue(Grid.FocusedRowHandle, "id").ToString());

                // A message shows only when exactly one row changed, so a quote that isn't matched
                // gives no feedback.
                if (count == 1)
                {
                    XPMessageBox.Show("Marked as Printed");
                }
            }
            catch (Exception ex)
            {
                string message = dbConnection.GetDBError(ex);

                XPMessageBox.Show(Resources.ClinicalPatientNotesGridUCError + message);
            }

            // Reloads even after an error, so the grid shows the state stored in the database.
            RefreshData();
            Cursor = Cursors.Default;
        }

        private void OnMarkAsNotPrintedClick(object Sender, EventArgs e)
        {
            PopupSubMenus[4].Enabled = false;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                // Unlike the printed update, this update leaves date_printed as it is.
                int count = dbConnection.ExecuteCommand("update quote set isprinted=false where quoteid=" + Grid.GetRowCellValue(Grid.FocusedRowHandle, "id").ToString());

                if (count == 1)
                {
                    XPMessageBox.Show("Marked as Not Printed");
                }
            }
            catch (Exception ex)
            {
                string message = dbConnection.GetDBError(ex);

                XPMessageBox.Show(Resources.ClinicalPatientNotesGridUCError + message);
            }

            RefreshData();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The match is exact and case sensitive: "y", "yes", "true" and "t" match, but "Yes" or
        /// "1" do not. For example, a batch setting xpdent_quote_logged to "y" also sets isapproved
        /// to true through the appended text.
        /// </summary>
        protected override void OnBeforeBatchUpdateField(string fldname, string value, ref string update_sql)
        {
            // if XP Dent quote logged, make it 'approved'

            if (fldname == "xpdent_quote_logged" && (value == "y" || value == "yes" || value == "true" || value == "t"))
            {
                update_sql += ", isapproved = true";
            }

            // Called after the clause is appended, so the base method sees the extended
            // update_sql.
            base.OnBeforeBatchUpdateField(fldname, value, ref update_sql);

        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(ucGridQuotes));
            this.SuspendLayout();
            // 
            // itemFind
            // 
            resources.ApplyResources(this.itemFind, "itemFind");
            // 
            // itemSearchStr
            // 
            resources.ApplyResources(this.itemSearchStr, "itemSearchStr");
            // 
            // itemSearch
            // 
            resources.ApplyResources(this.itemSearch, "itemSearch");
            // 
            // itemRefresh
            // 
            resources.ApplyResources(this.itemRefresh, "itemRefresh");
            // 
            // itemHelp
            // 
            resources.ApplyResources(this.itemHelp, "itemHelp");
            // 
            // itemShowQuoteReport
            // 
            resources.ApplyResources(this.itemShowQuoteReport, "itemShowQuoteReport");
            // 
            // ucGridQuotes
            // 
            this.Name = "ucGridQuotes";
            this.BaseCaption = "Quotes";
            this.RecordType = eRecordType.Quote;
            this.RecordDesc = "quote";
            this.SuppressOpenRecord = this.SuppressNewRecord = this.SuppressDelRecord = false;
            this.ResumeLayout(false);

        }
        
    }

    public class MyTokenEditViewInfo : TokenEditViewInfo
    {
        public MyTokenEditViewInfo(RepositoryItem item) : base(item)
        {
        }

        /// <summary>
        /// Every token gets Size(0,0), whatever its text.
        /// </summary>
        protected override System.Drawing.Size CalcItemSizeCore(DevExpress.XtraEditors.TokenEditToken token)
        {
            return default(System.Drawing.Size);
        }
    }
}
