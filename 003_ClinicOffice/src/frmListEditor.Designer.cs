using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using ZenleVo;

namespace ClinicOffice
{
    public partial class frmListEditor : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;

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
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmListEditor));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNewRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.captionBar1 = new DraraTix.CaptionBar();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 64);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(719, 451);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewRecord,
            this.miDeleteRecord});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(118, 48);
            // 
            // miNewRecord
            // 
            this.miNewRecord.Image = ((System.Drawing.Image)(resources.GetObject("miNewRecord.Image")));
            this.miNewRecord.Name = "miNewRecord";
            this.miNewRecord.Size = new System.Drawing.Size(117, 22);
            this.miNewRecord.Text = "New";
            this.miNewRecord.Click += new System.EventHandler(this.miNewRecord_Click);
            // 
            // miDeleteRecord
            // 
            this.miDeleteRecord.Image = ((System.Drawing.Image)(resources.GetObject("miDeleteRecord.Image")));
            this.miDeleteRecord.Name = "miDeleteRecord";
            this.miDeleteRecord.Size = new System.Drawing.Size(117, 22);
            this.miDeleteRecord.Text = "Delete";
            this.miDeleteRecord.Click += new System.EventHandler(this.miDeleteRecord_Click);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsFind.AlwaysVisible = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupedColumns = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.view_ValidatingEditor);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel1.Controls.Add(this.btClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 515);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(719, 39);
            this.panel1.TabIndex = 26;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Location = new System.Drawing.Point(618, 6);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(97, 28);
            this.btClose.TabIndex = 13;
            this.btClose.Text = "Close";
            // 
            // captionBar1
            // 
            this.captionBar1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.ShowButton = false;
            this.captionBar1.ShowButtonImage = false;
            this.captionBar1.Size = new System.Drawing.Size(719, 64);
            this.captionBar1.TabIndex = 28;
            this.captionBar1.Text = "captionBar1";
            // 
            // frmListEditor
            // 
            this.ClientSize = new System.Drawing.Size(719, 554);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.panel1);
            this.Text = "List Editor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCustomFieldListEditor_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miNewRecord;
        private System.Windows.Forms.ToolStripMenuItem miDeleteRecord;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DraraTix.CaptionBar captionBar1;

        private DbDataAdapter adap;
        private DataTable tbl;
        private bool m_ignoreSaveChanges;
        private bool m_changesMade;
        private string m_sqlSource;
        private string m_recordDesc;
    }
}
