using System.Windows.Forms;

namespace ObvaNex
{
    partial class frmVisNoteSelect
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.label1 = new Label();
            this.lbxTemplates = new DevExpress.XtraEditors.ListBoxControl();
            this.label2 = new Label();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.miRename = new ToolStripMenuItem();
            this.miDelete = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.miImport = new ToolStripMenuItem();
            this.pnlModule = new Panel();
            this.panel5 = new Panel();
            this.imgInfo = new PictureBox();
            this.lbPurchase = new Label();
            this.lbPurchaseModule = new LinkLabel();
            this.btImport = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // captionBar1
            this.captionBar1.Dock = DockStyle.Top;
            this.captionBar1.Height = 40;
            this.captionBar1.Text = "Visual Note Templates";
            // label1
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Size = new System.Drawing.Size(200, 18);
            this.label1.Text = "Templates:";
            // lbxTemplates
            this.lbxTemplates.Location = new System.Drawing.Point(12, 70);
            this.lbxTemplates.Size = new System.Drawing.Size(200, 300);
            this.lbxTemplates.Name = "lbxTemplates";
            this.lbxTemplates.ContextMenuStrip = this.contextMenuStrip1;
            this.lbxTemplates.SelectedIndexChanged += new System.EventHandler(this.lbxTemplates_SelectedIndexChanged);
            this.lbxTemplates.DoubleClick += new System.EventHandler(this.lbxTemplates_DoubleClick);
            // label2
            this.label2.Location = new System.Drawing.Point(224, 50);
            this.label2.Size = new System.Drawing.Size(200, 18);
            this.label2.Text = "Preview:";
            // pictureEdit1
            this.pictureEdit1.Location = new System.Drawing.Point(224, 70);
            this.pictureEdit1.Size = new System.Drawing.Size(400, 300);
            this.pictureEdit1.SizeMode = PictureBoxSizeMode.Zoom;
            // contextMenuStrip1
            this.miRename.Text = "Rename";
            this.miRename.Click += new System.EventHandler(this.miRename_Click);
            this.miDelete.Text = "Delete";
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            this.miImport.Text = "Import...";
            this.miImport.Click += new System.EventHandler(this.btImport_Click);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.miRename, this.miDelete, this.toolStripMenuItem1, this.miImport });
            // pnlModule: shown while there are no templates
            this.pnlModule.Location = new System.Drawing.Point(224, 70);
            this.pnlModule.Size = new System.Drawing.Size(400, 120);
            this.pnlModule.Visible = false;
            this.panel5.Dock = DockStyle.Fill;
            this.imgInfo.Location = new System.Drawing.Point(8, 8);
            this.imgInfo.Size = new System.Drawing.Size(32, 32);
            this.lbPurchase.Location = new System.Drawing.Point(48, 8);
            this.lbPurchase.Size = new System.Drawing.Size(340, 36);
            this.lbPurchase.Text = "There are no visual note templates yet. Import your own pictures, or purchase the template module.";
            this.lbPurchaseModule.Location = new System.Drawing.Point(48, 50);
            this.lbPurchaseModule.Size = new System.Drawing.Size(200, 18);
            this.lbPurchaseModule.Text = "Purchase the template module";
            this.lbPurchaseModule.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbPurchaseModule_LinkClicked);
            this.btImport.Location = new System.Drawing.Point(48, 80);
            this.btImport.Size = new System.Drawing.Size(120, 26);
            this.btImport.Text = "Import...";
            this.btImport.Click += new System.EventHandler(this.btImport_Click);
            this.panel5.Controls.AddRange(new Control[] { this.imgInfo, this.lbPurchase, this.lbPurchaseModule, this.btImport });
            this.pnlModule.Controls.Add(this.panel5);
            // panel2: the buttons
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 44;
            this.btOK.Text = "OK";
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(460, 9);
            this.btOK.Size = new System.Drawing.Size(80, 26);
            this.btCancel.Text = "Cancel";
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(548, 9);
            this.btCancel.Size = new System.Drawing.Size(80, 26);
            this.panel2.Controls.AddRange(new Control[] { this.btOK, this.btCancel });
            // frmVisNoteSelect
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(640, 430);
            this.Controls.AddRange(new Control[] { this.pnlModule, this.pictureEdit1, this.label2, this.lbxTemplates, this.label1, this.panel2, this.captionBar1 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Visual Note Templates";
            this.ResumeLayout(false);
        }
    }
}
