/*
 * Lets the user edit a cChartBuilder's settings in a dialog: the chart type, which data-table
 * columns feed arguments, series and values, how values are aggregated and dates grouped, the
 * title, and the chart view's own properties through a property grid. On Load the chart-type list
 * is built from the cChartType enum, and ReadFromBuilder copies the builder's state into the
 * controls; it leaves them empty unless a builder was assigned through Builder beforehand.
 * Choosing a chart type writes it to the builder at once, while the other fields reach the builder
 * only through WriteToBuilder, which Apply and Close call. Read-only grid rows collected by
 * Parse_VGridRows are shaded and cannot be edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CO_Plugin;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Events;

namespace ClinicOffice
{
    public class frmChartDesigner : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The builder this dialog edits in place. ReadFromBuilder and WriteToBuilder skip their
        /// work while it is null, but UpdateControls and btRecommended_Click use it without a
        /// check.
        /// </summary>
        private cChartBuilder m_builder = null;
        /// <summary>
        /// Set by any change to the title box; btRecommended_Click clears the title only while it
        /// is still false.
        /// </summary>
        bool m_titleChanged = false;
        /// <summary>
        /// Read-only leaf rows found by Parse_VGridRows; the grid refuses editors for these rows
        /// and paints their value cells light grey.
        /// </summary>
        List<BaseRow> remove_rows = new List<BaseRow>();

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cbValueFields;
        private DevExpress.XtraEditors.ComboBoxEdit cbValueFieldOperation;
        private DevExpress.XtraEditors.LabelControl lbValOp1;
        private DevExpress.XtraEditors.LabelControl lbValOp2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit cbArgumentFields;
        private DevExpress.XtraEditors.ComboBoxEdit cbDateGrouping;
        private DevExpress.XtraEditors.ComboBoxEdit cbSeriesFields;
        private DevExpress.XtraEditors.LabelControl lbArg;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.ListView lvChartTypes;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton btApply;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl1;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.TextEdit edTitle;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btRecommended;
        private System.Windows.Forms.ImageList imagesCharts;

        public frmChartDesigner()
        {
            InitializeComponent();
        }

        /// <summary>The view kind of the chart's first series; Bar for a chart with none.</summary>
        public static ViewType GetViewType(ChartControl chartControl)
        {
            return chartControl.Series.Count == 0 ? ViewType.Bar : chartControl.Series[0].View.Type;
        }

        /// <summary>
        /// Groups must exist before items are placed in them, so the five chart families are added
        /// first, then one item per chart type, and only then does ReadFromBuilder select the
        /// builder's current type.
        /// </summary>
        private void frmChartWizard_Load(object sender, EventArgs e)
        {
            /// Populate the Chart type list
            ListViewGroup lvg = new ListViewGroup();
            lvg.Name = "Bar";
            lvg.Header = "Bar";
            lvChartTypes.Groups.Add(lvg);
            lvg = new ListViewGroup();
            lvg.Name = "Point";
            lvg.Header = "Point";
            lvChartTypes.Groups.Add(lvg);
            lvg = new ListViewGroup();
            lvg.Name = "Line";
            lvg.Header = "Line";
            lvChartTypes.Groups.Add(lvg);
            lvg = new ListViewGroup();
            lvg.Name = "Pie";
            lvg.Header = "Pie";
            lvChartTypes.Groups.Add(lvg);
            lvg = new ListViewGroup();
            lvg.Name = "Financial";
            lvg.Header = "Financial";
            lvChartTypes.Groups.Add(lvg);

            cChartBuilder.cChartType ctype;
            // Walks the enum by its integer values, so every value from Bar to FinancialArea gets
            // an item and that same integer is the image index; the image list must hold its
            // pictures in enum order.
            for (int i = (int)cChartBuilder.cChartType.ChartTypes.Bar; i <= (int)cChartBuilder.cChartType.ChartTypes.FinancialArea; i++)
            {
                ctype = new cChartBuilder.cChartType((cChartBuilder.cChartType.ChartTypes)i);
                ListViewItem lvi = new ListViewItem(ctype.DisplayName);
                lvi.ImageIndex = i;
                lvi.Tag = ctype;
                // The group is looked up by the view type's name, so each type's ViewType must be
                // named like one of the five groups above. The item is also added to Items because
                // group membership alone does not show it in the list.
                lvChartTypes.Groups[ctype.ViewType.ToString()].Items.Add(lvi);
                lvChartTypes.Items.Add(lvi);
            }
            ReadFromBuilder();
        }

        public cChartBuilder Builder
        {
            set { m_builder = value; }
            get { return m_builder; }
        }

        /// <summary>
        /// Selecting the matching item fires lvChartTypes_SelectedIndexChanged, which writes the
        /// same chart type back to the builder.
        /// </summary>
        private void ReadFromBuilder()
        {
            /// Select the correct ListView item
            if (m_builder != null)
            {
                foreach (ListViewItem lvi in lvChartTypes.Items)
                {
                    if (lvi.Tag is cChartBuilder.cChartType && (lvi.Tag as cChartBuilder.cChartType).Equals(m_builder.ChartType))
                    {
                        lvi.Selected = true;
                        break;
                    }
                }

                /// Populate the fields combos 
                cbArgumentFields.Properties.Items.Clear();
                cbSeriesFields.Properties.Items.Clear();
                cbValueFields.Properties.Items.Clear();

                // All three combos get the first table's columns in the same order, so a combo
                // index is a column index; e.g. with columns Date, Clinic, Fee, a ValueFieldIndex
                // of 2 selects Fee.
                for (int i = 0; i < m_builder.DataSource.Tables[0].Columns.Count; i++)
                {
                    cbArgumentFields.Properties.Items.Add(m_builder.DataSource.Tables[0].Columns[i].ColumnName);
                    cbSeriesFields.Properties.Items.Add(m_builder.DataSource.Tables[0].Columns[i].ColumnName);
                    cbValueFields.Properties.Items.Add(m_builder.DataSource.Tables[0].Columns[i].ColumnName);
                }

                // A stored index of -1 leaves a combo with nothing selected.
                cbArgumentFields.SelectedIndex = m_builder.ArgumentFieldIndex;
                cbSeriesFields.SelectedIndex = m_builder.SeriesFieldIndex;
                cbValueFields.SelectedIndex = m_builder.ValueFieldIndex;
                // The operation and grouping combos were filled from Enum.GetNames, which lists
                // names in value order, so these casts hold while the enum values run 0, 1, 2 and
                // so on.
                cbValueFieldOperation.SelectedIndex = (int)m_builder.ValueOperator;
                cbDateGrouping.SelectedIndex = (int)m_builder.DateArgumentGrouping;

                // The grid edits the builder's view object directly, so its changes reach the
                // builder without WriteToBuilder.
                propertyGridControl1.SelectedObject = m_builder.ChartView;

                edTitle.Text = m_builder.ChartTitle;
            }
        }

        /// <summary>
        /// The chart type is not written here because selecting it in the list already stored it.
        /// </summary>
        private void WriteToBuilder()
        {
            if (m_builder != null)
            {
                m_builder.ArgumentFieldIndex = cbArgumentFields.SelectedIndex;
                m_builder.SeriesFieldIndex = cbSeriesFields.SelectedIndex;
                m_builder.ValueFieldIndex = cbValueFields.SelectedIndex;
                m_builder.ValueOperator = (cChartBuilder.ValueFieldOperations)cbValueFieldOperation.SelectedIndex;
                m_builder.DateArgumentGrouping = (cChartBuilder.DateArgumentGroupings)cbDateGrouping.SelectedIndex;
                m_builder.ChartTitle = edTitle.Text;
            }
        }

        private void Parse_VGrid(PropertyGridControl vgrid)
        {
            Parse_VGridRows(vgrid.Rows);
            vgrid.BestFit();
        }
        /// <summary>
        /// Depth-first: a row with children is only descended into and never checked itself, and a
        /// leaf row is kept when its editor is read-only. A null or empty collection ends the
        /// recursion.
        /// </summary>
        private void Parse_VGridRows(VGridRows rows)
        {
            if ((rows != null)
                && (rows.Count > 0))
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    BaseRow row = rows[i];
                    if (row.HasChildren)
                    {
                        Parse_VGridRows(row.ChildRows);
                    }
                    else if (row.Properties.ReadOnly)
                    {
                        remove_rows.Add(row);
                    }
                }
            }
        }

        private void lvChartTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only for a selected item carrying a chart type while a builder is present;
            // clearing the selection leaves the builder's type unchanged.
            if ((lvChartTypes.SelectedItems.Count > 0) &&
                (lvChartTypes.SelectedItems[0].Tag is cChartBuilder.cChartType) &&
               (m_builder != null))
            {
                m_builder.ChartType = (cChartBuilder.cChartType)lvChartTypes.SelectedItems[0].Tag;
            }
        }

        /// <summary>
        /// Cancelling stops the in-place editor from opening for a row collected as read-only.
        /// </summary>
        private void propertyGridControl1_ShowingEditor(object sender, CancelEventArgs e)
        {
            BaseRow row = propertyGridControl1.FocusedRow;

            if (remove_rows.Contains(row))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shades the value cells of the collected read-only rows.
        /// </summary>
        private void propertyGridControl1_CustomDrawRowValueCell(object sender, DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventArgs e)
        {
            if (remove_rows.Contains(e.Row))
            {
                e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
            }
        }

        /// <summary>
        /// Rebinds the grid to the builder's current view before writing the controls back.
        /// </summary>
        private void UpdateControls(object sender, EventArgs e)
        {
            propertyGridControl1.SelectedObject = m_builder.ChartView;
            WriteToBuilder();
        }

        private void btApply_Click(object sender, EventArgs e)
        {
            this.WriteToBuilder();
        }

        /// <summary>
        /// btClose carries DialogResult.OK, so the dialog closes after this handler stores the
        /// settings.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            this.WriteToBuilder();
        }

        /// <summary>
        /// Keeps the row captioned LineMarkerOptions from going below the builder's original marker
        /// size. Text that does not parse becomes 0 and is raised too; e.g. with an original size
        /// of 5, entering 3 or letters puts 5 back in the cell.
        /// </summary>
        private void propertyGridControl1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Row.Properties.Caption == "LineMarkerOptions")
            {
                double newValue;

                double.TryParse(e.Value.ToString(), out newValue);

                /// Keep the marker size at or above the builder's original size
                if (newValue < (int)cChartBuilder.convLineMarkerOrig)
                    propertyGridControl1.SetCellValue(e.Row, 0, (int)cChartBuilder.convLineMarkerOrig);
            }

        }

        private void edTitle_EditValueChanged(object sender, EventArgs e)
        {
            m_titleChanged = true;
        }

        /// <summary>
        /// After confirmation, resets the chart view and lets the builder configure it again. The
        /// title box is emptied only when the user has not typed in it; the builder's own title
        /// changes only at the next WriteToBuilder.
        /// </summary>
        private void btRecommended_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This action will reset the current chart style. Continue?", "Confirm action", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!m_titleChanged) edTitle.Text = "";
                m_builder.ChartView.Reset();
                m_builder.ConfigureView();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The operation and date-grouping combos are filled from their enum names here, which the
        /// index casts in ReadFromBuilder and WriteToBuilder rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lvChartTypes = new System.Windows.Forms.ListView();
            this.imagesCharts = new System.Windows.Forms.ImageList(this.components);
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.lbArg = new DevExpress.XtraEditors.LabelControl();
            this.cbArgumentFields = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cbDateGrouping = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cbSeriesFields = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lbValOp1 = new DevExpress.XtraEditors.LabelControl();
            this.cbValueFieldOperation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbValOp2 = new DevExpress.XtraEditors.LabelControl();
            this.cbValueFields = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.edTitle = new DevExpress.XtraEditors.TextEdit();
            this.propertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.btRecommended = new DevExpress.XtraEditors.SimpleButton();
            this.btApply = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.lvChartTypes);
            this.groupControl1.Location = new System.Drawing.Point(8, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(300, 300);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Chart type";
            // 
            // lvChartTypes
            // 
            this.lvChartTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvChartTypes.HideSelection = false;
            this.lvChartTypes.LargeImageList = this.imagesCharts;
            this.lvChartTypes.SmallImageList = this.imagesCharts;
            this.lvChartTypes.MultiSelect = false;
            this.lvChartTypes.Name = "lvChartTypes";
            this.lvChartTypes.TabIndex = 0;
            this.lvChartTypes.UseCompatibleStateImageBehavior = false;
            this.lvChartTypes.SelectedIndexChanged += new System.EventHandler(this.lvChartTypes_SelectedIndexChanged);
            // 
            // imagesCharts
            // 
            this.imagesCharts.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imagesCharts.ImageSize = new System.Drawing.Size(32, 32);
            this.imagesCharts.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.lbArg);
            this.groupControl2.Controls.Add(this.cbArgumentFields);
            this.groupControl2.Controls.Add(this.labelControl4);
            this.groupControl2.Controls.Add(this.cbDateGrouping);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.cbSeriesFields);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Controls.Add(this.lbValOp1);
            this.groupControl2.Controls.Add(this.cbValueFieldOperation);
            this.groupControl2.Controls.Add(this.lbValOp2);
            this.groupControl2.Controls.Add(this.cbValueFields);
            this.groupControl2.Location = new System.Drawing.Point(8, 314);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(300, 160);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Data";
            // 
            // lbArg
            // 
            this.lbArg.Location = new System.Drawing.Point(10, 32);
            this.lbArg.Name = "lbArg";
            this.lbArg.Text = "Arguments";
            // 
            // cbArgumentFields
            // 
            this.cbArgumentFields.Location = new System.Drawing.Point(110, 29);
            this.cbArgumentFields.Name = "cbArgumentFields";
            this.cbArgumentFields.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbArgumentFields.Size = new System.Drawing.Size(180, 20);
            this.cbArgumentFields.TabIndex = 0;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(10, 58);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Group dates by";
            // 
            // cbDateGrouping
            // 
            this.cbDateGrouping.Location = new System.Drawing.Point(110, 55);
            this.cbDateGrouping.Name = "cbDateGrouping";
            this.cbDateGrouping.Properties.Items.AddRange(Enum.GetNames(typeof(cChartBuilder.DateArgumentGroupings)));
            this.cbDateGrouping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDateGrouping.Size = new System.Drawing.Size(180, 20);
            this.cbDateGrouping.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 84);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Series";
            // 
            // cbSeriesFields
            // 
            this.cbSeriesFields.Location = new System.Drawing.Point(110, 81);
            this.cbSeriesFields.Name = "cbSeriesFields";
            this.cbSeriesFields.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSeriesFields.Size = new System.Drawing.Size(180, 20);
            this.cbSeriesFields.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 110);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Values";
            // 
            // lbValOp1
            // 
            this.lbValOp1.Location = new System.Drawing.Point(10, 136);
            this.lbValOp1.Name = "lbValOp1";
            this.lbValOp1.Text = "Show the";
            // 
            // cbValueFieldOperation
            // 
            this.cbValueFieldOperation.Location = new System.Drawing.Point(60, 133);
            this.cbValueFieldOperation.Name = "cbValueFieldOperation";
            this.cbValueFieldOperation.Properties.Items.AddRange(Enum.GetNames(typeof(cChartBuilder.ValueFieldOperations)));
            this.cbValueFieldOperation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbValueFieldOperation.Size = new System.Drawing.Size(100, 20);
            this.cbValueFieldOperation.TabIndex = 4;
            // 
            // lbValOp2
            // 
            this.lbValOp2.Location = new System.Drawing.Point(166, 136);
            this.lbValOp2.Name = "lbValOp2";
            this.lbValOp2.Text = "of the values";
            // 
            // cbValueFields
            // 
            this.cbValueFields.Location = new System.Drawing.Point(110, 107);
            this.cbValueFields.Name = "cbValueFields";
            this.cbValueFields.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbValueFields.Size = new System.Drawing.Size(180, 20);
            this.cbValueFields.TabIndex = 3;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.labelControl3);
            this.groupControl3.Controls.Add(this.edTitle);
            this.groupControl3.Controls.Add(this.propertyGridControl1);
            this.groupControl3.Controls.Add(this.btRecommended);
            this.groupControl3.Location = new System.Drawing.Point(316, 8);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(360, 466);
            this.groupControl3.TabIndex = 2;
            this.groupControl3.Text = "Appearance";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(10, 32);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Title";
            // 
            // edTitle
            // 
            this.edTitle.Location = new System.Drawing.Point(60, 29);
            this.edTitle.Name = "edTitle";
            this.edTitle.Size = new System.Drawing.Size(290, 20);
            this.edTitle.TabIndex = 0;
            this.edTitle.EditValueChanged += new System.EventHandler(this.edTitle_EditValueChanged);
            // 
            // propertyGridControl1
            // 
            this.propertyGridControl1.Location = new System.Drawing.Point(10, 58);
            this.propertyGridControl1.Name = "propertyGridControl1";
            this.propertyGridControl1.Size = new System.Drawing.Size(340, 366);
            this.propertyGridControl1.TabIndex = 1;
            this.propertyGridControl1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.propertyGridControl1_ShowingEditor);
            this.propertyGridControl1.CustomDrawRowValueCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventHandler(this.propertyGridControl1_CustomDrawRowValueCell);
            this.propertyGridControl1.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.propertyGridControl1_CellValueChanged);
            // 
            // btRecommended
            // 
            this.btRecommended.Location = new System.Drawing.Point(10, 432);
            this.btRecommended.Name = "btRecommended";
            this.btRecommended.Size = new System.Drawing.Size(140, 24);
            this.btRecommended.TabIndex = 2;
            this.btRecommended.Text = "Recommended style";
            this.btRecommended.Click += new System.EventHandler(this.btRecommended_Click);
            // 
            // btApply
            // 
            this.btApply.Location = new System.Drawing.Point(500, 482);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(84, 24);
            this.btApply.TabIndex = 3;
            this.btApply.Text = "Apply";
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Location = new System.Drawing.Point(592, 482);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(84, 24);
            this.btClose.TabIndex = 4;
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // frmChartDesigner
            // 
            this.ClientSize = new System.Drawing.Size(684, 514);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btClose);
            this.Name = "frmChartDesigner";
            this.Text = "Chart Designer";
            this.Load += new System.EventHandler(this.frmChartWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
