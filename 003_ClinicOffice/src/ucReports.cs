using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;

using COLib;
using CO = COLib.CO;

using ClinicOffice.Plugin;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.XtraRichEdit.API.Native;

using ZenleVo;

namespace ClinicOffice
{
    public partial class ucReports : ucFrameBase
    {
        #region Construction

        public ucReports()
        {
            InitializeComponent();
        }
        public override void OnInitialize()
        {
            // Set the help URL.
            CurrentHelpURL = "http://go.vendor-site.example/#/what-to-watch-next/reports";

            // Ensure the colors in the grid GroupRow are readable...
            gridView.CustomDrawGroupRow += gridView_CustomDrawGroupRow;

            // (Re)bind the filter control each time we come here, so that we know we have
            // the latest options.
            RefreshFilterControl();

            // Refreshed after the filter control so the data loads against the rebound filter
            // options.
            RefreshData();
        }
        public override void OnDeactivated()
        {
            // Deactivating the frame drops the grid selection, so returning to it starts with no
            // rows selected.
            gridView.ClearSelection();
        }
        public override void OnDestroy()
        {
        }
        #endregion

        #region Methods
        public void RefreshData()
        {
            // Passes 0 as the report to select.
            RefreshData(0);
        }
        /// <summary>
        /// AutoExpandAllGroups is turned on before grouping is cleared, so any grouping applied
        /// afterwards shows its groups expanded.
        /// </summary>
        public void RefreshData(long select_report_id)
        {
            // Ungroup here.
            gridView.OptionsBehavior.AutoExpandAllGroups = true;
            gridView.ClearGrouping();
         }
        private void RefreshFilterControl()
        {
        }

        private void ApplyGrouping()
        {
        }
        private void gridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
        }
        private void bbiNewGridReport_ItemClick(object sender, EventArgs e)
        {
        }
        private void bbiNewDocTemplate_ItemClick(object sender, EventArgs e)
        {
        }
        private void bbiNewLayoutReport_ItemClick(object sender, EventArgs e)
        {
        }
        #endregion

        #region Properties
        private long SelectedID
        {
            get
            {
                long index = 0;
                return index;
            }
        }
        /// <summary>
        /// Each read builds a new list, so a caller can change the result without affecting later
        /// reads.
        /// </summary>
        private List<long> SelectedIDs
        {
            get
            {
                List<long> index = new List<long>();
                return index;
            }
        }
        /// <summary>
        /// Each read builds a new list as well.
        /// </summary>
        private List<DataRow> SelectedRows
        {
            get
            {
                List<DataRow> rows = new List<DataRow>();
                return rows;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Same order as OnInitialize, with the filter control first and then the data.
        /// </summary>
        private void btRefresh_Click(object sender, EventArgs e)
        {
            // Rebind the filter control, since a group was added or removed perhaps.
            RefreshFilterControl();

            // Regular refresh.
            RefreshData();
        }
        private void cmsGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        private void OnAssignCategory_Click(object sender, EventArgs e)
        {
        }
        private void miRunReport_Click(object sender, EventArgs e)
        {
        }
        private void miDesignReport_Click(object sender, EventArgs e)
        {
        }
        private void miEditReportSource_Click(object sender, EventArgs e)
        {
        }
        private void miCopyReport_Click(object sender, EventArgs e)
        {
        }
        private void miRename_Click(object sender, EventArgs e)
        {
        }
        private void miDelete_Click(object sender, EventArgs e)
        {
        }
        private void miExportTo_Click(object sender, EventArgs e)
        {
        }
        private void btImport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Import <param name="files"></param>
        /// </summary>
        private void ImportFiles(string[] files)
        {
        }
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
        }
        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
        }
        private void filteringUIContext1_QueryLookupData(object sender, DevExpress.Utils.Filtering.QueryLookupDataEventArgs e)
        {
        }

        /// <summary>
        /// Save field selection.
        /// </summary>
        private void FilteringUIContext1_FilterCriteriaChanged(object sender, DevExpress.Utils.Filtering.FilterCriteriaChangedEventArgs e)
        {
        }
        private void miEeditCategories_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Overridables
        public override void OnChangeNotification(cChangeInfo[] Infos)
        {
        }
        #endregion

        #region Utility Methods
        /**
         * @brief   Reloads default reports from the application-data folder.
         */
        public static void ImportDefaultReports()
        {
        }
        public static bool ReportExists(string ReportName)
        {
            return false;
        }
        public static bool ReportExists(string ReportName, long IgnoreID)
        {
            return false;
        }
        public static void ImportReportFile(string fn, eImportOperation ImportOp)
        {
        }
        /// <summary>
        /// ImportOp defaults to eImportOperation.PromptIfExists and ShowWorking defaults to false.
        /// </summary>
        public static void ImportReportFiles(string[] files, string WorkingMsg = "", bool ShowWorking = false, eImportOperation ImportOp = eImportOperation.PromptIfExists)
        {
        }
        public static void CreateNewLayoutReport()
        {
        }
        public static int GetImageIndex(short ReportTypeValue)
        {
            int index = 0;
            return index;
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
        }
        #endregion

    }
}
