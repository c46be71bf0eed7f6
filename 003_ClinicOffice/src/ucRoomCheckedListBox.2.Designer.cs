namespace ClinicOffice
{
    partial class ucRoomCheckedListBox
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbSelectAll = new System.Windows.Forms.LinkLabel();
            this.lbSelectNone = new System.Windows.Forms.LinkLabel();
            this.lbInvert = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbAllClinics = new DevExpress.XtraEditors.CheckEdit();
            this.clbRoom = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invertSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAllClinics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbRoom)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbAllClinics);
            this.panel1.Controls.Add(this.lbSelectAll);
            this.panel1.Controls.Add(this.lbSelectNone);
            this.panel1.Controls.Add(this.lbInvert);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(140, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(87, 202);
            this.panel1.TabIndex = 0;
            // 
            // lbSelectAll
            // 
            this.lbSelectAll.Location = new System.Drawing.Point(6, 70);
            this.lbSelectAll.Name = "lbSelectAll";
            this.lbSelectAll.Size = new System.Drawing.Size(80, 18);
            this.lbSelectAll.TabIndex = 4;
            this.lbSelectAll.TabStop = true;
            this.lbSelectAll.Text = "All";
            this.lbSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.miSelectAll_Click);
            // 
            // lbSelectNone
            // 
            this.lbSelectNone.Location = new System.Drawing.Point(6, 91);
            this.lbSelectNone.Name = "lbSelectNone";
            this.lbSelectNone.Size = new System.Drawing.Size(80, 18);
            this.lbSelectNone.TabIndex = 5;
            this.lbSelectNone.TabStop = true;
            this.lbSelectNone.Text = "None";
            this.lbSelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.miSelectNone_Click);
            // 
            // lbInvert
            // 
            this.lbInvert.Location = new System.Drawing.Point(6, 112);
            this.lbInvert.Name = "lbInvert";
            this.lbInvert.Size = new System.Drawing.Size(80, 18);
            this.lbInvert.TabIndex = 6;
            this.lbInvert.TabStop = true;
            this.lbInvert.Text = "Invert";
            this.lbInvert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.miInvertSelection_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Gainsboro;
            this.label1.Location = new System.Drawing.Point(2, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "Select";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gainsboro;
            this.label2.Location = new System.Drawing.Point(2, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 20);
            this.label2.TabIndex = 8;
            this.label2.Text = "Add...";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbAllClinics
            // 
            this.cbAllClinics.Location = new System.Drawing.Point(6, 1);
            this.cbAllClinics.Name = "cbAllClinics";
            this.cbAllClinics.Properties.Caption = "All Clinics";
            this.cbAllClinics.Size = new System.Drawing.Size(99, 19);
            this.cbAllClinics.TabIndex = 8;
            this.cbAllClinics.Visible = false;
            this.cbAllClinics.CheckedChanged += new System.EventHandler(this.cbAllClinics_CheckedChanged);
            // 
            // clbRoom
            // 
            this.clbRoom.Cursor = System.Windows.Forms.Cursors.Default;
            this.clbRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbRoom.Location = new System.Drawing.Point(0, 0);
            this.clbRoom.Name = "clbRoom";
            this.clbRoom.Size = new System.Drawing.Size(140, 202);
            this.clbRoom.TabIndex = 0;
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
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(129, 70);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.miSelectAll_Click);
            // 
            // selectNoneToolStripMenuItem
            // 
            this.selectNoneToolStripMenuItem.Name = "selectNoneToolStripMenuItem";
            this.selectNoneToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.selectNoneToolStripMenuItem.Text = "Select None";
            this.selectNoneToolStripMenuItem.Click += new System.EventHandler(this.miSelectNone_Click);
            // 
            // invertSelectionToolStripMenuItem
            // 
            this.invertSelectionToolStripMenuItem.Name = "invertSelectionToolStripMenuItem";
            this.invertSelectionToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.invertSelectionToolStripMenuItem.Text = "Invert Selection";
            this.invertSelectionToolStripMenuItem.Click += new System.EventHandler(this.miInvertSelection_Click);
            // 
            // ucRoomCheckedListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clbRoom);
            this.Controls.Add(this.panel1);
            this.Name = "ucRoomCheckedListBox";
            this.Size = new System.Drawing.Size(227, 202);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbAllClinics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbRoom)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckedListBoxControl clbRoom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel lbSelectAll;
        private System.Windows.Forms.LinkLabel lbSelectNone;
        private System.Windows.Forms.LinkLabel lbInvert;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectNoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invertSelectionToolStripMenuItem;
        private DevExpress.XtraEditors.CheckEdit cbAllClinics;
    }
}
