namespace ClinicOffice
{
    partial class ucDiaryPatientInfo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDiaryPatientInfo));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmsListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miEditRule = new System.Windows.Forms.ToolStripMenuItem();
            this.miRunRule = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyRule = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miLargeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.miTiles = new System.Windows.Forms.ToolStripMenuItem();
            this.miSmallIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.miListView = new System.Windows.Forms.ToolStripMenuItem();
            this.miDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.lbHeader = new DevExpress.XtraEditors.LabelControl();
            this.miPreviewRule = new System.Windows.Forms.ToolStripMenuItem();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.cmsListView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(49, 206);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // cmsListView
            // 
            this.cmsListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEditRule,
            this.miRunRule,
            this.toolStripMenuItem2,
            this.miCopyRule,
            this.miDelete,
            this.toolStripMenuItem1,
            this.miView});
            this.cmsListView.Name = "cmsListView";
            this.cmsListView.Size = new System.Drawing.Size(117, 126);
            // 
            // miEditRule
            // 
            this.miEditRule.Name = "miEditRule";
            this.miEditRule.Size = new System.Drawing.Size(181, 22);
            this.miEditRule.Text = "&Edit rule...";
            // 
            // miRunRule
            // 
            this.miRunRule.Name = "miRunRule";
            this.miRunRule.Size = new System.Drawing.Size(181, 22);
            this.miRunRule.Text = "&Run";
            // 
            // miCopyRule
            // 
            this.miCopyRule.Name = "miCopyRule";
            this.miCopyRule.Size = new System.Drawing.Size(181, 22);
            this.miCopyRule.Text = "&Copy to clipboard";
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            this.miDelete.Size = new System.Drawing.Size(181, 22);
            this.miDelete.Text = "Delete";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(113, 6);
            // 
            // miView
            // 
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLargeIcons,
            this.miTiles,
            this.miSmallIcons,
            this.miListView,
            this.miDetails});
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(181, 22);
            this.miView.Text = "Change View to...";
            // 
            // miLargeIcons
            // 
            this.miLargeIcons.Name = "miLargeIcons";
            this.miLargeIcons.Size = new System.Drawing.Size(124, 22);
            this.miLargeIcons.Text = "Large &Icons";
            // 
            // miTiles
            // 
            this.miTiles.Name = "miTiles";
            this.miTiles.Size = new System.Drawing.Size(124, 22);
            this.miTiles.Text = "&Tiles";
            // 
            // miSmallIcons
            // 
            this.miSmallIcons.Name = "miSmallIcons";
            this.miSmallIcons.Size = new System.Drawing.Size(124, 22);
            this.miSmallIcons.Text = "&Small Icons";
            // 
            // miListView
            // 
            this.miListView.Name = "miListView";
            this.miListView.Size = new System.Drawing.Size(124, 22);
            this.miListView.Text = "&List";
            // 
            // miDetails
            // 
            this.miDetails.Name = "miDetails";
            this.miDetails.Size = new System.Drawing.Size(124, 22);
            this.miDetails.Text = "D&etails";
            // 
            // lbHeader
            // 
            this.lbHeader.Location = new System.Drawing.Point(55, 5);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(31, 13);
            this.lbHeader.TabIndex = 1;
            this.lbHeader.Text = "Header";
            // 
            // miPreviewRule
            // 
            this.miPreviewRule.Name = "miPreviewRule";
            this.miPreviewRule.Size = new System.Drawing.Size(180, 22);
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(55, 24);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(559, 176);
            this.webBrowser1.TabIndex = 4;
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            // 
            // imgInfo
            // 
            this.imgInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgInfo.Image = ((System.Drawing.Image)(resources.GetObject("imgInfo.Image")));
            this.imgInfo.Location = new System.Drawing.Point(55, 24);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(559, 157);
            this.imgInfo.TabIndex = 5;
            this.imgInfo.TabStop = false;
            this.imgInfo.Visible = false;
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(113, 6);
            // 
            // ucDiaryPatientInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.imgInfo);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.lbHeader);
            this.Controls.Add(this.pictureBox1);
            this.Name = "ucDiaryPatientInfo";
            this.Padding = new System.Windows.Forms.Padding(0, 25, 0, 5);
            this.Resize += new System.EventHandler(this.ucDiaryPatientInfo_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.cmsListView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip cmsListView;
        private System.Windows.Forms.ToolStripMenuItem miEditRule;
        private System.Windows.Forms.ToolStripMenuItem miRunRule;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miCopyRule;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miView;
        private System.Windows.Forms.ToolStripMenuItem miTiles;
        private System.Windows.Forms.ToolStripMenuItem miLargeIcons;
        private System.Windows.Forms.ToolStripMenuItem miSmallIcons;
        private System.Windows.Forms.ToolStripMenuItem miListView;
        private System.Windows.Forms.ToolStripMenuItem miDetails;
        private DevExpress.XtraEditors.LabelControl lbHeader;
        private System.Windows.Forms.ToolStripMenuItem miPreviewRule;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.PictureBox imgInfo;
    }
}
