using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;
using System.Drawing;
using CO_DB;
using System.ComponentModel;

using ZenleVo;

namespace ClinicOffice
{
    public partial class frmAFCalculator : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components = null;
        public frmAFCalculator()
        {
            InitializeComponent();

			m_tblResults = new DataTable();
			m_tblResults.Columns.Add("staff_id", typeof(long));
			m_tblResults.Columns.Add("afrule_id", typeof(long));
			m_tblResults.Columns.Add("staffname", typeof(string));
			m_tblResults.Columns.Add("rulename", typeof(string));
			m_tblResults.Columns.Add("amount", typeof(double));
			m_tblResults.Columns.Add("shortdesc", typeof(string));
			m_tblResults.Columns.Add("longdesc", typeof(string));
			m_tblResults.Columns.Add("item_id", typeof(long));
			m_tblResults.Columns.Add("inv_id", typeof(long));
			m_tblResults.Columns.Add("pay_id", typeof(long));
			m_tblResults.Columns.Add("datetime", typeof(DateTime));
			gridControl1.DataSource = m_tblResults;

			m_boldFont = new Font("Tahoma", (float)8.25, FontStyle.Bold);
    		
            DateTime dtStart = DateTime.MinValue;
            DateTime dtEnd = DateTime.MinValue;
            ucDateRangePicker.SetInitialStartEnd(DateRangePicker.eDateRangeType.ThisMonthToDate, true, ref dtStart, ref dtEnd);

            edDateRange.Tag = new DateRangePicker(DateRangePicker.eDateRangeType.ThisMonthToDate, 
                                                  DateTime.MinValue, DateTime.MinValue,
                                                  dtStart, dtEnd);
            edDateRange.EditValue = (edDateRange.Tag as DateRangePicker).DisplayText;
		}

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAFCalculator));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col_staff_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_staffname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_afrule_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_afrulename = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_shortdesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_longdesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_item_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_amount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_inv_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_pay_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_datetime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbShowDetail = new DevExpress.XtraEditors.CheckEdit();
            this.btCalc = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.edDateRange = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDateRange.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 64);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(645, 313);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col_staff_id,
            this.col_staffname,
            this.col_afrule_id,
            this.col_afrulename,
            this.col_shortdesc,
            this.col_longdesc,
            this.col_item_id,
            this.col_amount,
            this.col_inv_id,
            this.col_pay_id,
            this.col_datetime});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsFind.AlwaysVisible = true;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupedColumns = true;
            this.gridView1.OptionsView.ShowGroupFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridView1_CustomDrawGroupRow);
            this.gridView1.CustomDrawRowFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.gridView1_CustomDrawRowFooterCell);
            this.gridView1.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.gridView1_CustomDrawFooterCell);
            // 
            // col_staff_id
            // 
            this.col_staff_id.Caption = "staff_id";
            this.col_staff_id.FieldName = "staff_id";
            this.col_staff_id.Name = "col_staff_id";
            this.col_staff_id.OptionsColumn.AllowEdit = false;
            this.col_staff_id.OptionsColumn.ReadOnly = true;
            // 
            // col_staffname
            // 
            this.col_staffname.Caption = "STaff";
            this.col_staffname.CustomizationCaption = "Staff";
            this.col_staffname.DisplayFormat.FormatString = "Staff: {0}";
            this.col_staffname.FieldName = "staffname";
            this.col_staffname.GroupIndex = 0;
            this.col_staffname.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.col_staffname.Name = "col_staffname";
            this.col_staffname.OptionsColumn.AllowEdit = false;
            this.col_staffname.OptionsColumn.ReadOnly = true;
            this.col_staffname.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.col_staffname.SummaryItem.DisplayFormat = "Total: {0:c}";
            this.col_staffname.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            // 
            // col_afrule_id
            // 
            this.col_afrule_id.Caption = "afrule_id";
            this.col_afrule_id.FieldName = "afrule_id";
            this.col_afrule_id.Name = "col_afrule_id";
            this.col_afrule_id.OptionsColumn.AllowEdit = false;
            this.col_afrule_id.OptionsColumn.ReadOnly = true;
            // 
            // col_afrulename
            // 
            this.col_afrulename.Caption = "Rule Name";
            this.col_afrulename.FieldName = "rulename";
            this.col_afrulename.GroupIndex = 1;
            this.col_afrulename.Name = "col_afrulename";
            this.col_afrulename.OptionsColumn.AllowEdit = false;
            this.col_afrulename.OptionsColumn.ReadOnly = true;
            // 
            // col_shortdesc
            // 
            this.col_shortdesc.Caption = "Description";
            this.col_shortdesc.FieldName = "shortdesc";
            this.col_shortdesc.Name = "col_shortdesc";
            this.col_shortdesc.OptionsColumn.AllowEdit = false;
            this.col_shortdesc.OptionsColumn.ReadOnly = true;
            this.col_shortdesc.Visible = true;
            this.col_shortdesc.VisibleIndex = 0;
            // 
            // col_longdesc
            // 
            this.col_longdesc.Caption = "Long Description";
            this.col_longdesc.FieldName = "longdesc";
            this.col_longdesc.Name = "col_longdesc";
            this.col_longdesc.OptionsColumn.AllowEdit = false;
            this.col_longdesc.OptionsColumn.ReadOnly = true;
            // 
            // col_item_id
            // 
            this.col_item_id.Caption = "item_id";
            this.col_item_id.FieldName = "item_id";
            this.col_item_id.Name = "col_item_id";
            this.col_item_id.OptionsColumn.AllowEdit = false;
            this.col_item_id.OptionsColumn.ReadOnly = true;
            // 
            // col_amount
            // 
            this.col_amount.Caption = "Amount";
            this.col_amount.FieldName = "amount";
            this.col_amount.Name = "col_amount";
            this.col_amount.OptionsColumn.AllowEdit = false;
            this.col_amount.OptionsColumn.ReadOnly = true;
            this.col_amount.SummaryItem.DisplayFormat = "Total: {0:c}";
            this.col_amount.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col_amount.Visible = true;
            this.col_amount.VisibleIndex = 1;
            // 
            // col_inv_id
            // 
            this.col_inv_id.Caption = "inv_id";
            this.col_inv_id.FieldName = "inv_id";
            this.col_inv_id.Name = "col_inv_id";
            this.col_inv_id.OptionsColumn.AllowEdit = false;
            this.col_inv_id.OptionsColumn.ReadOnly = true;
            // 
            // col_pay_id
            // 
            this.col_pay_id.Caption = "pay_id";
            this.col_pay_id.FieldName = "pay_id";
            this.col_pay_id.Name = "col_pay_id";
            this.col_pay_id.OptionsColumn.AllowEdit = false;
            this.col_pay_id.OptionsColumn.ReadOnly = true;
            // 
            // col_datetime
            // 
            this.col_datetime.Caption = "Date";
            this.col_datetime.DisplayFormat.FormatString = "d/M/yyyy";
            this.col_datetime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.col_datetime.FieldName = "datetime";
            this.col_datetime.Name = "col_datetime";
            this.col_datetime.OptionsColumn.AllowEdit = false;
            this.col_datetime.OptionsColumn.ReadOnly = true;
            this.col_datetime.Visible = true;
            this.col_datetime.VisibleIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel1.Controls.Add(this.btPrint);
            this.panel1.Controls.Add(this.btClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 377);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(645, 40);
            this.panel1.TabIndex = 26;
            // 
            // btPrint
            // 
            this.btPrint.ImageIndex = 32;
            this.btPrint.ImageList = this.captionBar1.ImageList;
            this.btPrint.Location = new System.Drawing.Point(464, 5);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(81, 33);
            this.btPrint.TabIndex = 13;
            this.btPrint.Text = "Print";
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.ImageIndex = 33;
            this.btClose.ImageList = this.captionBar1.ImageList;
            this.btClose.Location = new System.Drawing.Point(551, 5);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(82, 33);
            this.btClose.TabIndex = 9;
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // captionBar1
            // 
            this.captionBar1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.ShowButton = false;
            this.captionBar1.ShowButtonImage = false;
            this.captionBar1.Size = new System.Drawing.Size(645, 64);
            this.captionBar1.TabIndex = 28;
            this.captionBar1.Text = "captionBar1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.cbShowDetail);
            this.panel2.Controls.Add(this.btCalc);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.edDateRange);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 64);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(645, 55);
            this.panel2.TabIndex = 29;
            // 
            // cbShowDetail
            // 
            this.cbShowDetail.Location = new System.Drawing.Point(276, 32);
            this.cbShowDetail.Name = "cbShowDetail";
            this.cbShowDetail.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cbShowDetail.Properties.Appearance.Options.UseBackColor = true;
            this.cbShowDetail.Properties.Caption = "Show detail";
            this.cbShowDetail.Size = new System.Drawing.Size(189, 19);
            this.cbShowDetail.TabIndex = 82;
            this.cbShowDetail.CheckedChanged += new System.EventHandler(this.cbShowDetail_CheckedChanged);
            // 
            // btCalc
            // 
            this.btCalc.Location = new System.Drawing.Point(166, 10);
            this.btCalc.Name = "btCalc";
            this.btCalc.Size = new System.Drawing.Size(82, 36);
            this.btCalc.TabIndex = 81;
            this.btCalc.Text = "Calculate";
            this.btCalc.Click += new System.EventHandler(this.btCalc_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 79;
            this.label1.Text = "Date Range:";
            // 
            // edDateRange
            // 
            this.edDateRange.EditValue = "datetime_edit";
            this.edDateRange.Location = new System.Drawing.Point(76, 16);
            this.edDateRange.Name = "edDateRange";
            this.edDateRange.Properties.Appearance.Options.UseTextOptions = true;
            this.edDateRange.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.edDateRange.Properties.ReadOnly = true;
            this.edDateRange.Size = new System.Drawing.Size(184, 20);
            this.edDateRange.TabIndex = 78;
            this.edDateRange.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edDateRange_ButtonClick);
            // 
            // frmAFCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(645, 417);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Text = "Accounts Rule Calculator";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAFResults_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDateRange.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DataTable m_tblResults;
        private Font m_boldFont;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col_staff_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_staffname;
        private DevExpress.XtraGrid.Columns.GridColumn col_afrule_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_afrulename;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.SimpleButton btPrint;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraGrid.Columns.GridColumn col_shortdesc;
        private DevExpress.XtraGrid.Columns.GridColumn col_amount;
        private DevExpress.XtraGrid.Columns.GridColumn col_inv_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_pay_id;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ButtonEdit edDateRange;
        private DevExpress.XtraEditors.SimpleButton btCalc;
        private DevExpress.XtraGrid.Columns.GridColumn col_item_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_longdesc;
        private DevExpress.XtraGrid.Columns.GridColumn col_datetime;
        private DevExpress.XtraEditors.CheckEdit cbShowDetail;
    }
}
