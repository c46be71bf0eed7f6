/*
 * The item table is loaded once in the constructor, ordered by category description then code, and
 * bound to a read-only grid; nothing reloads it later. The host filters the list through
 * PerformIncrementalSearch and subscribes to OnClosePopup. The By Category box only shows or hides
 * the Category column, while the rows and their order stay the same.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using CO_DB;

namespace ClinicOffice {
    /// <summary>
    /// Item picker for a popup: lists items by category and code, and asks its host to close the
    /// popup on a click or the Enter key.
    /// </summary>
    public class ucItemList : DevExpress.XtraEditors.XtraUserControl {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.CheckEdit cbByCategory;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_itemcode;
        private DevExpress.XtraGrid.Columns.GridColumn col_description;
        private DevExpress.XtraGrid.Columns.GridColumn col_category;
        System.Data.DataTable m_tbl;
        /// <summary>
        /// Backing delegate for OnClosePopup; it stays null until a host subscribes.
        /// </summary>
        private EventHandler m_closePopup;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbByCategory = new DevExpress.XtraEditors.CheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_itemcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_category = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbByCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbByCategory);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 26);
            this.panel1.TabIndex = 0;
            // 
            // cbByCategory
            // 
            this.cbByCategory.Location = new System.Drawing.Point(4, 4);
            this.cbByCategory.Name = "cbByCategory";
            this.cbByCategory.Properties.Caption = "By Category";
            this.cbByCategory.Size = new System.Drawing.Size(120, 19);
            this.cbByCategory.TabIndex = 0;
            this.cbByCategory.CheckedChanged += new System.EventHandler(this.cbByCategory_CheckedChanged);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 26);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(300, 274);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gridView1});
            this.gridControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseUp);
            this.gridControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyUp);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.col_id,
                this.col_itemcode,
                this.col_description,
                this.col_category});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // col_id
            // 
            this.col_id.Caption = "ID";
            this.col_id.FieldName = "itmid";
            this.col_id.Name = "col_id";
            // 
            // col_itemcode
            // 
            this.col_itemcode.Caption = "Code";
            this.col_itemcode.FieldName = "itmcode";
            this.col_itemcode.Name = "col_itemcode";
            this.col_itemcode.Visible = true;
            this.col_itemcode.VisibleIndex = 0;
            // 
            // col_description
            // 
            this.col_description.Caption = "Description";
            this.col_description.FieldName = "itmdesc";
            this.col_description.Name = "col_description";
            this.col_description.Visible = true;
            this.col_description.VisibleIndex = 1;
            // 
            // col_category
            // 
            this.col_category.Caption = "Category";
            this.col_category.FieldName = "itmcatdesc";
            this.col_category.Name = "col_category";
            this.col_category.Visible = true;
            this.col_category.VisibleIndex = 2;
            // 
            // ucItemList
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.Name = "ucItemList";
            this.Size = new System.Drawing.Size(300, 300);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbByCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        public ucItemList() {
            InitializeComponent();

            m_tbl = cDBUtils.cDBSelect("itmid,itmcode,itmdesc,itmcatdesc", "Item INNER JOIN ItemCategory ON Item.[itmcatid]=ItemCategory.[itmcatid]", "", "itmcatdesc,itmcode");
            RefreshData();
        }

        #region Events
        public event EventHandler OnClosePopup {
            add {
                m_closePopup += value;
            }
            remove {
                m_closePopup -= value;
            }
        }
        #endregion

        /// <summary>
        /// Applies the grid's find filter. If no row is focused after filtering, the first row is
        /// focused.
        /// </summary>
        public void PerformIncrementalSearch(string Search) {
            gridView1.ApplyFindFilter(Search);
            if (gridView1.FocusedRowHandle < 0)
                gridView1.MoveFirst();
        }

        /// <summary>
        /// ID and Description stay hidden, Code is shown, and Category is hidden while By Category
        /// is checked.
        /// </summary>
        private void RefreshData() {
            gridView1.Columns.ColumnByName("col_id").Visible = false;
            gridView1.Columns.ColumnByName("col_description").Visible = false;
            gridControl1.DataSource = m_tbl.DefaultView;
            gridView1.Columns.ColumnByName("col_itemcode").Visible = true;
            if (cbByCategory.Checked)
                gridView1.Columns.ColumnByName("col_category").Visible = false;
        }

        private void cbByCategory_CheckedChanged(object sender, EventArgs e) {
            gridView1.Columns.ColumnByName("col_category").Visible = !cbByCategory.Checked;
        }

        /// <summary>
        /// Any left-button release over the grid raises the close request; other buttons do
        /// nothing.
        /// </summary>
        private void gridControl1_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left && m_closePopup != null) {
                m_closePopup(this, EventArgs.Empty);
            }
        }

        private void gridControl1_KeyUp(object sender, KeyEventArgs e) {
            // Enter raises the close request, so the focused row counts as a pick.
            if (e.KeyCode == Keys.Enter) {
                e.SuppressKeyPress = true;
                if (m_closePopup != null)
                    m_closePopup(this, EventArgs.Empty);
            }
        }
    }
}
