/*
 * A user control that lists clinical forms in a grid and hosts the selected one, as a
 * ucClinicalForm, on a single reusable tab page. Focusing a grid row loads its form through
 * SelectFormPage, while BeforeLeaveRow saves the current form first and refuses the move if saving
 * fails. RefreshData reloads the list from a stored procedure for m_per_id and restores the
 * previous selection. The control also acts as IClinicalFrameHost, so hosted forms can call back
 * for status text, saving and printing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using System.Linq.Expressions;

using DraraTix;
using CO_DB;
using CO_Plugin;
using COLib;

namespace ClinicOffice
{
    public partial class ucAdminFormAdapter : XtraUserControl, IClinicalFrameHost
    {
        /// <summary>
        /// A value above 0 selects the person-specific forms (group 2) and shows the Add button;
        /// otherwise the general forms (group 3) are used.
        /// </summary>
        private long m_per_id;
        /// <summary>
        /// Set while RefreshData runs so that nested calls return at once.
        /// </summary>
        private bool m_inRefreshData;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage0;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraBars.PopupMenu m_popupForms;
        private DevExpress.XtraEditors.DropDownButton btAddForm;
        private DevExpress.XtraEditors.SimpleButton btRefresh;
        /// <summary>
        /// Bound to the grid; SelectFormID treats its row indexes as grid row handles.
        /// </summary>
        private System.Data.DataTable m_tbl;
        private DevExpress.XtraEditors.SimpleButton btSave;
        private DraraTix.GridControlState m_gridHelper;
        private DevExpress.XtraEditors.SimpleButton btUndo;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl lbStatusText;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miDeleteForm;
        private DevExpress.XtraEditors.SimpleButton btDeleteForm;

        // IClinicalFrameHost
        public string PerName { get { return m_gridHelper.NzGridValue("PerDesc", "").ToString(); } }
        /// <summary>
        /// Setting the id reloads nothing: the Add popup was already filled in the constructor
        /// while the id was still 0, and RefreshData must be called to load the list.
        /// </summary>
        public long   PerID { get { return m_per_id; } set { m_per_id = value; } }

        public ucAdminFormAdapter()
        {
            InitializeComponent();
            InitFormPopup();

            m_tbl = new System.Data.DataTable();
            m_gridHelper = new DraraTix.GridControlState(gridView1);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (xtraTabControl1.TabPages.Count == 0) xtraTabPage0.PageVisible = false;
        }

        private void InitFormPopup()
        {
            DevExpress.XtraBars.BarManager manager = new DevExpress.XtraBars.BarManager();
            manager.Form = btAddForm.FindForm();

            m_popupForms = new DevExpress.XtraBars.PopupMenu(manager); // can't add this control manually!!
            btAddForm.DropDownControl = m_popupForms;

            RefreshFormsPopup();
        }

        private void RefreshFormsPopup()
        {
            m_popupForms.ClearLinks();

            // Only installed forms are offered: group 2 when a person is set, group 3 otherwise.
            var tbl = SQL.Table(m_per_id > 0 ? "SELECT * FROM tblForms WHERE frm_Group = 2 AND frm_installed = -1"
                                             : "SELECT * FROM tblForms WHERE frm_Group = 3 AND frm_installed = -1", CommandFlags.None);

            BarItem li;

            for (int i = 0; i < tbl.Rows.Count; ++i)
            {
                li = m_popupForms.AddItem(new BarButtonItem(m_popupForms.Manager, tbl.Rows[i]["frm_desc_admin"].ToString())).Item;
                // The form id travels in the item's Tag and is read back by OnForm_ItemClick.
                li.Tag = tbl.Rows[i]["frm_id"];
                li.ItemClick += OnForm_ItemClick;
                
            }

            // With no forms to offer, a single Form Manager entry is added instead.
            if (m_popupForms.ItemLinks.Count == 0)
            {
                li = m_popupForms.AddItem(new BarButtonItem(m_popupForms.Manager, "Form Manager")).Item;
                li.ItemClick += bbiFormManager_ItemClick;
            }
        }

        /// <summary>
        /// Selecting first makes that form the focused row, so RefreshData keeps it focused after
        /// reloading.
        /// </summary>
        private void OnForm_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectFormID(Convert.ToInt64(e.Item.Tag));
            RefreshData();
        }

        private void bbiFormManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Frame.Open("Data.ClinicalForms", Forms.DatasheetMenu);
        }

        public void RefreshData()
        {
            if (m_inRefreshData) return;
            m_inRefreshData = true;

            // Captured before rebinding, since replacing the data source changes which row is
            // focused.
            string lastFormID = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "frm_id")?.ToString() ?? "";

            m_tbl = SQL.Table("ClinicalForms.sp_AdminForms_GetForms", m_per_id, CommandFlags.SP);
            gridControl1.DataSource = m_tbl;

            gridView1.MoveFirst();

            // If the previous form is gone from the new list, SelectFormID does nothing and the
            // first row stays focused.
            if (!string.IsNullOrEmpty(lastFormID))
                SelectFormID(Convert.ToInt64(lastFormID));

            m_gridHelper.Initialize();
            m_gridHelper.FitToWindow();

            btAddForm.Visible = m_per_id > 0;
            m_inRefreshData = false;
        }

        private DataRow FocusedRow => gridView1.GetFocusedDataRow();

        public void SelectFormID(long FormID)
        {
            DataRow[] dr = m_tbl.Select("frm_id = " + FormID);
            if (dr.Length == 0) return;
            // The row's index in m_tbl is used as the grid row handle, which matches only while
            // the view shows rows in table order.
            int handle = m_tbl.Rows.IndexOf(dr[0]);
            // Refocusing the same row raises no FocusedRowChanged, so the page is loaded directly;
            // otherwise the focus change loads it through the handler.
            if (gridView1.FocusedRowHandle == handle)
                SelectFormPage(dr[0]["frm_table"].ToString());
            else
                gridView1.FocusedRowHandle = handle;
        }

        public ucClinicalForm ActiveForm => xtraTabControl1.SelectedTabPage.Tag as ucClinicalForm;
        public bool ActiveFormModified { get { return true; } }
        /// <summary>
        /// Taken from the focused grid row, not from the loaded form.
        /// </summary>
        public string ActiveFormName => ActiveForm == null ? "" : FocusedRow["frm_table"].ToString();

        public void SaveActiveForm()
        {
            if (ActiveForm != null && ActiveForm.IsModified)
                if (!ActiveForm.SaveChanges()) return;
        }

        public void PrintScreen()
        {
            if (ActiveForm != null) ActiveForm.PrintScreen();
        }
        
        private bool SelectTabPage(string PageText)
        {
            // Matches tab titles case-insensitively by comparing upper-case text; the first match
            // is selected.
            XtraTabPage[] p = xtraTabControl1.TabPages.Cast<XtraTabPage>().Where(s => s.Text.ToUpper() == PageText.ToUpper()).ToArray();
            if (p.Length == 0) return false;
            xtraTabControl1.SelectedTabPage = p.First();
            return true;
        }

        /// <summary>
        /// Loads the form for a table onto the first tab page and returns it. Every later page is
        /// removed first, and a modified form on one of them must pass OnBeforeLeave and
        /// SaveChanges; if either fails, the method stops and returns that form. A null result from
        /// LoadForm leaves the page's old controls in place, hides Save and Undo, and shows the
        /// status text.
        /// </summary>
        private ucClinicalForm SelectFormPage(string TableName)
        {
            ucClinicalForm pl;
            
            while (xtraTabControl1.TabPages.Count > 1)
            {
                pl = xtraTabControl1.TabPages[1].Tag as ucClinicalForm;
                if (pl != null && pl.IsModified)
                {
                    if (!pl.OnBeforeLeave()) return pl; 
                    else if (!pl.SaveChanges()) return pl;
                }

                xtraTabControl1.TabPages.RemoveAt(1);
            }
            
            XtraTabPage page = xtraTabPage0;
            page.Text = TableName;

            pl = ucClinicalForm.LoadForm(TableName);

            if (pl!= null)
            {
                pl.Host = this;
                pl.PerID = m_per_id;

                // Tables named T_..., for example T_ABC, are bound to the focused row's ch_pk
                // record; any other form gets RecordID -1.
                if (TableName.StartsWith("T_"))
                    pl.RecordID = Number.NzLong(FocusedRow["ch_pk"]);
                else
                    pl.RecordID = -1;

                pl.BeforeLeave = false;

                while (page.Controls.Count > 0) page.Controls[0].Dispose();
                page.Controls.Add(pl);        
                // The Tag links the page to its form; ActiveForm reads it from there.
                page.Tag = pl;
                page.PageVisible = true;

                pl.Dock = DockStyle.Fill;
            }

            SaveActiveForm();

            xtraTabControl1.TabPages[xtraTabControl1.TabPages.Count - 1].ImageOptions.Image = CO.BlankImage16;

            btSave.Visible = pl != null;
            // Save stays enabled only when the row's frm_edit is true or the table is
            // T_LETTERTEMPLATE.
            btSave.Enabled = pl != null && (FocusedRow["frm_edit"].ToBool() || TableName == "T_LETTERTEMPLATE");
            btUndo.Visible = btSave.Visible;
            
            lbStatusText.Visible = pl == null;
            // The text is reset on every call, replacing whatever SetStatusText last showed.
            lbStatusText.Text = "This form is unavailable until you save at least one contact.";

            return pl;
        }

        private void gridView1_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            if (xtraTabControl1.SelectedTabPage != null)
            {
                ucClinicalForm pl = ActiveForm;

                // Saving is attempted on every row change; a failed save cancels the move and
                // keeps the current form.
                if (pl != null && !pl.SaveChanges())
                    e.Allow = false;
            }
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (FocusedRow == null) return;
            SelectFormPage(FocusedRow["frm_table"].ToString());
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            if (ActiveForm != null)
                if (!ActiveForm.SaveChanges()) return;

            // The first page's title is the table name, so this selects the page holding the saved
            // form.
            SelectTabPage(ActiveFormName);
        }

        private void btUndo_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to cancel any changes to this form?", "Cancel Changes", 
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            if (ActiveForm != null)
            {
                string Table = ActiveFormName;
                // Kept because reloading the page may move the grid focus.
                int RowHandle = gridView1.FocusedRowHandle;

                // Loading an empty name and then the same table again makes LoadForm build a fresh
                // form for the page.
                SelectFormPage("");
                SelectFormPage(Table);

                gridView1.FocusedRowHandle = RowHandle;
            }
        }

        public void ExitFormCustomizing()
        {
            // Pages hosting a clinical form, or a single ifrStandardMaintenance control, are both
            // told to leave customizing.
            foreach (XtraTabPage p in xtraTabControl1.TabPages)
            {
                ucClinicalForm pl = p.Tag as ucClinicalForm;
                if (pl != null)
                    pl.ExitFormCustomizing();
                else if (p.Controls.Count == 1 && p.Controls[0] is CO_Plugin.Admin.ifrStandardMaintenance)
                    (p.Controls[0] as CO_Plugin.Admin.ifrStandardMaintenance).ExitFormCustomizing();
            }
        }

        public void SetStatusText(string Value, bool AuditVisible)
        {
            // An empty value is ignored and the previous text stays.
            if (string.IsNullOrEmpty(Value)) return;

            lbStatusText.Visible = true;
            lbStatusText.Text = Value;

            // Removing before the conditional add keeps at most one subscription, however often
            // this is called.
            lbStatusText.HyperlinkClick -= lbStatusText_HyperlinkClick;
            if (AuditVisible) lbStatusText.HyperlinkClick += lbStatusText_HyperlinkClick;
        }

        private void lbStatusText_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            CO.RevisionTrackingEnquiry(CO.RevisionTableName(ActiveForm.TableName), ActiveForm.RecordID);
        }

        private void btDeleteForm_Click(object sender, EventArgs e)
        {
            DataRow r = FocusedRow;
            if (r == null) return;

            string tableName = r["frm_table"].ToString();

            // True when the form's table holds no rows; the table name is formatted into the
            // query.
            bool canDelete = SQL.Boolean("SELECT COUNT(*) = 0 FROM {0}", tableName);

            if (MessageBox.Show("Are you sure you want to" + (canDelete ? " delete" : " remove all data from") + " the selected form?", "Delete form",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // If this form is the one on screen, clearing its flags stops later save paths
                // from treating it as having changes.
                if (ActiveForm != null && ActiveForm.TableName == tableName)
                {
                    ActiveForm.IsModified = false;
                    ActiveForm.IsCustomizing = false;
                    btSave.Enabled = false;
                    btUndo.Enabled = false;
                }

                SQL.Execute("sp_ClinicalForm_ClearData " + SQL.Quote(tableName), CommandFlags.SP);

                // The second procedure runs only when the table was already empty before clearing.
                if (canDelete)
                    SQL.Execute("sp_MSForEach_ChkBase " + SQL.Quote(tableName));

                // Marks the list row deleted in m_tbl, which removes it from the grid.
                r.Delete();
                CO.InfoMessage(Strings.ce_deleted_form);
            }
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The menu opens only for a focused row whose first column holds a positive value.
            e.Cancel = FocusedRow == null || Number.NzLong(FocusedRow[0]) <= 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) components?.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout; it also wires the grid's focus and leave-row events and points the
        /// Delete form menu item at btDeleteForm_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAdminFormAdapter));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miDeleteForm = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage0 = new DevExpress.XtraTab.XtraTabPage();
            this.lbStatusText = new DevExpress.XtraEditors.LabelControl();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.btAddForm = new DevExpress.XtraEditors.DropDownButton();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btSave = new DevExpress.XtraEditors.SimpleButton();
            this.btUndo = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btDeleteForm = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 30);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.gridControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.xtraTabControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(978, 602);
            this.splitContainerControl1.SplitterPosition = 245;
            this.splitContainerControl1.TabIndex = 7;
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.EmbeddedNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.None;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(245, 602);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDeleteForm});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(133, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miDeleteForm
            // 
            this.miDeleteForm.Name = "miDeleteForm";
            this.miDeleteForm.Size = new System.Drawing.Size(132, 22);
            this.miDeleteForm.Text = "Delete form...";
            this.miDeleteForm.Click += new System.EventHandler(this.btDeleteForm_Click);
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsFind.AlwaysVisible = true;
            this.gridView1.OptionsSelection.InvertSelection = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView1_BeforeLeaveRow);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Padding = new System.Windows.Forms.Padding(4);
            this.xtraTabControl1.SelectedTabPageIndex = 0;
            this.xtraTabControl1.Size = new System.Drawing.Size(728, 602);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage0});
            // 
            // xtraTabPage0
            // 
            this.xtraTabPage0.Appearance.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xtraTabPage0.Appearance.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xtraTabPage0.Appearance.HeaderActive.Options.UseBackColor = true;
            this.xtraTabPage0.Appearance.HeaderActive.Options.UseBorderColor = true;
            this.xtraTabPage0.Appearance.HeaderActive.Options.UseTextOptions = true;
            this.xtraTabPage0.Appearance.HeaderActive.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.xtraTabPage0.Appearance.Hovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xtraTabPage0.Appearance.Hovered.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xtraTabPage0.Appearance.Hovered.Options.UseBackColor = true;
            this.xtraTabPage0.Appearance.Hovered.Options.UseBorderColor = true;
            this.xtraTabPage0.Appearance.Hovered.Options.UseTextOptions = true;
            this.xtraTabPage0.Appearance.Hovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.xtraTabPage0.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage0.ImageOptions.Image")));
            this.xtraTabPage0.Name = "xtraTabPage0";
            this.xtraTabPage0.Padding = new System.Windows.Forms.Padding(0);
            this.xtraTabPage0.PageVisible = false;
            this.xtraTabPage0.Text = "xtraTabPage0";
            // 
            // lbStatusText
            // 
            this.lbStatusText.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbStatusText.Appearance.ForeColor = System.Drawing.Color.Salmon;
            this.lbStatusText.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.lbStatusText.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.lbStatusText.LineVisible = true;
            this.lbStatusText.Location = new System.Drawing.Point(128, 145);
            this.lbStatusText.Name = "lbStatusText";
            this.lbStatusText.Size = new System.Drawing.Size(255, 19);
            this.lbStatusText.TabIndex = 8;
            this.lbStatusText.Text = "This form is unavailable until you save at least one contact.";
            // 
            // captionBar1
            // 
            this.captionBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.captionBar1.Caption = "Record Status (";
            this.captionBar1.CaptionAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.captionBar1.CaptionDropDownControl = null;
            this.captionBar1.CaptionFont = new System.Drawing.Font("Tahoma",11.25F,System.Drawing.FontStyle.Bold);
            this.captionBar1.CaptionForeColor = System.Drawing.Color.White;
            this.captionBar1.CaptionHeight = 30;
            this.captionBar1.CaptionImage = global::ClinicOffice.Properties.Resources.data;
            this.captionBar1.CaptionImageLocation = System.Windows.Forms.ToolStripItemImageAlignment.BottomRight;
            this.captionBar1.CaptionImageSize = new System.Drawing.Size(18, 18);
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(978, 30);
            this.captionBar1.TabIndex = 6;
            this.captionBar1.Text = "captionBar1";
            // 
            // btAddForm
            // 
            this.btAddForm.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.btAddForm.Location = new System.Drawing.Point(4, 4);
            this.btAddForm.Name = "btAddForm";
            this.btAddForm.Padding = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btAddForm.Size = new System.Drawing.Size(97, 23);
            this.btAddForm.TabIndex = 1;
            this.btAddForm.Text = "     Add...";
            // 
            // btRefresh
            // 
            this.btRefresh.Location = new System.Drawing.Point(113, 4);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(97, 23);
            this.btRefresh.TabIndex = 2;
            this.btRefresh.Text = "Refresh list";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // btSave
            // 
            this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSave.Location = new System.Drawing.Point(742, 4);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(97, 23);
            this.btSave.TabIndex = 3;
            this.btSave.Text = "Save changes";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btUndo
            // 
            this.btUndo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btUndo.Location = new System.Drawing.Point(851, 4);
            this.btUndo.Name = "btUndo";
            this.btUndo.Size = new System.Drawing.Size(123, 23);
            this.btUndo.TabIndex = 4;
            this.btUndo.Text = "Undo changes";
            this.btUndo.Click += new System.EventHandler(this.btUndo_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btDeleteForm);
            this.panel1.Controls.Add(this.btAddForm);
            this.panel1.Controls.Add(this.btRefresh);
            this.panel1.Controls.Add(this.btSave);
            this.panel1.Controls.Add(this.btUndo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(978, 30);
            this.panel1.TabIndex = 9;
            // 
            // btDeleteForm
            // 
            this.btDeleteForm.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btDeleteForm.ImageOptions.Image")));
            this.btDeleteForm.Location = new System.Drawing.Point(222, 4);
            this.btDeleteForm.Name = "btDeleteForm";
            this.btDeleteForm.Size = new System.Drawing.Size(24, 23);
            this.btDeleteForm.TabIndex = 5;
            this.btDeleteForm.ToolTip = "Delete the selected form";
            this.btDeleteForm.Click += new System.EventHandler(this.btDeleteForm_Click);
            // 
            // ucAdminFormAdapter
            // 
            this.AllowDrop = true;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Appearance.Options.UseFont = true;
            this.Controls.Add(this.lbStatusText);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.Name = "ucAdminFormAdapter";
            this.Size = new System.Drawing.Size(978, 632);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
