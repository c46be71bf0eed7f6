namespace ClinicOffice
{
    partial class ucDocsAndFiles
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.captionLabel1 = new DraraTix.CaptionLabel();
            this.btAddFiles = new DevExpress.XtraEditors.DropDownButton();
            this.btSaveFiles = new DevExpress.XtraEditors.SimpleButton();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.listView1 = new ZenleVo.DataListView();
            this.colName = new ZenleVo.OLVColumn { Text = "Name", Width = 220 };
            this.colFileType = new ZenleVo.OLVColumn { Text = "Type", Width = 60 };
            this.colSize = new ZenleVo.OLVColumn { Text = "Size", Width = 80, TextAlign = System.Windows.Forms.HorizontalAlignment.Right };
            this.colCreatedOn = new ZenleVo.OLVColumn { Text = "Created on", Width = 120 };
            this.colCreatedBy = new ZenleVo.OLVColumn { Text = "Created by", Width = 90 };
            this.colUpdatedOn = new ZenleVo.OLVColumn { Text = "Updated on", Width = 120 };
            this.colUpdatedBy = new ZenleVo.OLVColumn { Text = "Updated by", Width = 90 };
            this.cmsListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miOpenCopy = new System.Windows.Forms.ToolStripMenuItem("Open a copy", null, this.miOpenCopy_Click);
            this.miOpenForEditing = new System.Windows.Forms.ToolStripMenuItem("Open for editing", null, this.miOpenForEditing_Click);
            this.miExtractTo = new System.Windows.Forms.ToolStripMenuItem("Extract to...", null, this.miExtractTo_Click);
            this.miRename = new System.Windows.Forms.ToolStripMenuItem("Rename...", null, this.miRename_Click);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem("Delete", null, this.miDelete_Click);
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2: the caption and the buttons above the list
            // 
            this.captionLabel1.Text = "Documents and files";
            this.captionLabel1.Location = new System.Drawing.Point(6, 6);
            this.captionLabel1.Size = new System.Drawing.Size(180, 24);
            this.btAddFiles.Text = "Add files...";
            this.btAddFiles.Location = new System.Drawing.Point(190, 4);
            this.btAddFiles.Size = new System.Drawing.Size(100, 26);
            this.btAddFiles.Enabled = false;
            this.btAddFiles.Click += new System.EventHandler(this.btAddFiles_Click);
            this.btSaveFiles.Text = "Save files";
            this.btSaveFiles.Location = new System.Drawing.Point(296, 4);
            this.btSaveFiles.Size = new System.Drawing.Size(90, 26);
            this.btSaveFiles.Click += new System.EventHandler(this.btSaveFiles_Click);
            this.btRefresh.Text = "Refresh";
            this.btRefresh.Location = new System.Drawing.Point(392, 4);
            this.btRefresh.Size = new System.Drawing.Size(80, 26);
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.captionLabel1, this.btAddFiles, this.btSaveFiles, this.btRefresh });
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Height = 34;
            this.panel2.Name = "panel2";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colName, this.colFileType, this.colSize, this.colCreatedOn, this.colCreatedBy, this.colUpdatedOn, this.colUpdatedBy });
            this.listView1.ContextMenuStrip = this.cmsListView;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.AllowDrop = true;
            this.listView1.Name = "listView1";
            this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
            this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
            this.listView1.DragOver += new System.Windows.Forms.DragEventHandler(this.listView1_DragOver);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // cmsListView
            // 
            this.cmsListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miOpenCopy, this.miOpenForEditing, this.miExtractTo, this.miRename, this.toolStripMenuItem2, this.miDelete });
            this.cmsListView.Opening += new System.ComponentModel.CancelEventHandler(this.cmsListView_Opening);
            // 
            // ucDocsAndFiles
            // 
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.panel2);
            this.Name = "ucDocsAndFiles";
            this.Size = new System.Drawing.Size(700, 400);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
