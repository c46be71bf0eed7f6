namespace ClinicOffice {
    partial class ucRoomCheckedListBox {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClinicOffice.ucRoomCheckedListBox));
            this.clbRoom = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invertSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbSelectAll = new DraraTix.HyperlinkLabel();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lbSelectNone = new DraraTix.HyperlinkLabel();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.lbInvert = new DraraTix.HyperlinkLabel();
            this.cbAllClinics = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.clbRoom)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbSelectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSelectNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbInvert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAllClinics.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // clbRoom
            // 
            this.clbRoom.ContextMenuStrip = this.contextMenuStrip1;
            this.clbRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbRoom.Location = new System.Drawing.Point(0, 19);
            this.clbRoom.Name = "clbRoom";
            this.clbRoom.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.clbRoom.Size = new System.Drawing.Size(368, 94);
            this.clbRoom.TabIndex = 12;
            this.clbRoom.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbRoom_ItemCheck);
            this.clbRoom.Click += new System.EventHandler(this.clbRoom_Click);
            this.clbRoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.clbRoom_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.selectNoneToolStripMenuItem,
            this.invertSelectionToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(148, 70);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.miSelectAll_Click);
            // 
            // selectNoneToolStripMenuItem
            // 
            this.selectNoneToolStripMenuItem.Name = "selectNoneToolStripMenuItem";
            this.selectNoneToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.selectNoneToolStripMenuItem.Text = "Select None";
            this.selectNoneToolStripMenuItem.Click += new System.EventHandler(this.miSelectNone_Click);
            // 
            // invertSelectionToolStripMenuItem
            // 
            this.invertSelectionToolStripMenuItem.Name = "invertSelectionToolStripMenuItem";
            this.invertSelectionToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.invertSelectionToolStripMenuItem.Text = "Invert Selection";
            this.invertSelectionToolStripMenuItem.Click += new System.EventHandler(this.miInvertSelection_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 19);
            this.panel1.TabIndex = 13;
            // 
            // lbSelectAll
            // 
            this.lbSelectAll.Location = new System.Drawing.Point(11, 1);
            this.lbSelectAll.Name = "lbSelectAll";
            this.lbSelectAll.Size = new System.Drawing.Size(16, 16);
            this.lbSelectAll.TabIndex = 14;
            this.lbSelectAll.TabStop = true;
            this.lbSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(31, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Select";
            // 
            // lbSelectNone
            // 
            this.lbSelectNone.Location = new System.Drawing.Point(95, 1);
            this.lbSelectNone.Name = "lbSelectNone";
            this.lbSelectNone.Size = new System.Drawing.Size(16, 16);
            this.lbSelectNone.TabIndex = 16;
            this.lbSelectNone.TabStop = true;
            this.lbSelectNone.Click += new System.EventHandler(this.miSelectNone_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(115, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Unselect";
            // 
            // lbInvert
            // 
            this.lbInvert.Location = new System.Drawing.Point(179, 1);
            this.lbInvert.Name = "lbInvert";
            this.lbInvert.Size = new System.Drawing.Size(16, 16);
            this.lbInvert.TabIndex = 18;
            this.lbInvert.TabStop = true;
            this.lbInvert.Click += new System.EventHandler(this.miInvertSelection_Click);
            // 
            // cbAllClinics
            // 
            this.cbAllClinics.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cbAllClinics.Location = new System.Drawing.Point(0, 113);
            this.cbAllClinics.Name = "cbAllClinics";
            this.cbAllClinics.Properties.Caption = "All Clinics";
            this.cbAllClinics.Size = new System.Drawing.Size(368, 20);
            this.cbAllClinics.TabIndex = 20;
            this.cbAllClinics.CheckedChanged += new System.EventHandler(this.cbAllClinics_CheckedChanged);
            // 
            // ucRoomCheckedListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbAllClinics);
            this.Controls.Add(this.lbInvert);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbSelectNone);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbSelectAll);
            this.Controls.Add(this.clbRoom);
            this.Controls.Add(this.panel1);
            this.Name = "ucRoomCheckedListBox";
            this.Size = new System.Drawing.Size(368, 133);
            ((System.ComponentModel.ISupportInitialize)(this.clbRoom)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbSelectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSelectNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbInvert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAllClinics.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckedListBoxControl clbRoom;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectNoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invertSelectionToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private DraraTix.HyperlinkLabel lbSelectAll;
        private DevExpress.XtraEditors.LabelControl label1;
        private DraraTix.HyperlinkLabel lbSelectNone;
        private DevExpress.XtraEditors.LabelControl label2;
        private DraraTix.HyperlinkLabel lbInvert;
        private DevExpress.XtraEditors.CheckEdit cbAllClinics;
    }
}
