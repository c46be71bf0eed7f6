namespace ClinicOffice
{
    partial class frmWaitingListEditor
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbClinic = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.edAppType = new MyGridLookupEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.edPriority = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.edDuration = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.perLookupEdit1 = new MyPerLookupEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.rbAnyRoom = new DevExpress.XtraEditors.CheckEdit();
            this.rbSelectedRooms = new DevExpress.XtraEditors.CheckEdit();
            this.ucRoomCheckedListBox1 = new ucRoomCheckedListBox();
            this.rbAnyPrac = new DevExpress.XtraEditors.CheckEdit();
            this.rbSelectedPracs = new DevExpress.XtraEditors.CheckEdit();
            this.ucStaffCheckedListBox1 = new ucStaffCheckedListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.edNotes = new DevExpress.XtraEditors.MemoEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbStatusBar = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.images16 = new System.Windows.Forms.ImageList(this.components);
            this.menuLinks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(460, 40);
            this.captionBar1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lbClinic);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edAppType);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edPriority);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edDuration);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.perLookupEdit1);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.rbAnyRoom);
            this.panel1.Controls.Add(this.rbSelectedRooms);
            this.panel1.Controls.Add(this.ucRoomCheckedListBox1);
            this.panel1.Controls.Add(this.rbAnyPrac);
            this.panel1.Controls.Add(this.rbSelectedPracs);
            this.panel1.Controls.Add(this.ucStaffCheckedListBox1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edNotes);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 20);
            this.label1.Text = "Clinic:";
            // 
            // lbClinic
            // 
            this.lbClinic.Location = new System.Drawing.Point(100, 8);
            this.lbClinic.Name = "lbClinic";
            this.lbClinic.Size = new System.Drawing.Size(340, 20);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 36);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 20);
            this.label5.Text = "Type:";
            // 
            // edAppType
            // 
            this.edAppType.Location = new System.Drawing.Point(100, 33);
            this.edAppType.Name = "edAppType";
            this.edAppType.Size = new System.Drawing.Size(340, 20);
            this.edAppType.TabIndex = 0;
            this.edAppType.OnSelectionChanged += this.edAppType_OnSelectionChanged;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 62);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 20);
            this.label6.Text = "Priority:";
            // 
            // edPriority
            // 
            this.edPriority.Location = new System.Drawing.Point(100, 59);
            this.edPriority.Name = "edPriority";
            this.edPriority.Properties.SmallImages = this.imageList1;
            this.edPriority.Size = new System.Drawing.Size(120, 20);
            this.edPriority.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(240, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 20);
            this.label2.Text = "Duration:";
            // 
            // edDuration
            // 
            this.edDuration.Location = new System.Drawing.Point(320, 59);
            this.edDuration.Name = "edDuration";
            this.edDuration.Size = new System.Drawing.Size(120, 20);
            this.edDuration.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 20);
            this.label8.Text = "Staff:";
            // 
            // perLookupEdit1
            // 
            this.perLookupEdit1.Location = new System.Drawing.Point(100, 85);
            this.perLookupEdit1.Name = "perLookupEdit1";
            this.perLookupEdit1.Size = new System.Drawing.Size(340, 20);
            this.perLookupEdit1.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 114);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 20);
            this.label9.Text = "Rooms:";
            // 
            // rbAnyRoom
            // 
            this.rbAnyRoom.Location = new System.Drawing.Point(100, 112);
            this.rbAnyRoom.Name = "rbAnyRoom";
            this.rbAnyRoom.Properties.Caption = "Any room";
            this.rbAnyRoom.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbAnyRoom.Properties.RadioGroupIndex = 1;
            this.rbAnyRoom.Size = new System.Drawing.Size(110, 19);
            this.rbAnyRoom.TabIndex = 4;
            this.rbAnyRoom.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbSelectedRooms
            // 
            this.rbSelectedRooms.Location = new System.Drawing.Point(220, 112);
            this.rbSelectedRooms.Name = "rbSelectedRooms";
            this.rbSelectedRooms.Properties.Caption = "Selected rooms";
            this.rbSelectedRooms.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSelectedRooms.Properties.RadioGroupIndex = 1;
            this.rbSelectedRooms.Size = new System.Drawing.Size(140, 19);
            this.rbSelectedRooms.TabIndex = 5;
            this.rbSelectedRooms.TabStop = false;
            this.rbSelectedRooms.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // ucRoomCheckedListBox1
            // 
            this.ucRoomCheckedListBox1.Location = new System.Drawing.Point(100, 136);
            this.ucRoomCheckedListBox1.Name = "ucRoomCheckedListBox1";
            this.ucRoomCheckedListBox1.Size = new System.Drawing.Size(340, 110);
            this.ucRoomCheckedListBox1.TabIndex = 6;
            // 
            // rbAnyPrac
            // 
            this.rbAnyPrac.Location = new System.Drawing.Point(100, 252);
            this.rbAnyPrac.Name = "rbAnyPrac";
            this.rbAnyPrac.Properties.Caption = "Any practitioner";
            this.rbAnyPrac.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbAnyPrac.Properties.RadioGroupIndex = 2;
            this.rbAnyPrac.Size = new System.Drawing.Size(110, 19);
            this.rbAnyPrac.TabIndex = 7;
            this.rbAnyPrac.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbSelectedPracs
            // 
            this.rbSelectedPracs.Location = new System.Drawing.Point(220, 252);
            this.rbSelectedPracs.Name = "rbSelectedPracs";
            this.rbSelectedPracs.Properties.Caption = "Selected practitioners";
            this.rbSelectedPracs.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSelectedPracs.Properties.RadioGroupIndex = 2;
            this.rbSelectedPracs.Size = new System.Drawing.Size(140, 19);
            this.rbSelectedPracs.TabIndex = 8;
            this.rbSelectedPracs.TabStop = false;
            this.rbSelectedPracs.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // ucStaffCheckedListBox1
            // 
            this.ucStaffCheckedListBox1.Location = new System.Drawing.Point(100, 276);
            this.ucStaffCheckedListBox1.Name = "ucStaffCheckedListBox1";
            this.ucStaffCheckedListBox1.Size = new System.Drawing.Size(340, 110);
            this.ucStaffCheckedListBox1.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 394);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 20);
            this.label7.Text = "Notes:";
            // 
            // edNotes
            // 
            this.edNotes.Location = new System.Drawing.Point(100, 394);
            this.edNotes.Name = "edNotes";
            this.edNotes.Size = new System.Drawing.Size(340, 60);
            this.edNotes.TabIndex = 10;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btDelete);
            this.panel3.Controls.Add(this.btOK);
            this.panel3.Controls.Add(this.btCancel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(460, 40);
            this.panel3.TabIndex = 2;
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(8, 8);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(80, 24);
            this.btDelete.TabIndex = 2;
            this.btDelete.Text = "Delete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(284, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(80, 24);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(370, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(80, 24);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatusBar});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.TabIndex = 3;
            // 
            // lbStatusBar
            // 
            this.lbStatusBar.Name = "lbStatusBar";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // images16
            // 
            this.images16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.images16.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // menuLinks
            // 
            this.menuLinks.Name = "menuLinks";
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.SetValidationRule(this.rbSelectedRooms, new ValidationRule_rbSelectedRooms());
            this.dxValidationProvider1.SetValidationRule(this.rbSelectedPracs, new ValidationRule_rbSelectedPracs());
            // 
            // frmWaitingListEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(460, 580);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.captionBar1);
            this.Name = "frmWaitingListEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Waiting List";
            this.Shown += new System.EventHandler(this.frmWaitingListEditor_Shown);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private MyGridLookupEdit edAppType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.ImageComboBoxEdit edPriority;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbStatusBar;
        private System.Windows.Forms.ImageList imageList1;
        private MyPerLookupEdit perLookupEdit1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ContextMenuStrip menuLinks;
        protected internal System.Windows.Forms.ImageList images16;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        public DevExpress.XtraEditors.MemoEdit edNotes;
        private DevExpress.XtraEditors.CheckEdit rbSelectedRooms;
        private DevExpress.XtraEditors.CheckEdit rbAnyRoom;
        private DevExpress.XtraEditors.CheckEdit rbSelectedPracs;
        private DevExpress.XtraEditors.CheckEdit rbAnyPrac;
        private ucRoomCheckedListBox ucRoomCheckedListBox1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit edDuration;
        private System.Windows.Forms.Label label9;
        private ucStaffCheckedListBox ucStaffCheckedListBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbClinic;
        private DraraTix.CaptionBar captionBar1;
    }
}
