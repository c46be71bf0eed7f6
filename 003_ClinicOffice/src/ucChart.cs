/*
 * Shows one chart that is fed from a DataTable or an SQL query, styled by a cChartBuilder and
 * stored as a cChart record. Loading copies the stored title and settings into the builder and
 * redraws. Saving writes the builder's title and settings back into the cChart, raising an event
 * before and after. A context menu opens the designer, toggles the legend, saves, deletes, exports
 * a PNG, prints, and flags the chart to show at startup. m_isSaved is set by loading and saving,
 * and cleared by opening the designer or deleting.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    public partial class ucChart : DevExpress.XtraEditors.XtraUserControl
    {
        #region Declarations
        public event del_cChart_Event OnBeforeSaveChart;
        public event del_cChart_Event OnAfterSaveChart; 
        #endregion

        #region Properties
        /// <summary>
        /// chart builder Chart
        /// </summary>
        cChartBuilder m_builder;
        System.Data.DataTable m_tblSource;
        cChart m_chart;
        /// <summary>
        /// Builds a new designer form whenever the cached one is null or disposed, so each access
        /// returns a usable form.
        /// </summary>
        frmChartDesigner m_frmDesigner
        {
            get
            {
                if (m_internal_designer == null || m_internal_designer.IsDisposed)
                    m_internal_designer = new frmChartDesigner();
                return m_internal_designer;
            }
        }
        frmChartDesigner m_internal_designer = null;
        bool m_isSaved;
        
        public bool IsSaved
        {
            get => m_isSaved;
        }
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// chart id
        /// </summary>
        public long id
        {
            get
            {
                // Yields 0 when there is no chart object; the context menu treats id 0 as a chart
                // not yet stored.
                return m_chart == null ? 0 : m_chart.ID;
            }

        } 
        #endregion

        public ucChart()
        {
            InitializeComponent();
            m_builder = new cChartBuilder();
            m_chart = new cChart();
        }

        public void SetDataTable(System.Data.DataTable value)
        {
            m_tblSource = value;
            // Setting the table redraws the chart at once.
            BuildData();
        }

        public void CreateDataTable(string sql)
        {
            m_tblSource = CO_DB.SQL.Table(sql);
            BuildData();
        }

        /// <summary>
        /// Shows Chart Designer window
        /// </summary>
        public void ShowDesigner()
        {
            m_frmDesigner.Builder = m_builder;
            // The designer gets this same builder instance, so the redraw after it closes uses
            // whatever settings it left there. m_isSaved is cleared even if nothing was changed.
            m_frmDesigner.ShowDialog(FindForm());
            m_isSaved = false;
        }

        private void showDesignerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDesigner();
            // ShowDesigner does not redraw by itself, so this handler calls BuildData after the
            // dialog closes.
            BuildData();
        }

        /// <summary>Draws the chart again from the source table with the builder's settings.</summary>
        public void BuildData()
        {
            // A new DataSet is made on each build. The source is added as a copy because a
            // DataTable can belong to only one DataSet, so adding the same table on a second build
            // would throw.
            m_builder.DataSource = new DataSet();
            if (m_tblSource != null)
                m_builder.DataSource.Tables.Add(m_tblSource.Copy());
            // Title is used only while the builder has no title of its own. With ChartTitle empty
            // and Title null, the chart gets "".
            if (String.IsNullOrEmpty(m_builder.ChartTitle))
                m_builder.ChartTitle = Title ?? "";
            m_builder.Build(chartControl1);
        }

        DevExpress.XtraBars.Docking.DockPanel GetParentDockPanel()
        {
            Control c = Parent;
            // Walks up the parent chain to the nearest DockPanel; returns null when the control is
            // not hosted in one.
            while (c != null && !(c is DevExpress.XtraBars.Docking.DockPanel))
                c = c.Parent;
            return c as DevExpress.XtraBars.Docking.DockPanel;
        }

        /// <summary>
        /// Load chart from database
        /// </summary>
        /// <param name="id">Chart Id</param>
        public void LoadFromDB(long id)
        {
            m_chart = cChart.Load(id);
            // Title is set before BuildData so that the title fallback there sees the stored
            // title.
            Title = m_chart.Title;
            m_builder.LoadSettings(m_chart.Settings);
            BuildData();
            m_isSaved = true;
        }

        /// <summary>
        /// save serialized chart object to database
        /// </summary>
        public void SaveInDB()
        {
            // Handlers run before the title and settings are copied, so they still see the old
            // values and can change Title to affect the saved title.
            OnBeforeSaveChart?.Invoke(this, m_chart);
            // The builder title wins when it is set: "Visits" stays "Visits". With it empty and
            // Title "Monthly", the stored title is "Monthly".
            m_chart.Title = String.IsNullOrEmpty(m_builder.ChartTitle) ? (Title ?? "") : m_builder.ChartTitle;
            m_chart.Settings = m_builder.SaveSettings();
            m_chart.Save();
            m_isSaved = true;
            OnAfterSaveChart?.Invoke(this, m_chart);
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            miShowLegend.Checked = chartControl1.Legend.Visible;
            // The menu state is read afresh from the chart each time the menu opens.
            miShowAtStartup.Checked = m_chart.ShowAtStartup;
            miDeleteChart.Enabled = id != 0;
        }
        private void miShowAtStartup_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked before Click fires, so this is the new
            // state. A chart with id 0 keeps the flag in memory until the next SaveInDB.
            m_chart.ShowAtStartup = miShowAtStartup.Checked;
            if (id != 0) m_chart.Save();
        }

        private void miShowLegend_Click(object sender, EventArgs e)
        {
            chartControl1.Legend.Visible = !chartControl1.Legend.Visible;
            chartControl1.RefreshData();
        }

        private void miSaveChart_Click(object sender, EventArgs e)
        {
            SaveInDB();
        }

        private void miDeleteChart_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes leaves the chart untouched.
            if (MessageBox.Show("Are you sure you want to delete this chart?", "Delete Chart", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            m_chart.Delete();
            m_isSaved = false;
            // Closes the hosting dock panel if there is one; otherwise the control stays in place.
            GetParentDockPanel()?.Close();
        }

        private void miPrintChart_Click(object sender, EventArgs e)
        {
            cPrintPreview.PreviewChart(m_chart, chartControl1);
        }

        private void ExportThisChart()
        {
            // The default file name is Title or "Chart" plus ".png"; nothing is written if the
            // dialog is cancelled.
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "PNG image (*.png)|*.png", FileName = (Title ?? "Chart") + ".png" })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    chartControl1.ExportToImage(dlg.FileName, System.Drawing.Imaging.ImageFormat.Png);
        }

        private void miExportChart_Click(object sender, EventArgs e)
        {
            ExportThisChart();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private System.Windows.Forms.ContextMenuStrip cmsChart;
        private System.Windows.Forms.ToolStripMenuItem miChartDesigner;
        private System.Windows.Forms.ToolStripMenuItem miSaveChart;
        private System.Windows.Forms.ToolStripMenuItem miShowLegend;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miDeleteChart;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miExportCharts;
        private System.Windows.Forms.ToolStripMenuItem miShowAtStartup;
        private System.Windows.Forms.ToolStripMenuItem miPrintChart;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.cmsChart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miChartDesigner = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveChart = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowLegend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miDeleteChart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miExportCharts = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowAtStartup = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrintChart = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            this.cmsChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartControl1
            // 
            this.chartControl1.ContextMenuStrip = this.cmsChart;
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Size = new System.Drawing.Size(400, 300);
            this.chartControl1.TabIndex = 0;
            // 
            // cmsChart
            // 
            this.cmsChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miChartDesigner,
            this.miSaveChart,
            this.miShowLegend,
            this.toolStripMenuItem1,
            this.miDeleteChart,
            this.toolStripMenuItem2,
            this.miExportCharts,
            this.miShowAtStartup,
            this.miPrintChart});
            this.cmsChart.Name = "cmsChart";
            this.cmsChart.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miChartDesigner
            // 
            this.miChartDesigner.Name = "miChartDesigner";
            this.miChartDesigner.Text = "Chart Designer";
            this.miChartDesigner.Click += new System.EventHandler(this.showDesignerToolStripMenuItem_Click);
            // 
            // miSaveChart
            // 
            this.miSaveChart.Name = "miSaveChart";
            this.miSaveChart.Text = "Save Chart";
            this.miSaveChart.Click += new System.EventHandler(this.miSaveChart_Click);
            // 
            // miShowLegend
            // 
            this.miShowLegend.Name = "miShowLegend";
            this.miShowLegend.Text = "Show Legend";
            this.miShowLegend.Click += new System.EventHandler(this.miShowLegend_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // miDeleteChart
            // 
            this.miDeleteChart.Name = "miDeleteChart";
            this.miDeleteChart.Text = "Delete Chart";
            this.miDeleteChart.Click += new System.EventHandler(this.miDeleteChart_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // miExportCharts
            // 
            this.miExportCharts.Name = "miExportCharts";
            this.miExportCharts.Text = "Export Chart";
            this.miExportCharts.Click += new System.EventHandler(this.miExportChart_Click);
            // 
            // miShowAtStartup
            // 
            this.miShowAtStartup.CheckOnClick = true;
            this.miShowAtStartup.Name = "miShowAtStartup";
            this.miShowAtStartup.Text = "Show At Startup";
            this.miShowAtStartup.Click += new System.EventHandler(this.miShowAtStartup_Click);
            // 
            // miPrintChart
            // 
            this.miPrintChart.Name = "miPrintChart";
            this.miPrintChart.Text = "Print Chart";
            this.miPrintChart.Click += new System.EventHandler(this.miPrintChart_Click);
            // 
            // ucChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartControl1);
            this.Name = "ucChart";
            this.Size = new System.Drawing.Size(400, 300);
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.cmsChart.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
