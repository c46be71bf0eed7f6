using ClinicOffice.Common;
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
        frmChartDesigner m_frmDesigner
        {
            get
            {
                return null;
            }
        }
        frmChartDesigner m_internal_designer = null;
        bool m_isSaved;
        
        public bool IsSaved
        {
            get => true;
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
                return 0;
            }

        } 
        #endregion

        public ucChart()
        {
            InitializeComponent();
        }

        public void SetDataTable(System.Data.DataTable value)
        {
            // The table is stored before BuildData so the build reads the new source.
            m_tblSource = value;
            BuildData();
        }

        public void CreateDataTable(string sql)
        {
            BuildData();
        }

        /// <summary>
        /// Shows Chart Designer window
        /// </summary>
        public void ShowDesigner()
        {
        }

        private void showDesignerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // BuildData runs only after ShowDesigner returns, so the chart is redrawn from
            // whatever state the designer leaves.
            ShowDesigner();
            BuildData();
        }

        public void BuildData()
        {
        }

        DevExpress.XtraBars.Docking.DockPanel GetParentDockPanel()
        {
            return null;
        }

        /// <summary>
        /// Load chart from database
        /// </summary>
        /// <param name="id">Chart Id</param>
        public void LoadFromDB(long id)
        {
        }

        /// <summary>
        /// save serialized chart object to database
        /// </summary>
        public void SaveInDB()
        {
        }

        /// <summary>
        /// Runs every time before cmsChart appears. Setting e.Cancel keeps the menu closed.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
        }
        /// <summary>
        /// CheckOnClick is set on this item, so Checked has already flipped when Click runs, and
        /// this handler sees the new state.
        /// </summary>
        private void miShowAtStartup_Click(object sender, EventArgs e)
        {
        }

        private void miShowLegend_Click(object sender, EventArgs e)
        {
        }

        private void miSaveChart_Click(object sender, EventArgs e)
        {
            SaveInDB();
        }

        private void miDeleteChart_Click(object sender, EventArgs e)
        {
        }

        private void miPrintChart_Click(object sender, EventArgs e)
        {
        }

        private void ExportThisChart()
        {
        }

        private void miExportChart_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is created only in InitializeComponent and owns cmsChart, so disposing it
            // also disposes the context menu. chartControl1 is in Controls and is disposed by
            // base.Dispose.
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
        /// <summary>
        /// Its Click is wired to miExportChart_Click, whose name has no trailing s.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem miExportCharts;
        private System.Windows.Forms.ToolStripMenuItem miShowAtStartup;
        private System.Windows.Forms.ToolStripMenuItem miPrintChart;

        /// <summary>
        /// Assigning cmsChart to chartControl1.ContextMenuStrip makes a right-click on the chart
        /// open this menu.
        /// </summary>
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
