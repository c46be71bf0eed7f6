/*
 * Edits the Healthcode connection, a provider list and service-code mappings in a three-tab
 * dialog. On Shown, the form fills the connection fields from HealthcodeProvider.HealthcodePRO. It
 * builds the provider table from an XML cache file plus the doctors returned by Program.CO, and
 * binds a copy of the service-code table to the second grid. Edits, connection tests and menu
 * actions set m_dataModified. OK, or Yes when closing, writes everything back through
 * SaveSettings. Import and export pass files to HealthcodeProvider, and the grid handlers are
 * detached while they run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.IO;

using ZenleVo;
using PSImages;
using PSMail;
using ZalvaDor;

using Devart.Data.PostgreSql;

using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

using DraraTix;
using CO_DB;
using DevExpress.XtraReports.Parameters;

namespace ClinicOffice
{
    public partial class frmHealthcodeSetup : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Read only in the Shown handler, so it must be set before the form is shown.
        /// </summary>
        public string InitialCommand
        {
            get => m_initialCommand;
            set => m_initialCommand = value;
        }
        /// <summary>
        /// Set by the edit handlers and actions, and cleared after loading and saving. It decides
        /// whether OK saves and whether closing asks.
        /// </summary>
        private bool m_dataModified = false;
        private DataTable m_tblProvider;
        /// <summary>
        /// A copy of HealthcodeProvider.GetServiceCodes, so grid edits stay local until
        /// SaveServiceCodes sends them back.
        /// </summary>
        private DataTable m_tblItems;
        private string m_initialCommand;
        /// <summary>
        /// A bold form of the provider grid's row font, made in Shown and used to paint group rows
        /// of the service-code grid.
        /// </summary>
        private Font m_boldFont;

        public frmHealthcodeSetup()
        {
            InitializeComponent();
        }

        private void frmHealthcodeSetup_Shown(object sender, EventArgs e)
        {
            m_boldFont = new Font(gridView1.PaintAppearance.Row.Font, FontStyle.Bold);

            LoadSettings();

            // ?? turns a null command into the connection tab, and ToUpper makes PROVIDER and
            // SERVICECODEMAPPINGS match in any case. Any other value also opens the connection
            // tab.
            switch ((m_initialCommand ?? "").ToUpper())
            {
                case "PROVIDER": tabControl1.SelectedTabPage = xtraTabPage2; break;
                case "SERVICECODEMAPPINGS": tabControl1.SelectedTabPage = xtraTabPage3; break;
                default: tabControl1.SelectedTabPage = xtraTabPage1;  break;
            }

            btCancel.Enabled = true;
            btOK.Enabled = true;
            // Cleared after the tab switch and loading, so nothing done while showing counts as an
            // unsaved edit.
            m_dataModified = false;

            helpPanel1.TextMain = "Enter your Healthcode series 4 username/password and SiteID to enable healthcode pro datamatrix support within "+GlobalSettings.ApplicationTitle;
            helpPanel2.TextMain = "In order to support chargeable service codes through healthcode it is necessary to map internal code names to comply with PSRS (Patient Service Reimbursement Service) catergories. Typically these are codes like NASD (NHS Ambulance Service Dispatch fee), GP33 (GP Referral Letter) and only once the service is provided. (ie once an invoice is raised for a patient)";
        }

        private void frmHealthcodeSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing to ask when there are no edits, or when OK has already saved and set
            // DialogResult to OK.
            if (!m_dataModified || DialogResult == DialogResult.OK) return;

            // Yes saves through btOK_Click and lets the close go ahead only if that left
            // DialogResult at OK. No discards the edits. Cancel keeps the form open.
            var rc = XtraMessageBox.Show(this, "Do you wish to save the changes you have made? ", "Input Data Source Setup...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            switch (rc)
            {
                case DialogResult.Yes:
                    btOK_Click(null, null);
                    if (DialogResult != DialogResult.OK)
                    {
                        e.Cancel = true;
                    }
                    break;
                case DialogResult.No:
                    break;
                case DialogResult.Cancel:
                    {
                        e.Cancel = true;
                    }
                    break;
            }
        }

        private void frmHealthcodeSetup_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Setting the text boxes raises ed_EditValueChanged, so m_dataModified is cleared again at
        /// the end. InitProviderGrid must run before LoadProviders because LoadProviders fills
        /// m_tblProvider.
        /// </summary>
        private void LoadSettings()
        {
            this.SuspendLayout();
            UIUtility.IsRefreshingUI = true;

            // connection
            edUsername.Text = HealthcodeProvider.HealthcodePRO.UserName;
            edPassword.Text = HealthcodeProvider.HealthcodePRO.Password;
            edSiteID.Text = HealthcodeProvider.HealthcodePRO.SiteID;

            InitProviderGrid();

            LoadProviders();

            LoadServiceCodes();

            UIUtility.IsRefreshingUI = false;
            m_dataModified = false;
            this.ResumeLayout();
        }

        /// <summary>
        /// Enables the Healthcode connection, copies the three text boxes into it, then writes the
        /// provider cache file and the service-code mappings.
        /// </summary>
        private void SaveSettings()
        {
            // connection
            HealthcodeProvider.HealthcodePRO.Enabled = true;
            HealthcodeProvider.HealthcodePRO.UserName = edUsername.Text;
            HealthcodeProvider.HealthcodePRO.Password = edPassword.Text;
            HealthcodeProvider.HealthcodePRO.SiteID = edSiteID.Text;
            SaveProviders();
            SaveServiceCodes();
            m_dataModified = false;
        }


        private void InitProviderGrid()
        {
            // Every column accepts DBNull. healthcode_id, gp_code and central_code exist in the
            // schema, but AddProviderRow never fills them and SaveProviders never writes them.
            m_tblProvider = new DataTable("healthcode_provider");
            DataColumn col = new DataColumn("clinic_id", typeof(long));
            col.AllowDBNull = true;
            m_tblProvider.Columns.Add(col);

            col = new DataColumn("staff_id", typeof(long));
            col.AllowDBNull = true;
            m_tblProvider.Columns.Add(col);

            col = new DataColumn("name");
            col.AllowDBNull = true;
            m_tblProvider.Columns.Add(col);

            col = new DataColumn("group");
            col.AllowDBNull = true;
            m_tblProvider.Columns.Add(col);

            col = new DataColumn("healthcode_id");
            col.AllowDBNull = true;
            m_tblProvider.Columns.Add(col);

            col = new DataColumn("gp_code");
            col.AllowDBNull = true;
            m_tblProvider.Columns.Add(col);

            col = new DataColumn("central_code");
            col.AllowDBNull = true;
            m_tblProvider.Columns.Add(col);
        }

        /// <summary>
        /// The three code columns are left as DBNull.
        /// </summary>
        private void AddProviderRow(long clinic_id, long staff_id, String name, string group)
        {
            DataRow row = m_tblProvider.NewRow();
            row["clinic_id"] = clinic_id;
            row["staff_id"] = staff_id;
            row["name"] = name;
            row["group"] = group;
            m_tblProvider.Rows.Add(row);

        }

        /// <summary>
        /// Builds the rows from two sources. First come the cache file rows, which carry
        /// "clinic;staff;name" in a data attribute and get an empty group. Then comes each staff
        /// member flagged as a doctor whose staff_id is not yet present, using Program.ClinicID and
        /// the first letter of the last name as group. For example, last name "Smith" gives group
        /// "S", and an empty last name gives "".
        /// </summary>
        private void LoadProviders()
        {

            gridControl1.BeginInit();

            m_tblProvider.BeginLoadData();

            // Reuses the same table. Clearing it matters because btTest_Click calls this again,
            // and the rows would otherwise be doubled.
            m_tblProvider.Rows.Clear();

            // With no columns defined, the grid creates them from the table when DataSource is set
            // below.
            gridView1.Columns.Clear();

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTDs are rejected, no external resources are resolved, and comments are skipped.
            readerSettings.XmlResolver = null;
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.IgnoreComments = true;
            if (File.Exists(HealthcodeProvider.ProviderCacheFile))
            {
                using (XmlReader reader = XmlReader.Create(HealthcodeProvider.ProviderCacheFile, readerSettings))
                {
                    var dsProviders = new DataSet();
                    // Auto mode infers tables from element names, so the row elements written by
                    // SaveProviders become a table named "row" with a "data" column.
                    dsProviders.ReadXml(reader, XmlReadMode.Auto);

                    foreach (DataRow row in dsProviders.Tables["row"].Rows)
                    {
                        // Positions 0, 1 and 2 are clinic id, staff id and name. For example,
                        // "7;42;Name" gives clinic 7, staff 42 and name "Name".
                        var dataStr = row["data"].ToString().Split(';');
                        long clinic_id = long.Parse(dataStr[0]);
                        long staff_id = long.Parse(dataStr[1]);
                        string name = dataStr[2];

                        AddProviderRow(clinic_id, staff_id, name, "");
                    }
                    dsProviders.Dispose();
                }
            }

            CO_PluginClient proxy = Program.CO;
            DataTable tblStaff = proxy.GetStaff(null, null, null, true);
            foreach (DataRow row in tblStaff.Rows)
            {
                long staff_id = long.Parse(row["staff_id"].ToString());
                string firstname = row["firstname"].ToString();
                string lastname = row["lastname"].ToString();
                bool doctor = (bool)row["doctor"];

                if (doctor)
                {
                    // Matches on staff_id alone, across all clinic ids, so a cached row for that
                    // staff member stops a second row being added.
                    DataRow[] drs = m_tblProvider.Select("staff_id = " + staff_id.ToString());
                    if (drs.Length == 0)
                    {
                        AddProviderRow(Program.ClinicID, staff_id, lastname + " " + firstname, lastname.Length > 0 ? lastname.Substring(0, 1) : "");
                    }
                }
            }

            // Marks the loaded rows as unchanged before the table is bound.
            m_tblProvider.AcceptChanges();
            m_tblProvider.EndLoadData();

            gridControl1.DataSource = m_tblProvider;

            gridControl1.EndInit();
        }


        private void SaveProviders()
        {
            // write the cache file out in the healthcode format

            var doc = new XmlDocument();

            // build the xml data structure
            // <root><rows><row data="123;456;Fred Bloggs" /><row data="123;456;Fred Bloggs" /><row data=.../></rows></root>

            var root = doc.CreateElement("root");
            var rows = doc.CreateElement("rows");
            root.AppendChild(rows);

            // Every row is written, including doctors added from the staff list, so they load from
            // the cache next time. XmlDocument.Save overwrites the file.
            foreach (DataRow row in m_tblProvider.Rows)
            {
                var r = doc.CreateElement("row");
                r.SetAttribute("data", row["clinic_id"].ToString() + ";" +
                                       row["staff_id"].ToString() + ";" +
                                       row["name"].ToString());
                rows.AppendChild(r);
            }

            doc.AppendChild(root);

            doc.Save(HealthcodeProvider.ProviderCacheFile);
        }

        /// <summary>
        /// Binds a copy of the service-code table, then styles each column from its DataColumn's
        /// ExtendedProperties. A missing "header" hides the column, "width" sets its width (50 when
        /// absent), and decimals and booleans are right-aligned.
        /// </summary>
        private void LoadServiceCodes()
        {
            // load services

            var dt = HealthcodeProvider.GetServiceCodes();

            gridControl2.BeginInit();

            // A copy, so grid edits do not reach HealthcodeProvider's table until SaveServiceCodes
            // runs.
            m_tblItems = dt.Copy();

            DataColumn drLocal;

            gridView2.GridControl.Name = "healthcode_items";
            gridView2.Columns.Clear();
            gridView2.OptionsBehavior.Editable = true;
            gridView2.OptionsBehavior.ReadOnly = false;
            gridView2.OptionsBehavior.Editable = true;
            gridView2.OptionsView.ShowIndicator = false;
            gridView2.OptionsView.ColumnAutoWidth = true;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridView2.OptionsBehavior.AlignGroupSummaryInGroupRow = DevExpress.Utils.DefaultBoolean.True;

            gridControl2.DataSource = m_tblItems;
            // Makes the grid create its columns now, so the loop below can look them up by name.
            gridView2.GridControl.ForceInitialize();

            // now make sure the Columns have the correct format/style

            foreach (DataColumn dc in m_tblItems.Columns)
            {
                // do not show any columns that don't have a caption - they are 
                // not required for user display. e.g audit columns etc.

                GridColumn c = gridView2.Columns[dc.ColumnName];
                // A table column the grid did not create is skipped, with only a debug message.
                if (c is null)
                {
                    System.Diagnostics.Debug.WriteLine(String.Format("Column missing: {0}", dc.ColumnName));
                    continue;
                }

                drLocal = dc;

                c.DisplayFormat.FormatType = FormatType.None;
                c.AppearanceCell.Options.UseTextOptions = true;
                c.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                c.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;

                if (dc.DataType == typeof(System.Decimal) || (dc.DataType == typeof(System.Boolean)))
                {
                    // use right justification for numeric and Yes/No boolean columns
                    c.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    if ((dc.DataType == typeof(System.Decimal)))
                    {
                        // numeric columns are normally Rand values, money etc
                        // and so are displayed with 2 decimal equivalent. Note however
                        // that the actual underlying data value has not been altered in any way.
                        c.DisplayFormat.FormatType = FormatType.Numeric;
                        // f2 shows two decimals; for example, 12.5 is displayed as 12.50.
                        c.DisplayFormat.FormatString = "f2";
                    }
                }
                else
                {
                    // display left justified
                    c.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                }

                // A header that is null or DBNull hides the column.
                if (drLocal.ExtendedProperties["header"] == null || drLocal.ExtendedProperties["header"] == DBNull.Value)
                    c.Visible = false;
                else
                {
                    if (drLocal.ExtendedProperties["width"] == null || drLocal.ExtendedProperties["width"] == DBNull.Value)
                        c.Width = 50;
                    else
                        c.Width = Convert.ToInt32(drLocal.ExtendedProperties["width"]);

                    // Hide the last 3 columns as they are only displayed in the left hand 
                    // related information panel.  
                    if (c.AbsoluteIndex > 24) c.Visible = false;

                    c.Caption = drLocal.ExtendedProperties["header"].ToString();

                    // The three mapping columns stay visible even when the AbsoluteIndex rule
                    // above hid them. VisibleIndex 1000 places them after every other visible
                    // column.
                    if (c.FieldName == "healthcode_id" || c.FieldName == "gp_code" || c.FieldName == "central_code")
                    {
                        c.Visible = true;
                        c.VisibleIndex = 1000;
                    }
                }
            }
            gridControl2.EndInit();
        }

        private void SaveServiceCodes()
        {
            List<String> items = new List<string>();

            foreach (DataRow row in m_tblItems.Rows)
            {
                string _healthcode_id = row["healthcode_id"].ToString();
                string _gp_code = row["gp_code"].ToString();
                string _central_code = row["central_code"].ToString();
                // One string per row, whether changed or not. DBNull gives an empty string, so a
                // row with only healthcode_id X gives healthcode_id:X;gp_code:;central_code:.
                items.Add(String.Format("healthcode_id:{0};gp_code:{1};central_code:{2}", _healthcode_id, _gp_code, _central_code));
            }
            HealthcodeProvider.SaveCustomerServiceCode(items);
        }

        private void ImportMappings()
        {

        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // PostEditor commits a cell still being edited to the table before saving. On the
            // mapping grid this can raise CellValueChanged, which sets m_dataModified before the
            // check below.
            if (tabControl1.SelectedTabPage == xtraTabPage2) gridView1.PostEditor();
            if (tabControl1.SelectedTabPage == xtraTabPage3) gridView2.PostEditor();

            if (m_dataModified)
            {
                this.SaveSettings();
            }
            // Set to OK even when nothing was saved, so FormClosing does not ask again.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Requires the SiteID first, then both username and password. It tests with the typed
        /// values and, on success, merges the provider list returned by the service into the grid.
        /// </summary>
        private void btTest_Click(object sender, EventArgs e)
        {
            if (edSiteID.EditValue == null || edSiteID.EditValue.ToString() == "")
            {
                // site code must be provided first.
                XtraMessageBox.Show("Please provide your healthcode SiteID first.\n\n" +
                    "Your healthcode SiteID can be obtained from healthcode helpdesk support.",
                    "SiteID Not Provided", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (edUsername.EditValue == null || edUsername.EditValue.ToString() == "" ||
                edPassword.EditValue == null || edPassword.EditValue.ToString() == "")
            {
                // site code must be provided first.
                XtraMessageBox.Show("Please provide your healthcode Username/Password first.",
                    "Username Password Provided", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            HealthcodePRO h = new HealthcodePRO(edUsername.EditValue.ToString(), edPassword.EditValue.ToString(), edSiteID.EditValue.ToString());
            try
            {
                // Constructing the connection is the test. Any exception goes to the catch, which
                // shows its message, and conn is not used afterwards.
                ConnectionPRO conn = new ConnectionPRO(h, false);
                // success, do nothing

                // refresh provider roster titles
                HealthcodeProvider.HealthcodePRO.UserName = edUsername.EditValue.ToString();
                HealthcodeProvider.HealthcodePRO.Password = edPassword.EditValue.ToString();
                HealthcodeProvider.HealthcodePRO.SiteID = edSiteID.EditValue.ToString();
                // The shared HealthcodePRO now holds the typed values, even if the dialog is later
                // cancelled. Connect and GetProviderList then run on it.
                HealthcodeProvider.HealthcodePRO.Connect();
                var prov_list = HealthcodeProvider.HealthcodePRO.GetProviderList();
                // Rebuilds the providers from the cache and the staff list, dropping unsaved grid
                // edits, before the merge below.
                LoadProviders();

                {

                    foreach (DataRow row in prov_list.Rows)
                    {
                        var dataStr = row["data"].ToString().Split(';');
                        long clinic_id = long.Parse(dataStr[0]);
                        long staff_id = long.Parse(dataStr[1]);
                        string name = dataStr[2];

                        // Matches on both clinic_id and staff_id. A match only gets its name
                        // replaced; otherwise a row is added with a one-space group.
                        DataRow[] search = m_tblProvider.Select("clinic_id = " + clinic_id + " AND staff_id = " + staff_id);
                        if (search.Length == 0)
                        {
                            AddProviderRow(clinic_id, staff_id, name, " ");
                        }
                        else
                        {
                            search[0]["name"] = name;
                        }

                    }
                }
                // Marks the form modified so OK writes the merged list to the cache.
                m_dataModified = true;


                XtraMessageBox.Show("Settings accepted, you have been connected to healthcode successfully!", "Settings Verified", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception ex)
            {
                // fall on through to undo changes and highlight problem
                XtraMessageBox.Show("Failed to connect with healthcode.\n\nPlease ensure you have provided a valid SiteID, and valid healthcode Username/Password combination to proceed.\n\n" +
                    "Technical Info: "+ex.Message, "Failed To Connect", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        private void labelControl1_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // A link containing "http" has any "/SEARCH" removed and is passed to Process.Start.
            // Any other link only marks the form modified.
            if (e.Link.Contains("http"))
            {
                var link = e.Link.Replace("/SEARCH", "");
                System.Diagnostics.Process.Start(link);
            }
            else m_dataModified = true;
        }

        private void imgHC_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.healthcode.co.uk");
        }

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://poms.capita.co.uk/healthcode/DesktopModules/Healthcode.UI/ServiceCodes.aspx");
        }

        /// <summary>
        /// A right-click on a row focuses it and opens cmsItems, with the row handle stored in
        /// cmsItems.Tag for the menu handlers. A left-click on gp_code or central_code opens the
        /// editor at once.
        /// </summary>
        private void gridView2_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var hi = gridView2.CalcHitInfo(new Point(e.X, e.Y));
                if (hi.InRow)
                {
                    int h = hi.RowHandle;
                    gridView2.FocusedRowHandle = h;

                    ToolStripMenuItem miSelectThis = new ToolStripMenuItem() { Text = "Select Items with Healthcode ID..." };
                    if (hi.Column.FieldName == "healthcode_id")
                    {
                        object oValue = gridView2.GetRowCellValue(h, "healthcode_id");
                        // A null or empty healthcode_id returns before the menu is shown.
                        if (oValue == null) return;
                        if (oValue.ToString().Length==0) return;
                        miSelectThis.Tag = oValue;

                        miSelectThis.Click +=  (object menu_sender, EventArgs menu_e) => 
                        {
                            // Filters the grid to rows whose healthcode_id equals the clicked
                            // value; for example, X shows only rows with healthcode_id X.
                            gridView2.ActiveFilter.NonColumnFilter = new DevExpress.Data.Filtering.BinaryOperator("healthcode_id", miSelectThis.Tag.ToString()).ToString();
                        };
                        // Added once the menu has been rebuilt by cmsItems_Opening.
                        CancelEventHandler addSelectThis = null;
                        // cmsItems_Opening clears the items on each opening and is subscribed
                        // first, so this handler runs after the clear. It removes itself so later
                        // openings do not add the item again.
                        addSelectThis = (object open_sender, CancelEventArgs open_e) =>
                        {
                            cmsItems.Opening -= addSelectThis;
                            cmsItems.Items.Add(miSelectThis);
                        };
                        cmsItems.Opening += addSelectThis;
                    }
                    // Stored as an int and read back by the menu handlers with int.Parse.
                    cmsItems.Tag = h;
                    cmsItems.Show(gridControl2, e.Location);
                }

            }

            if (e.Button == MouseButtons.Left)
            {
                GridHitInfo hi = gridView2.CalcHitInfo(new Point(e.X, e.Y));

                if (hi.Column != null)
                {
                    if (hi.Column.FieldName == "gp_code" || hi.Column.FieldName == "central_code")
                    {
                        gridView2.FocusedColumn = hi.Column;
                        gridView2.FocusedRowHandle = hi.RowHandle;
                        gridView2.ShowEditor();
                    }
                }
            }
        }

        private void cmsItems_Opening(object sender, CancelEventArgs e)
        {
            // Rebuilds the menu with a single rename item on every opening. Clearing also removes
            // the designer's group-by item from the menu.
            cmsItems.Items.Clear();

            ToolStripMenuItem miDefCat = new ToolStripMenuItem() { Text = "Category Rename to default" };
            cmsItems.Items.Add(miDefCat);
            miDefCat.Click += (object menu_sender, EventArgs menu_e) =>
            {
                string s = gridView2.GetRowCellValue(int.Parse(cmsItems.Tag.ToString()), "healthcode_id").ToString();
                DataRow dr = HealthcodeProvider.GetServiceCode(s);
                if (dr != null)
                {
                    var desc = dr["desc"].ToString();
                    if (desc.Length > 3)
                    {
                        // Only a desc longer than 3 characters is used, and its first three
                        // characters become the category; for example, "ABCD fee" gives "ABC".
                        gridView2.SetRowCellValue(int.Parse(cmsItems.Tag.ToString()), "category", desc.Substring(0, 3));
                        gridView2.UpdateCurrentRow();
                        m_dataModified = true;
                    }
                }
            };
        }

        private void miGroupByCategory_Click(object sender, EventArgs e)
        {
            // Codes
            if (tabControl1.SelectedTabPage == xtraTabPage3)
            {
                // Acts only on the service-code tab. GetRowHandle maps each table index to its
                // grid row handle.
                for (int f = 0; f < m_tblItems.Rows.Count; f++) 
                { 
                    DataRow dr = HealthcodeProvider.GetServiceCode(m_tblItems.Rows[f]["healthcode_id"].ToString());
                    if (dr != null)
                    {
                        var r = gridView2.GetRowHandle(f);
                        var _cat = dr["desc"].ToString();
                        // A desc longer than 4 characters is cut to 3; for example, "ABCDE" gives
                        // "ABC". A desc of 4 or fewer characters is kept whole.
                        if (_cat.Length>4) _cat = _cat.Substring(0, 3);
                        gridView2.SetRowCellValue(r, "category", _cat);
                        gridView2.UpdateCurrentRow();
                        m_dataModified = true;
                    }
                }
            }
        }

        private void btExportCodes_Click(object sender, EventArgs e)
        {
            // Handlers are detached while the file dialog and export run, and reattached at the
            // end.
            gridView2.FocusedRowChanged -= ed_EditValueChanged;
            gridView2.CellValueChanged -= gridView_CellValueChanged;
            gridView2.GroupRowCollapsing -= gridView_GroupRowCollapsing;
            gridView2.CustomDrawGroupRow -= gridView_CustomDrawGroupRow;

            string filename = SaveDialog.GetFileName("Export Healthcode Cpde Sets", "Text Files (*.txt)|*.txt|All files (*.*)|*.*", GlobalSettings.DefaultDataFolder, "mySets", ".txt");
            if (filename.Length > 0)
            {
                // Given only the file name, so the export does not see the grid's unsaved copy. An
                // empty file name skips the export.
                if (HealthcodeProvider.ExportMappingToCSV(filename))
                {
                    PSMessageBox.Show("HealthCode Mappings have been exported to " + filename, "Export Mappings", MessageBoxIcon.Information);
                }
            }

            gridView2.FocusedRowChanged += ed_EditValueChanged;
            gridView2.CellValueChanged += gridView_CellValueChanged;
            gridView2.GroupRowCollapsing += gridView_GroupRowCollapsing;
            gridView2.CustomDrawGroupRow += gridView_CustomDrawGroupRow;
        }

        private void btImportCodes_Click(object sender, EventArgs e)
        {
            gridView2.FocusedRowChanged -= ed_EditValueChanged;
            gridView2.CellValueChanged -= gridView_CellValueChanged;
            gridView2.GroupRowCollapsing -= gridView_GroupRowCollapsing;
            gridView2.CustomDrawGroupRow -= gridView_CustomDrawGroupRow;

            string filename = OpenDialog.GetFileName(GlobalSettings.DefaultDataFolder, "Import Healthcode Service CodeSets", OpenDialog.mySpecificationFiles);
            if (filename.Length > 0)
            {
                // Return values 0, 1 and 2 each show a message; any other value shows nothing.
                switch (HealthcodeProvider.ImportMappingFromCSV(filename))
                {
                    case 0: PSMessageBox.Show("HealthCode Mappings have been imported from " + filename, "Import Mappings", MessageBoxIcon.Information); break;
                    case 1: PSMessageBox.Show("HealthCode Mappings could not be imported from " + filename, "Import Mappings", MessageBoxIcon.Information); break;
                    case 2: PSMessageBox.Show("No HealthCode Mappings have been match exisitng healthcode table.\n\nAre you sure you are using the correct exported health codes?", "Import Mappings Issue", MessageBoxIcon.Information); break;
                }
            }

            // brute force refresh
            HealthcodeProvider.ServiceCodes = null;
            // Rebinds a fresh copy even when no file was chosen, dropping unsaved grid edits.
            LoadServiceCodes();

            gridView2.FocusedRowChanged += ed_EditValueChanged;
            gridView2.CellValueChanged += gridView_CellValueChanged;
            gridView2.GroupRowCollapsing += gridView_GroupRowCollapsing;
            gridView2.CustomDrawGroupRow += gridView_CustomDrawGroupRow;
        }


        /// <summary>
        /// Shared by the text boxes and the grid handlers to record an unsaved change.
        /// </summary>
        private void ed_EditValueChanged(object sender, EventArgs e)
        {
            m_dataModified = true;
        }

        /// <summary>
        /// Event handler for healthcode items when an item is flagged as required using checkbox
        /// </summary>
        private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The healthcode_required and mapping code columns flag a change here.
            if (e.Column.FieldName == "healthcode_required" || e.Column.FieldName == "gp_code" || e.Column.FieldName == "central_code")
            {
                ed_EditValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Paints the whole group row itself: the background, the caption at x 36, and a "Matched n
        /// Items" box.
        /// </summary>
        private void gridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            var gridView = sender as GridView;

            var info = e.Info as GridGroupRowInfo;

            e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);

            // Handled stops the grid's default group-row painting.
            e.Handled = true;

            int itemCount = 0;
            object o = gridView2.GetRowCellValue(e.RowHandle, gridView2.GroupedColumns[0]); // grouping column
            // A null group value leaves only the background painted.
            if (o == null) return;
            // For category grouping, n is the number of service codes HealthcodeProvider returns
            // for that category; for other grouping it is the child row count.
            if (gridView2.GroupedColumns[0].FieldName == "category")
                itemCount = int.Parse(HealthcodeProvider.SelectServiceCodeCategory(o as string).Length.ToString());
            else
                itemCount = gridView.GetChildRowCount(e.RowHandle);

            Rectangle r = new Rectangle();
            r.Y = e.Bounds.Y + 1;
            // The box starts past the row width and is a third of it wide; for a 600-pixel row, x
            // is 607 and the width is 200.
            r.X = e.Bounds.Width + 7;
            r.Height = e.Bounds.Height - 2;
            r.Width = e.Bounds.Width / 3;

            e.Graphics.FillRectangle(new SolidBrush(Color.WhiteSmoke), r);
            e.Graphics.DrawRectangle(new Pen(Color.LightGray), r);
            e.Graphics.DrawString(info.CaptionRowText, m_boldFont, Brushes.Black, 36, e.Bounds.Y + ((e.Bounds.Height - e.Appearance.FontHeight) / 2) - 1);
            e.Graphics.DrawString("Matched " + itemCount.ToString() + " Items", m_boldFont, Brushes.Black, e.Bounds.Width + 24, e.Bounds.Y + ((e.Bounds.Height - e.Appearance.FontHeight) / 2) - 1);
        }

        private void gridView_GroupRowCollapsing(object sender, RowAllowEventArgs e)
        {
        }

        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info == null)
            {
                GridView view = this.gridControl2.GetViewAt(e.ControlMousePosition) as GridView;
                if (view == null) return;
                GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
                if (info.Column == null) return;
                // Tooltips appear only over data cells, and only when no other tooltip info was
                // supplied.
                if (info.RowHandle < 0) return;

                e.Info = new ToolTipControlInfo(info, "Right click to select your healthcode!");
            }
        }

        private void lbInsurers_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            XtraMessageBox.Show("coming soon", "Work in Progress", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

    }
}
