/*
 * Shows the stored reports in a list view, filtered by a category list box, and lets the user run,
 * design, copy, rename, delete, export, import and categorise them. A change of category calls
 * RefreshData(), which turns the selection into a record id, queries active reports through the
 * default database and refills listView1. Each row becomes an item whose Tag is a ListItem holding
 * the report type and its category ids, and the context-menu handlers read that Tag back. Static
 * members import report files through RecordWizard, seed default reports according to
 * GlobalSettings.Default and check whether a report name is taken. The view type and the selected
 * category are read from and written to GlobalSettings.UserSettings, so they carry over between
 * sessions.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucReports.
    /// </summary>
    public partial class ucReports : ucFrameBase
    {
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when disposing is true; on the finalizer path
            // only the base class runs.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            // base.Dispose runs on both paths so that ucFrameBase can release its own resources.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Basic Constructor
        /// </summary>
        public ucReports()
        {
            // This must run first, because the switch below sets properties on listView1 and on
            // the menu items that it creates.
            InitializeComponent();

            // Stored codes map 1 to SmallIcon, 2 to List and 3 to Details, and any other value, 0
            // included, to LargeIcon. The matching menu item is checked so the menu shows the
            // current view. GetViewType defaults to 1, so a user with nothing stored starts in
            // SmallIcon.
            switch (this.GetViewType())
            {
                case 1: this.listView1.View = System.Windows.Forms.View.SmallIcon;
                    this.miSmallIcons.Checked = true;
                    break;
                case 2: this.listView1.View = System.Windows.Forms.View.List;
                    this.miListView.Checked = true;
                    break;
                case 3: this.listView1.View = System.Windows.Forms.View.Details;
                    this.miDetails.Checked = true;
                    break;
                default:
                    this.listView1.View = System.Windows.Forms.View.LargeIcon;
                    this.miLargeIcons.Checked = true;
                    break;
            }

            // The list view frame is shown or hidden together with the new-grid-report button.
            fraListView.Visible = (btnNewGridReport.Visible);
        }

        #endregion

        #region OnMount/OnUnMount
        /// <summary>
        /// Adds nothing to ucFrameBase's mount handling.
        /// </summary>
        protected override void OnMount()
        {
            base.OnMount();
        }

        /// <summary>
        /// Turns one parsed RSS item into a list entry with its title and icon index. The item
        /// itself goes into Tag so a handler can recover it from the entry.
        /// </summary>
        private void rss_OnParseRssItem(object sender, ZenleVo.RssItem Item)
        {
            System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(
                Item.Title,
                Item.IconIndex
                );

            lvi.Tag = Item;

            rss.Items.Add(lvi);
        }

        /// <summary>
        /// Adds nothing to ucFrameBase's unmount handling.
        /// </summary>
        protected override void OnUnMount()
        {
            base.OnUnMount();
        }
        #endregion

        /// <summary>
        /// Returns 0 for every report type, so each row built in RefreshData gets the first image
        /// in the list view's image list.
        /// </summary>
        public static int GetImageIndex(short ReportTypeValue)
        {
            return 0;
        }

        #region extra private functions

        /// <summary>
        /// Registers two named 16x16 images in the fiRibbon filter image list. The ShowGroups image
        /// depends on whether listView1 has any groups at that moment: accept when there is at
        /// least one group, DeleteRecord when there are none.
        /// </summary>
        private void Init_ListView()
        {
            AddNameToFilterImageList("TwoColumns", fiRibbon, Generic.ByteArrayToImage(CO3.CO3Resources.TYPE_16x16), 16, 16);

            AddNameToFilterImageList("ShowGroups", fiRibbon, listView1.Groups.Count > 0 ? Properties.Resources.accept : Properties.Resources.DeleteRecord, 16, 16);
        }

        /// <summary>
        /// Persists the view code under "ReportListView_View", and the constructor's switch reads
        /// it back through GetViewType. miShowGroups_Click writes the codes 0 to 3 with the same
        /// mapping.
        /// </summary>
        private void SetViewType(int view_type)
        {
            GlobalSettings.UserSettings.set("ReportListView_View", view_type);
        }

        private int GetViewType()
        {
            return GlobalSettings.UserSettings.GetInteger("ReportListView_View", 1);
        }



        /// <summary>
        /// Rebuilds the category list box in one of two modes. In category mode it binds to the
        /// report-category table and its items are DataRowView rows. In fixed mode it lists three
        /// upper-cased labels, and RefreshData maps their positions to special ids. When the
        /// setting is off, the second block below does nothing.
        /// </summary>
        private void RefreshReportCats()
        {
            // Captures the RecordID of the current selection before repopulating, because
            // repopulating replaces the items. A value of 0 means nothing was selected.
            long LastID = 0;
            if (lbxReportCat.SelectedIndex >= 0)
                LastID = (long)((DataRowView)PSPostcodeLookup.Generic.ListItem_RowValue(lbxReportCat.SelectedItem))["RecordID"];

            if (GlobalSettings.ShowReportCategories)
            {
                PSPostcodeLookup.Generic.PopulateListBox(GlobalsCO3.TableReportCategory, "ReportCategory", "RecordID", lbxReportCat,
                    GlobalsCO3.ViewReportCategory, SortColumn: "ReportCategory");

                // Restores the category saved by lbxReportCat_SelectedIndexChanged. The default of
                // -1 means nothing was saved, and the lookup is then skipped.
                long TagID = GlobalSettings.UserSettings.GetLong("SelectedReportCat", -1);
                if (TagID >= 0)
                {
                    int ListIndex = Generic.LocateComboBoxByTag(lbxReportCat, TagID);
                    lbxReportCat.SelectedIndex = ListIndex;
                }

                // Falls back to the first category when the restore left no selection and the list
                // has items.
                if (lbxReportCat.SelectedIndex < 0 && lbxReportCat.Items.Count>0)
                    lbxReportCat.SelectedIndex = 0;
            }
            else
            {
				// Item order is significant: index 0 is all reports, 1 is emailed reports and 2 is
				// contact reports, matching the switch in RefreshData().
				lbxReportCat.Items.Clear();
				lbxReportCat.Items.Add(GlobalsCO3.AllReports.ToUpper());
				lbxReportCat.Items.Add(GlobalsCO3.EmailedReports.ToUpper());
				lbxReportCat.Items.Add(GlobalsCO3.ContactReports.ToUpper());

                // Restores the index saved under "ReportCatIndex", with 0 (all reports) as the
                // default.
                lbxReportCat.SelectedIndex = GlobalSettings.UserSettings.GetInteger("ReportCatIndex", 0);
            }

            if (GlobalSettings.ShowReportCategories)
            {
                // A selection made before this refresh wins over the saved one. For example, if
                // LastID is 7, the row with RecordID 7 is selected even when the setting points to
                // another category. When LastID is 0, the selection already made is kept.
                if (lbxReportCat.Items.Count > 0)
                    lbxReportCat.SelectedIndex = LastID != 0 ? Generic.LocateComboBoxByID(lbxReportCat, LastID) : lbxReportCat.SelectedIndex;
                else
                    lbxReportCat.SelectedIndex = -1;

                // With no category selected, the filter controls are reset.
                if (lbxReportCat.SelectedIndex == -1)
                    FilterControlFormReset();
            }
        }

        /// <summary>
        /// Turns the current category selection into a report id and passes it to the overload
        /// below.
        /// </summary>
        public void RefreshData()
        {
            // Returns without a message when the user lacks ReadOnly access, and leaves the list
            // as it is.
            if (!CheckPrivilege(ePrivilegeAccess.ReadOnly))
                return;

            long RecordId = 0;

            // In category mode the id is the RecordID of the selected row.
            if (GlobalSettings.ShowReportCategories && lbxReportCat.SelectedIndex >= 0)
                RecordId = (long)((DataRowView)PSPostcodeLookup.Generic.ListItem_RowValue(lbxReportCat.SelectedItem))["RecordID"];
            else
            switch (lbxReportCat.SelectedIndex)
            {
                // In fixed mode, no selection gives -1 and index 0 gives 0 (all reports). Indices
                // 1 and 2 give the special ids defined on Report, and any higher index falls back
                // to reading RecordID from the item.
                case -1: RecordId = -1; break;
                case 0: RecordId = 0; break;
                case 1: RecordId = Report.EMAILED_REPORT_ID; break;
                case 2: RecordId = Report.CONTACT_REPORT_ID; break;
                default: RecordId = (long)((DataRowView)PSPostcodeLookup.Generic.ListItem_RowValue(lbxReportCat.SelectedItem))["RecordID"]; break;
            }

            RefreshData(RecordId);
        }

        /// <summary>
        /// Masks the frame while loading. GlobalsCO3.GetActiveReportsSQL builds the query from the
        /// id, and the list is rebuilt inside BeginUpdate/EndUpdate so it repaints once.
        /// </summary>
        public void RefreshData(long select_report_id)
        {
            fraListView.Mask();
            // The database object serves one query and is disposed straight after. The DataView it
            // returned is then walked below.
            ObrizoDB __tmpObrizoDB = DataLayer.DefaultDatabase;
            DataView dv = __tmpObrizoDB.GetDataView(
                GlobalsCO3.GetActiveReportsSQL(select_report_id, GlobalsCO3.TableReports)
                );
            __tmpObrizoDB.Dispose();

            // BeginUpdate stops repainting while the items are cleared, re-added and sorted.
            // EndUpdate is called only after the sort.
            listView1.BeginUpdate();
            listView1.Items.Clear();

            // Holds the row whose RecordID equals select_report_id. If several rows match, the
            // last one is kept.
            DataRow drowSelected = null;

            foreach (DataRowView drowview in dv)
            {
                DataRow drow = drowview.Row;

                long report_id = (long)drow["RecordID"];

                ListItem itmItem = new ListItem();

                if (report_id == select_report_id)
                    drowSelected = drow;

                // The report type is parsed from the ReportData text. Any exception, including the
                // cast failing when ReportData is DBNull, leaves the type as "PLAIN", so every
                // item's Data holds a string that the menu handlers can convert.
                try { itmItem.Data = ReportLayoutHelper.GetReportType((string)drow["ReportData"]); }
                catch
                { itmItem.Data = "PLAIN"; }

                // Runs one stored-procedure call for each report, with the id appended to the
                // command text, so N reports cost N+1 queries. Each returned category RecordId is
                // added as a string to the item's Groups.
                DataList __dataListReport_Cats___ = DataLayer.DefaultDatabase.ExecuteDataList("EXEC emgGetReportCategoriesForReport " + report_id);
                try
                {
                    int CatIndex = 0;

                    foreach (DataRow row in __dataListReport_Cats___)
                    {
                        itmItem.Groups.Add(((long)row["RecordId"]).ToString());
                        CatIndex++;
                    }
                }
                finally
                {
                    // The finally block disposes the category list even when a cast inside the
                    // loop throws.
                    __dataListReport_Cats___.Dispose();
                    __dataListReport_Cats___ = null;
                }

                // The columns are, in order, the name, the raw ReportData, the description and the
                // modified date. The date is in short-date form, or an empty string when the
                // column is DBNull.
                ListViewItem lvi = new ListViewItem(
                    new string[] {	(string)drow["ReportName"],
									  (string)drow["ReportData"],
									(string)drow["ReportDescription"],

													  drow["ModifiedDate"]==DBNull.Value?"":((DateTime)drow["ModifiedDate"]).ToShortDateString()
									  },
                    GetImageIndex((short)drow["ReportType"])
                    );
                // The menu handlers cast Tag back to ListItem and read Data to decide how to run,
                // design or edit the report.
                lvi.Tag = itmItem;

                listView1.Items.Add(lvi);
            }

            // Sorting happens before EndUpdate, so the sorted order is drawn in a single repaint.
            listView1.Sort();
            listView1.EndUpdate();

            // Shows the number of rows the query returned, which equals the number of items added.
            ViewCountLabel.Text = dv.Count.ToString();

            fraListView.UnMask();
        }


        #endregion

        #region Events

        #region Top Ribbon Events

        /// <summary>
        /// Clears the mounted controls and the workspace, then mounts a grid-design host built with
        /// id 0 and makes it the desktop's selected navigator control.
        /// </summary>
        private void bbiNewGridReport_ItemClick(object sender, System.EventArgs e)
        {
            removeMountedControl();
            removeMountedControl();
            removeMountedControl();
            FlushWorkspace();

            ucReportGridDesignHost ucReportGridDesignHost = new ucReportGridDesignHost(0);
            FrameControlMounter.MountControl(ucReportGridDesignHost);
            GlobalSettings.Desktop.SelectedNavigatorControl = ucReportGridDesignHost;
        }

        private void bbiNewDocTemplate_ItemClick(object sender, System.EventArgs e)
        {
            GlobalSettings.Desktop.NewDocument(false);
        }

        private void bbiNewLayoutReport_ItemClick(object sender, System.EventArgs e)
        {
            // Delegates to the static helper, which prefills the new layout report from the
            // desktop's selected report.
            CreateNewLayoutReport();
        }

        private void btRefresh_Click(object sender, System.EventArgs e)
        {
            RefreshData();
        }
        #endregion

        #region ListView Events

        private void cmsListView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // All four checks are cleared each time the menu opens. Nothing here restores them
            // from the selected item, so every opening starts with them unchecked.
            miStatic.Checked = miDynamicLifestate.Checked = miDynamic.Checked = miShowGroups.Checked = false;
        }

        private void cmsListView_ViewClick(object sender, System.EventArgs e)
        {
            // Only the first selected item is changed, even when several are selected.
            if (listView1.SelectedItems.Count > 0)
            {
                ListViewItem lvi = listView1.SelectedItems[0];

                // The sender is compared with each menu item to find which one was clicked. The
                // dynamic-lifestate entry passes the extra "HIDE_BLANKS" option to SetFormatType.
                if (sender == this.miDynamic) ReportLayoutHelper.SetFormatType(lvi, "DYNAMIC");
                if (sender == this.miDynamicLifestate) ReportLayoutHelper.SetFormatType(lvi, "DYNAMIC", "HIDE_BLANKS");
                if (sender == this.miStatic) ReportLayoutHelper.SetFormatType(lvi, "STATIC");
                // Copies the menu item's check state at the time of the click onto the item.
                if (sender == this.miShowGroups) lvi.ReportShowGroups = miShowGroups.Checked;
            }

        }


        /// <summary>
        /// With several items selected, each one is displayed whatever its type. With one item, the
        /// type taken from its Tag decides the path. If none of the three type checks matches,
        /// nothing happens.
        /// </summary>
        private void miRunReport_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
                return;

            if (listView1.SelectedItems.Count > 1)
            {
                foreach (ListViewItem lvi in listView1.SelectedItems)
                    lvi.Report_Display();
                return;
            }


            ListViewItem myItem = listView1.SelectedItems[0];

            // Data is the type string stored by RefreshData ("PLAIN" on fallback), converted here
            // to an eReportDesign.
            eReportDesign eRD = (eReportDesign)myItem.ReportHelper.GetReportType((string)((ListItem)myItem.Tag).Data);

            // A DevExpress report takes over the workspace: mounted controls are cleared, and the
            // object returned by Report_Display, if not null, becomes the selected navigator
            // control.
            if (ReportLayoutHelper.IsDevExpressReport(eRD))
            {
                removeMountedControl();
                removeMountedControl();
                removeMountedControl();
                FlushWorkspace();

                object o = myItem.Report_Display();
                if (o != null)
                    GlobalSettings.Desktop.SelectedNavigatorControl = o;
                return;
            }

            if (ReportLayoutHelper.IsDynamicReport(eRD))
            {
                myItem.Report_Display();
                return;
            }

            if (ReportLayoutHelper.IsStaticReport(eRD))
            {
                myItem.Report_Display();
                return;
            }
        }

        /// <summary>
        /// Works only with a single selection. Static reports are refused with a warning, and a
        /// type that matches none of the three checks falls through to Report_Design at the end.
        /// </summary>
        private void miDesignReport_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
                return;

            if (listView1.SelectedItems.Count > 1)
                return;

            ListViewItem myItem = listView1.SelectedItems[0];

            eReportDesign eRD = (eReportDesign)myItem.ReportHelper.GetReportType((string)((ListItem)myItem.Tag).Data);

            if (ReportLayoutHelper.IsDevExpressReport(eRD))
            {
                removeMountedControl();
                removeMountedControl();
                removeMountedControl();
                FlushWorkspace();

                object o = myItem.Report_Design();

                if (o != null)
                    GlobalSettings.Desktop.SelectedNavigatorControl = o;
                return;
            }

            if (ReportLayoutHelper.IsDynamicReport(eRD))
            {
                myItem.Report_Design();
                return;
            }

            if (ReportLayoutHelper.IsStaticReport(eRD))
            {
                UIMisc.ShowWarningMessage(strings.msg_report_cannot_be_designed);
                return;
            }

            myItem.Report_Design();
        }

        /// <summary>
        /// The checks run in order and the first match wins. The source type is checked before the
        /// format type, so a report with ReportType above 0 always opens in the source editor.
        /// </summary>
        private void miEditReportSource_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
                return;

            if (listView1.SelectedItems.Count > 1)
                return;

            ListViewItem myItem = listView1.SelectedItems[0];

            // The importer writes 0 as ReportType for .prn and .htm files, so those reports skip
            // this branch and are routed by format type.
            if (myItem.SelectedReport.ReportType > 0)
            {
                myItem.Report_SOURCE_Edit();
                return;
            }

            if (ReportLayoutHelper.IsDevExpressReport(myItem.ReportFormatType))
            {
                myItem.Report_LAYOUT_Edit();
                return;
            }

            if (ReportLayoutHelper.IsDynamicReport(myItem.ReportFormatType))
            {
                myItem.Report_Design();
                return;
            }

            if (ReportLayoutHelper.IsStaticReport(myItem.ReportFormatType))
            {
                myItem.Report_WebDesigner();
                return;
            }
        }

        /// <summary>
        /// Asks for a new name, prefilled with the current one. The name is checked against every
        /// row of the reports table before the copy is made. Cancelling the dialog does nothing.
        /// </summary>
        private void miCopyReport_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
                return;

            if (listView1.SelectedItems.Count > 1)
                return;

            ListViewItem myItem = listView1.SelectedItems[0];

            PSGetString Dlg = new PSGetString("Copy Report to", myItem.SelectedReport.ReportName);
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                string ReportName = (string)Dlg.Record["Value"];

                if (ReportExists(ReportName))
                {
                    UIMisc.ShowWarningMessage(strings.msg_report_name_exists);
                    return;
                }

                myItem.Report_Duplicate(ReportName);
            }
        }

        private void miRename_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
                return;

            if (listView1.SelectedItems.Count > 1)
                return;

            // Starts in-place label editing of the single selected item.
            listView1.SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// With several items selected, the ids are packed into XML, their names are fetched in one
        /// call for the confirmation, and everything is deleted in one stored-procedure call. With
        /// one item, the item's own report is deleted.
        /// </summary>
        private void miDelete_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
                return;

            if (listView1.SelectedItems.Count > 1)
            {
                // The XML id list is appended directly to the EXEC text of both stored-procedure
                // calls below.
                string xml = GlobalsCO3.CreateXmlForReportIdList(listView1.SelectedItems);
                string reportnames = DataLayer.DefaultDatabase.ExecuteValue("EXEC emgGetReportNamesForXmlList " + xml).ToString();

                if (!UIMisc.AskCustomQuestion(strings.q_delete_report + ": " + reportnames, strings.t_delete_report))
                    return;

                // The wait dialog shows the count, and the parameterless call at the end closes
                // it.
                Generic.UIManager_WaitDialog("Deleting " + listView1.SelectedItems.Count + " reports...");
                DataLayer.DefaultDatabase.ExecuteNonQuery("EXEC emgDeleteReportForXmlList " + xml);

                // The list is refreshed before the message, so the deleted reports are already
                // gone when it appears.
                RefreshData();

                UIMisc.ShowInfoMessage(strings.msg_reports_deleted + ": " + reportnames);

                Generic.UIManager_WaitDialog();
                return;
            }
            // lvi is still read after RefreshData clears the list. The detached item keeps its
            // Text, which the final message uses.
            ListViewItem lvi = listView1.SelectedItems[0];

            if (!UIMisc.AskCustomQuestion(strings.q_delete_report + ": " + lvi.Text, strings.t_delete_report))
                return;

            lvi.SelectedReport.DeleteReport();

            RefreshData();

            UIMisc.ShowInfoMessage(strings.msg_report_deleted + ": " + lvi.Text);
        }



        /// <summary>
        /// Each selected item is exported in turn. With nothing selected, the loop does nothing.
        /// </summary>
        private void miExportTo_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem lvi in listView1.SelectedItems)
                lvi.Report_Export();
        }


        /// <summary>
        /// ImportFiles runs only when the dialog returns at least one file.
        /// </summary>
        private void btImport_Click(object sender, System.EventArgs e)
        {
            string[] files;

            files = UIMisc.OpenFilesDialog(strings.t_select_report, "XML file(*.xml)|*.xml|Print File(*.prn)|*.prn|All files(*.*)|*.*", "*.xml");

            if (files != null && files.Length > 0)
                ImportFiles(files);
        }
        #endregion

        /// <summary>
        /// Each file is imported with Ask, so an existing report name prompts the user. The list is
        /// refreshed once at the end. files_count counts every path passed in, including files
        /// whose extension ImportReportFile does not handle. It picks one of three messages: none,
        /// one, or a formatted count.
        /// </summary>
        private void ImportFiles(string[] files)
        {
            int files_count = 0;

            foreach (string s in files)
            {
                ImportReportFile(s, eReportImportOp.Ask);
                files_count++;
            }

            if (files_count > 0)
                RefreshData();

            switch (files_count)
            {
                case 0: UIMisc.ShowInfoMessage(strings.msg_no_reports_were_imported); break;
                case 1: UIMisc.ShowInfoMessage(strings.msg_one_file_imported); break;
                default: UIMisc.ShowInfoMessage(strings.msg_x_files_imported, files_count); break;
            }
        }

        /// <summary>
        /// Ctrl+A selects every item. SuppressKeyPress keeps the key from reaching the control
        /// afterwards.
        /// </summary>
        private void listView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.A && e.Control)
            {
                foreach (ListViewItem lvi in listView1.Items)
                    lvi.Selected = true;
                listView1.Focus();
                e.SuppressKeyPress = true;
                return;
            }
        }

        #region Drag and Drop

        /// <summary>
        /// Handles two kinds of drag data. For a BaseATC wrapper whose source list box is the
        /// sender, the effect is set to None so nothing is dropped onto its own source. For list
        /// view sub-items whose owning ListView is the sender, a message box is shown instead.
        /// </summary>
        private void lbxReportCat_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (sender == null || e == null || e.Data == null)
                return;

            object source;

            if (e.Data.GetDataPresent(typeof(BaseATC)))
            {
                source = e.Data.GetData(typeof(BaseATC));
                ListBox lbxSource = (ListBox)(((BaseATC)source).CobraControl.Key);

                if (sender == lbxSource)
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                return;
            }


            if (e.Data.GetDataPresent(typeof(ListViewItem.ListViewSubItemCollection)))
            {
                source = e.Data.GetData(typeof(ListViewItem.ListViewSubItemCollection));

                if (((ListViewItem.ListViewSubItemCollection)source).Owner.ListView == sender)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("You can't drag an item item onto the same listbox.", "Report Categories", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
            }
        }

        /// <summary>
        /// For BaseATC data, a source row is found, the category update permission is checked, Copy
        /// pastes and Move moves, and the effect is then reset. For report items dragged from
        /// listView1, each selected report is added to the category under the cursor.
        /// </summary>
        private void lbxReportCat_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            ListBox targetListBox = sender as ListBox;	// The move/copy target ListBox.
            DataRow row = null;	// The DataRow to be moved/copied.

            if (e.Data.GetDataPresent(typeof(BaseATC)))
            {
                BaseATC baseATC = e.Data.GetData(typeof(BaseATC)) as BaseATC;
                ListBox sourceListBox = (ListBox)baseATC.CobraControl.Key;

                // The helper's stored drag-source row for the target list box is tried first. Only
                // when it returns null is the row read from the drag data.
                row = ListBoxHelper.GetDragSourceRow(sender as ListBox);

                if (row != null)
                {
                    #region userCanChange
                    // Check wheter user can change the Category.
                    if (sourceListBox.ValueMember == GlobalsCO3.TableReportCategory && Generic.CanUpdateRecord(GlobalsCO3.TableReportCategory, row["RecordId"].ToString()) == false)
                        return;
                    #endregion

                    // In this branch only a Copy effect leads to an action. Move is acted on only
                    // in the branch below.
                    if ((e.Effect & System.Windows.Forms.DragDropEffects.Copy) != 0)
                        PasteEffect(row, targetListBox);
                }
                else if ((row = GetDragSourceDataRow(e.Data)) != null)
                {
                    #region userCanChange
                    // Check wheter user can change the Category.
                    if (sourceListBox.ValueMember == GlobalsCO3.TableReportCategory && Generic.CanUpdateRecord(GlobalsCO3.TableReportCategory, row["RecordId"].ToString()) == false)
                        return;
                    #endregion

                    // need to check the drag move/copy effect, but drag cursor remains the last.
                    if ((e.Effect & System.Windows.Forms.DragDropEffects.Copy) != 0)
                        PasteEffect(row, targetListBox);
                    else
                    {
                        if ((e.Effect & System.Windows.Forms.DragDropEffects.Move) != 0)
                            MoveEffect(sender, e);
                    }

                }

                // The effect is reset once the BaseATC drop has been handled.
                e.Effect = System.Windows.Forms.DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(ListViewItem.ListViewSubItemCollection)))
            {
                // Report items are accepted only by the category list box, and only when the
                // effect is exactly Copy.
                if (targetListBox.Name != "lbxReportCat")
                    return;

                if (e.Effect != System.Windows.Forms.DragDropEffects.Copy)
                    return;


                ListViewItem.ListViewSubItemCollection lvis = (ListViewItem.ListViewSubItemCollection)e.Data.GetData(typeof(ListViewItem.ListViewSubItemCollection));

                if (lvis.Owner.ListView != listView1)
                    return;

                // e.X and e.Y are in screen coordinates. They are converted to client coordinates
                // to find the category under the cursor, and IndexFromPoint gives -1 when no item
                // is there.
                int SelIndex = targetListBox.IndexFromPoint(targetListBox.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                if (SelIndex >= 0)
                {
                    // Only DataRowView items (category mode) can take reports. In fixed mode the
                    // items are strings, and the cast yields null.
                    DataRowView drv = targetListBox.Items[SelIndex] as DataRowView;
                    if (drv == null)
                        return;
                    // The category id column name is prefixed with the category table name, as in
                    // miShowGroups_Click.
                    long ReportCatId = (Int64)drv[GlobalsCO3.TableReportCategory + "_RecordId"];

                    foreach (ListViewItem lvi in listView1.SelectedItems)
                    {
                        // Items whose group header text equals the target category id are skipped.
                        // Every other item is repositioned in listView1 and linked to the
                        // category.
                        if (lvi.Group == null || ((ListGroup)lvi.Group).Header != ReportCatId.ToString())
                        {
                            System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);

                            // If no item is found at the drop coordinates, the report is appended;
                            // otherwise it is inserted right after the item found.
                            ListViewItem itmTarget = listView1.GetItemAt(point.X, point.Y);

                            if (itmTarget == null)
                                listView1.Items.Add((ListViewItem)lvi);
                            else
                                listView1.Items.Insert(itmTarget.Index + 1, lvi);

                            // Runs one stored-procedure call per report, with both ids appended to
                            // the command text.
                            DataLayer.DefaultDatabase.ExecuteNonQuery(
                                "EXEC emgAddToReportCategory " + ReportCatId + ", " + lvi.ReportId);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Stays at (-3,-3) until the first left-button press, and is then overwritten on each
        /// press.
        /// </summary>
        private System.Drawing.Point m_DownPoint = new System.Drawing.Point(-3, -3);

        private void listView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                m_DownPoint.X = e.X;
                m_DownPoint.Y = e.Y;
                // Builds a square DRAG_PIXEL wide, centred on the press point. For example, with a
                // DRAG_PIXEL of 4 and a press at (10,10), the rectangle is (8,8,4,4) and contains
                // (10,10), so the press point is kept. If the rectangle is too small to contain
                // the point, the point becomes Point.Empty.
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle((m_DownPoint.X - (GlobalsCO3.DRAG_PIXEL / 2)), (m_DownPoint.Y - (GlobalsCO3.DRAG_PIXEL / 2)), GlobalsCO3.DRAG_PIXEL, GlobalsCO3.DRAG_PIXEL);
                if (rect.Contains(e.X, e.Y))
                    m_DownPoint = e.Location;
                else
                    m_DownPoint = System.Drawing.Point.Empty;
            }
        }

        private void listView1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // On every move with the left button held, the press point and the current point
                // go to the helper with GlobalsCO3.DRG, and the helper decides whether a drag
                // starts.
                ListBoxHelper.LBDragDrop(GlobalsCO3.DRG, new DRGevent(m_DownPoint.X, m_DownPoint.Y, e.X, e.Y), true);
            }

        }

        #endregion

        /// <summary>
        /// Remembers the selected category id (-1 when none), opens the category editor and
        /// rebuilds the list. It then selects the same category again if one was selected before.
        /// </summary>
        private void miEditorReportCats_Click(object sender, System.EventArgs e)
        {
            long sel_index = PSPostcodeLookup.Generic.GetSelectedRecordID(lbxReportCat, -1);

            EditReportCatSettings(GlobalsCO3.TableReportCategory, GlobalsCO3.ViewReportCategory);

            RefreshReportCats();

            if (sel_index >= 0)
                SelectReportCategory(sel_index, false);
        }

        /// <summary>
        /// The current view is saved first, with the constructor's codes: 3 Details, 0 LargeIcon, 2
        /// List, 1 SmallIcon.
        /// </summary>
        private void miShowGroups_Click(object sender, System.EventArgs e)
        {
            if (listView1.View == System.Windows.Forms.View.Details) SetViewType(3);
            if (listView1.View == System.Windows.Forms.View.LargeIcon) SetViewType(0);
            if (listView1.View == System.Windows.Forms.View.List) SetViewType(2);
            if (listView1.View == System.Windows.Forms.View.SmallIcon) SetViewType(1);

            PSPostcodeLookup.Generic.WizardPool_RecordCallBack(TabRef, 0, 0, GlobalsCO3.TableReportCategory, true);

            // Groups are rebuilt from the category list, keyed by the id string with the category
            // name as header. This happens only in category mode, because the loop casts each item
            // to DataRowView.
            listView1.Groups.Clear();

            if (GlobalSettings.ShowReportCategories)
            foreach (DataRowView drv in lbxReportCat.Items)
            {
                string category_name = (string)drv[GlobalsCO3.TableReportCategory + "_ReportCategory"];
                long category_id = (Int64)drv[GlobalsCO3.TableReportCategory + "_RecordId"];
                listView1.Groups.Add(category_id.ToString(), category_name);
            }

            // Inverts the stored SHOWGROUPS flag. Its default is true, so the first click stores
            // false. The callback runs again and the list is reloaded.
            GlobalSettings.UserSettings.set("SHOWGROUPS", !GlobalSettings.UserSettings.GetBoolean("SHOWGROUPS", true));
            PSPostcodeLookup.Generic.WizardPool_RecordCallBack(TabRef, 0, 0, GlobalsCO3.TableReportCategory, true);

            RefreshData();
        }

        #endregion

        #region defaults

        #region report category changed

        /// <summary>
        /// Saves the RecordId of the newly selected category and then reloads the reports. A
        /// selection set in code by RefreshReportCats also raises this event, so it reloads too.
        /// </summary>
        private void lbxReportCat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lbxReportCat.SelectedIndex != -1)
                GlobalSettings.UserSettings.set("SelectedReportCat", PSPostcodeLookup.Generic.ListItem_RowValue(lbxReportCat, "RecordId"));

            RefreshData();
        }
        #endregion

        /// <summary>
        /// Counts existing default reports: rows whose ReportData is 'ELINE', plus, for TelvoVia or
        /// Telderex, type-1 rows under that default's path prefix. A count of zero triggers an
        /// import that skips existing names. After that, a one-time import guarded by a stored flag
        /// overwrites existing reports.
        /// </summary>
        public static void ImportDefaultReports()
        {
            CurrentDefault default_type = GlobalSettings.Default;

            long lELINE__ = (long)DataLayer.DefaultDatabase.ExecuteValue(
                "SELECT COUNT(*) FROM " + GlobalsCO3.TableReports + " WHERE ReportData='ELINE'"
                );

            if (default_type == CurrentDefault.TelvoVia) lELINE__ += (long)DataLayer.DefaultDatabase.ExecuteValue(
                    "SELECT COUNT(*) FROM " + GlobalsCO3.TableReports + " WHERE ReportData like './TelvoVia/%' AND ReportType='1'"
                    );
            if (default_type == CurrentDefault.Telderex) lELINE__ += (long)DataLayer.DefaultDatabase.ExecuteValue(
                    "SELECT COUNT(*) FROM " + GlobalsCO3.TableReports + " WHERE ReportData like './Telderex/%' AND ReportType='1'"
                    );

            if (lELINE__ == 0)
            {
                switch (default_type)
                {
                    case CurrentDefault.TelvoVia:
                        // Takes every file in the Reports folder under the default document path.
                        string[] files = System.IO.Directory.GetFiles(
                            GlobalsCO3.GetShortPath(CO3Path.DefaultDocPath,
                                                    GlobalsCO3.FileShortPath.CO3RootPath) + "\\Reports");

                        if (files != null)
                            GlobalsCO3.ImportReportFiles(files, false, eReportImportOp.Ignore);

                        break;

                    case CurrentDefault.Telderex:

                        // The array has four slots and slot 0 stays null. ImportReportFiles skips
                        // null entries, so three files are imported.
                        string[] files2 = new string[4];
                        files2[1] = GlobalsCO3.DefaultAppDataRootPathTelderex + "\\Reports\\05130032 - Letter with standard header.co3";
                        files2[2] = GlobalsCO3.DefaultAppDataRootPathTelderex + "\\Reports\\05130032 - SHORT Admin Information Form.co3";
                        files2[3] = GlobalsCO3.DefaultAppDataRootPathTelderex + "\\Reports\\Alex_Sam_BIRTHDAY.co3";

                        GlobalsCO3.ImportReportFiles(files2, false, eReportImportOp.Ignore);
                        // Clearing the flag means the block below repeats the same import with
                        // Overwrite in this same call whenever GlobalsCO3.IS_DEFAULT_TELDEREX()
                        // returns true.
                        GlobalSettings.Set_IMPORTED_DEFAULT_REPORTS_TELDEREX(false);
                        break;
                }

            }

            // The whole Reports folder is imported with Overwrite and the flag is then set, so
            // later calls skip this block.
            if (default_type == CurrentDefault.TelvoVia)
            {
                if (!GlobalSettings.Get_IMPORTED_DEFAULT_REPORTS_CYB())
                {
                    string[] files = System.IO.Directory.GetFiles(GlobalsCO3.GetShortPath(CO3Path.DefaultDocPath, GlobalsCO3.FileShortPath.CO3RootPath) + "\\Reports");

                    if (files != null)
                    {
                        GlobalsCO3.ImportReportFiles(files, false, eReportImportOp.Overwrite);
                        GlobalSettings.Set_IMPORTED_DEFAULT_REPORTS_CYB(true);
                    }
                }
            }
            else if (GlobalsCO3.IS_DEFAULT_TELDEREX())
            {
                if (!GlobalSettings.Get_IMPORTED_DEFAULT_REPORTS_TELDEREX())
                {
                    string[] files2 = new string[4];
                    files2[1] = GlobalsCO3.DefaultAppDataRootPathTelderex + "\\Reports\\05130032 - Letter with standard header.co3";
                    files2[2] = GlobalsCO3.DefaultAppDataRootPathTelderex + "\\Reports\\05130032 - SHORT Admin Information Form.co3";
                    files2[3] = GlobalsCO3.DefaultAppDataRootPathTelderex + "\\Reports\\Alex_Sam_BIRTHDAY.co3";

                    GlobalsCO3.ImportReportFiles(files2, false, eReportImportOp.Overwrite);
                    GlobalSettings.Set_IMPORTED_DEFAULT_REPORTS_TELDEREX(true);
                }
            }
        }
        #endregion

        #region Static Report Methods

        /// <summary>
        /// Passing 0 as IgnoreID means no record is excluded from the check.
        /// </summary>
        public static bool ReportExists(string ReportName)
        {
            return ReportExists(ReportName, 0);
        }

        /// <summary>
        /// Counts rows whose ReportName matches exactly. A nonzero IgnoreID excludes that record,
        /// so an existing report can be checked against all the others. The condition builder
        /// supplies the WHERE clause, and the COUNT result is cast to long.
        /// </summary>
        public static bool ReportExists(string ReportName, long IgnoreID)
        {
            Generic g = new Generic(false);
            g.AddEqualsCondition("ReportName", ReportName);
            if (IgnoreID != 0)
                g.AddNotEqualsCondition("RecordId", IgnoreID);
            ObrizoDB __tmpObrizoDB = DataLayer.DefaultDatabase;
            object o = __tmpObrizoDB.ExecuteValue("SELECT COUNT(*) FROM " + GlobalsCO3.TableReports + g.GetWhereStatement);
            __tmpObrizoDB.Dispose();
            if ((long)o > 0L)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Chooses the path by file extension. A .prn file is saved as a plain report with no
        /// conversion, and a .htm file as a plain report with conversion format 2. A file with the
        /// CO3 extension has its first record imported into the reports table. Any other extension
        /// does nothing.
        /// </summary>
        public static void ImportReportFile(string fn, eReportImportOp ImportOp)
        {
            if (fn.EndsWith(".prn"))
            {
                FileTextFile ftf = new FileTextFile(fn);
                ftf.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read);
                string text = ftf.GetRoot();
                ftf.Close();

                RecordWizard rwiz = new RecordWizard(GlobalsCO3.TableReports,
                                                    CO3RecordWizardOp.Save, false, -1, 0, 0);
                rwiz.SetDefaultField("ReportData", text);
                rwiz.SetDefaultField("ReportType", "0"); //plain report
                rwiz.SetDefaultField("ConvertToFormat", "0"); //don't convert
                rwiz.SetDefaultField("ReportName", System.IO.Path.GetFileNameWithoutExtension(fn));
                string id = rwiz.ShowWizard();
                return;
            }

            if (fn.EndsWith(".htm"))
            {
                FileTextFile ftf = new FileTextFile(fn);
                ftf.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read);
                string text = ftf.GetRoot();
                ftf.Close();

                RecordWizard rwiz = new RecordWizard(GlobalsCO3.TableReports,
                                                    CO3RecordWizardOp.Save, false, -1, 0, 0);
                rwiz.SetDefaultField("ReportData", text);
                rwiz.SetDefaultField("ReportType", "0"); //plain report, not dynamic
                rwiz.SetDefaultField("ConvertToFormat", "2"); //convert
                rwiz.SetDefaultField("ReportName", System.IO.Path.GetFileNameWithoutExtension(fn));
                string id = rwiz.ShowWizard();
                return;
            }

            if (fn.EndsWith(GlobalsCO3.CO3FileExtension))
            {
                CO3File file = new CO3File(fn);
                file.Load();

                // Only the first record of the file is used, and only if it comes from the reports
                // table.
                if (file.Records == null || file.Records.Count == 0)
                    return;

                DataRow drow = file.Records[0];

                if (drow.Table.TableName != GlobalsCO3.TableReports)
                    return;

                // The name comes from the record's ReportName without its extension, or from the
                // file name when that column is missing or DBNull.
                string ReportName = "";
                if (drow.Table.Columns["ReportName"] != null && drow["ReportName"] != DBNull.Value)
                {
                    ReportName = System.IO.Path.GetFileNameWithoutExtension(drow["ReportName"].ToString());
                }
                else
                {
                    ReportName = System.IO.Path.GetFileNameWithoutExtension(fn);
                }

                ObrizoDB __tmpObrizoDB = DataLayer.DefaultDatabase;
                // An existing report is looked up by exact name, with the name passed through
                // SqlLiteral.
                DataRow drowOld = __tmpObrizoDB.GetDataRow("SELECT * FROM " + GlobalsCO3.TableReports + " WHERE ReportName=" + CO3Misc.SqlLiteral(ReportName));
                __tmpObrizoDB.Dispose();

                // If the name exists and the op is Ask, the user chooses: Yes overwrites, No
                // imports as a new record, Cancel skips. With any other op, Ignore skips,
                // Overwrite keeps the existing row and every other op imports as new. If the name
                // does not exist, a new record is created.
                if (drowOld != null && ImportOp == eReportImportOp.Ask)
                {
                    System.Windows.Forms.DialogResult answer = DevExpress.XtraEditors.XtraMessageBox.Show(
                        "There is already a report named: '" + ReportName + "'\n" +
                        "Do you wish to overwrite this existing report?\n\n" +
                        "Press Yes to overwrite\n" +
                        "Press No to import with new GUID\n" +
                        "Press Cancel to ignore",
                        "Report Exists",
                        System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                        System.Windows.Forms.MessageBoxIcon.Question);
                    if (answer == System.Windows.Forms.DialogResult.Cancel)
                        return;
                    if (answer == System.Windows.Forms.DialogResult.No)
                        drowOld = null;
                }
                else
                {
                    if (drowOld != null)
                    {
                        if (ImportOp == eReportImportOp.Ignore)
                            return;
                        if (ImportOp != eReportImportOp.Overwrite)
                            drowOld = null;
                    }
                }


                // The initial page report always becomes a new record, whatever the existing-row
                // lookup found. Its table depends on the start-up page setting.
                if (ReportName == GlobalsCO3.INITIAL_PAGE_REPORT)
                {
                    RecordWizard rwiz = new RecordWizard(
                        GlobalSettings.StartUpPage == StartUpType.InitialPageReport
                                        ? GlobalsCO3.TableReports : GlobalsCO3.TableLayoutReports,
                                                            CO3RecordWizardOp.Save, false, -1, 0, 0);

                    // Only non-null columns are copied as wizard defaults, so DBNull values in the
                    // file never replace the wizard's own defaults.
                    foreach (DataColumn dcol in drow.Table.Columns)
                    {
                        if (drow[dcol.ColumnName] == DBNull.Value)
                            continue;
                        rwiz.SetDefaultField(dcol.ColumnName, drow[dcol.ColumnName]);
                    }

                    string id = rwiz.ShowWizard();
                    return;
                }

                if (drowOld != null)
                {
                    RecordWizard rwiz = new RecordWizard(GlobalsCO3.TableReports,
                                                        CO3RecordWizardOp.Save,
                                                        false,
                                                        (long)drowOld["RecordId"],
                                                        0, 0);

                    foreach (DataColumn dcol in drow.Table.Columns)
                    {
                        if (drow[dcol.ColumnName] == DBNull.Value)
                            continue;
                        rwiz.SetDefaultField(dcol.ColumnName, drow[dcol.ColumnName]);
                    }

                    // Setting these after the loop overrides the file's RecordId and RecordGUID,
                    // so the save targets the existing record.
                    rwiz.SetDefaultField("RecordId", drowOld["RecordId"].ToString());
                    rwiz.SetDefaultField("RecordGUID", drowOld["RecordGUID"].ToString());

                    string id = rwiz.ShowWizard();
                }
                else
                {
                    RecordWizard rwiz = new RecordWizard(GlobalsCO3.TableReports,
                                                        CO3RecordWizardOp.Save, false, -1, 0, 0);

                    foreach (DataColumn dcol in drow.Table.Columns)
                    {
                        if (drow[dcol.ColumnName] == DBNull.Value)
                            continue;
                        rwiz.SetDefaultField(dcol.ColumnName, drow[dcol.ColumnName]);
                    }
                    string id = rwiz.ShowWizard();
                }
            }
        }

        public static void ImportReportFiles(string[] files, bool ShowWorkingForm)
        {
            ImportReportFiles(files, ShowWorkingForm, eReportImportOp.Ask);
        }

        /// <summary>
        /// Null entries are skipped and not counted. The count message appears only when
        /// ShowWorkingForm is true.
        /// </summary>
        public static void ImportReportFiles(string[] files, bool ShowWorkingForm, eReportImportOp ImportOp)
        {
            int files_count = 0;

            if (files != null && files.Length > 0)
            {
                foreach (string s in files)
                {
                    if (s == null)
                        continue;
                    ImportReportFile(s, ImportOp);
                    files_count++;
                }
            }

            if (ShowWorkingForm)
            {
                switch (files_count)
                {
                    case 0: DevExpress.XtraEditors.XtraMessageBox.Show(strings.msg_no_reports_were_imported); break;
                    case 1: DevExpress.XtraEditors.XtraMessageBox.Show(strings.msg_one_file_imported); break;
                    default: DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(strings.msg_x_files_imported, files_count)); break;
                }
            }
        }

        /// <summary>
        /// Prefills a new layout report from the desktop's selected report. Its name gets " -
        /// DevEx" appended, or is just " - DevEx" when nothing is selected, and DataSource and
        /// DataMember are copied when a report is selected. The category combo is given an XML list
        /// of the selected items' RecordIds, and every field ("*") is marked New.
        /// </summary>
        public static void CreateNewLayoutReport()
        {
            RecordWizard rwiz = new RecordWizard(
                GlobalsCO3.TableLayoutReports,
                CO3RecordWizardOp.Save, false, -1, 0, 0);

            DataRow selected_report =
                PSPostcodeLookup.Generic.ListItem_RowValue(GlobalSettings.Desktop.ReportLink.GetSelectedListItem());

            string report_name = (selected_report == null) ? "" : (string)selected_report["ReportName"];
            string new_report_name = report_name + " - DevEx";

            // The GUID default is ReportViewer.DefaultLayout.
            rwiz.SetDefaultField("GUID", ReportViewer.DefaultLayout);
            rwiz.SetDefaultField("ReportName", new_report_name);
            rwiz.SetSelectCommand("wzCboReportCategories", GlobalsLib.CreateIdListXML(
                PSPostcodeLookup.Generic.ListItem_RowValue(GlobalSettings.Desktop.ReportLink.GetSelectedListItems(), "RowData", "RecordId")
                ));
            rwiz.SetRecordAspect("*", RecordAspectType.New);

            if (selected_report != null)
            {
                rwiz.SetDefaultField("DataSource", selected_report["DataSource"]);
                rwiz.SetDefaultField("DataMember", selected_report["DataMember"]);
            }

            rwiz.ShowWizard();
        }
        #endregion

    }
}
