namespace ClinicOffice
{
    partial class frmEmailBlackWhite
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ListBoxControl lbx;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.SimpleButton btRemove;
        private DevExpress.XtraEditors.SimpleButton btAdd;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miAdd;
        private System.Windows.Forms.ToolStripMenuItem miRemove;
        private System.Windows.Forms.ToolStripMenuItem miEdit;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbx = new DevExpress.XtraEditors.ListBoxControl();
            this.btAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.Text = "Addresses:";
            this.lbx.Location = new System.Drawing.Point(12, 28);
            this.lbx.Name = "lbx";
            this.lbx.Size = new System.Drawing.Size(260, 200);
            this.lbx.SelectedIndexChanged += new System.EventHandler(this.lbx_SelectedIndexChanged);
            this.lbx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbx_MouseDown);
            this.lbx.DoubleClick += new System.EventHandler(this.miEdit_Click);
            this.label3.Location = new System.Drawing.Point(12, 234);
            this.label3.Size = new System.Drawing.Size(260, 30);
            this.label3.Name = "label3";
            this.label3.Text = "Double-click an address to change it.";
            this.btAdd.Location = new System.Drawing.Point(282, 28);
            this.btAdd.Name = "btAdd";
            this.btAdd.Text = "Add...";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            this.btRemove.Location = new System.Drawing.Point(282, 58);
            this.btRemove.Name = "btRemove";
            this.btRemove.Text = "Remove";
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(282, 234);
            this.btClose.Name = "btClose";
            this.btClose.Text = "Close";
            this.miAdd.Name = "miAdd";
            this.miAdd.Text = "Add...";
            this.miAdd.Click += new System.EventHandler(this.btAdd_Click);
            this.miEdit.Name = "miEdit";
            this.miEdit.Text = "Change...";
            this.miEdit.Click += new System.EventHandler(this.miEdit_Click);
            this.miRemove.Name = "miRemove";
            this.miRemove.Text = "Remove";
            this.miRemove.Click += new System.EventHandler(this.btRemove_Click);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miAdd, this.miEdit, this.miRemove });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(370, 272);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.lbx, this.label3, this.btAdd, this.btRemove, this.btClose });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEmailBlackWhite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.frmEmailBlackWhite_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEmailBlackWhite_FormClosed);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
