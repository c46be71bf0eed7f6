namespace ClinicOffice
{
    partial class frmEmailAccounts
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        private DevExpress.XtraEditors.SimpleButton btNew;
        private DevExpress.XtraEditors.ListBoxControl lbxAccounts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.SimpleButton btSave;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miRename;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.CheckEdit cbUseSSL;
        private DevExpress.XtraEditors.SpinEdit edPort;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.TextEdit edDisplayName;
        private DevExpress.XtraEditors.TextEdit edEmail;
        private DevExpress.XtraEditors.TextEdit edPOPServer;
        private DevExpress.XtraEditors.TextEdit edUsername;
        private DevExpress.XtraEditors.TextEdit edPassword;
        private System.Windows.Forms.Label lbDefault;
        private System.Windows.Forms.LinkLabel lbProxy;
        private System.Windows.Forms.LinkLabel lbSMTP;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.SpinEdit edCheckInterval;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.CheckEdit rbDeleteImmediately;
        private DevExpress.XtraEditors.CheckEdit rbDeleteAfter;
        private DevExpress.XtraEditors.SpinEdit edDeleteInterval;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.CheckEdit rbDontDelete;
        private MyGridLookupEdit edStaff;
        private DevExpress.XtraEditors.CheckEdit rbDeliverGlobal;
        private DevExpress.XtraEditors.CheckEdit rbDeliverStaff;
        private DevExpress.XtraEditors.CheckEdit cbDisable;
        private System.Windows.Forms.LinkLabel lbAdvanced;
        private DevExpress.XtraEditors.ButtonEdit edCheckStaff;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.ButtonEdit edCheckComputer;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ToolStripMenuItem miCopy;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SpinEdit edTimeout;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private DraraTix.CaptionBar captionBar1;
        private System.Windows.Forms.Panel pnlSMTPWarning;
        private System.Windows.Forms.PictureBox imgWarning;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit rbUseSpecificSMTP;
        private DevExpress.XtraEditors.CheckEdit rbUseDefaultSMTP;
        private MyGridLookupEdit edSMTPServer;
        private System.Windows.Forms.LinkLabel lbSMTP2;
        private DevExpress.XtraEditors.CheckEdit cbShowEmailForm;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miMakeMyDefault;
        private System.Windows.Forms.Panel pnlAccessInfo;
        private System.Windows.Forms.Label lbAccessInfo;
        private System.Windows.Forms.PictureBox imgInfo;
        private DevExpress.XtraEditors.SimpleButton btMyDefault;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private MyGridLookupEdit edDefaultEmailSig;

        /// <summary>
        /// The account list on the left with New and Delete under it, the selected account's fields
        /// on the right, Save and Close at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbxAccounts = new DevExpress.XtraEditors.ListBoxControl();
            this.btNew = new DevExpress.XtraEditors.SimpleButton();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btSave = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.miRename = new System.Windows.Forms.ToolStripMenuItem();
            this.edDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.edEmail = new DevExpress.XtraEditors.TextEdit();
            this.edPOPServer = new DevExpress.XtraEditors.TextEdit();
            this.edPort = new DevExpress.XtraEditors.SpinEdit();
            this.cbUseSSL = new DevExpress.XtraEditors.CheckEdit();
            this.edUsername = new DevExpress.XtraEditors.TextEdit();
            this.edPassword = new DevExpress.XtraEditors.TextEdit();
            this.lbProxy = new System.Windows.Forms.LinkLabel();
            this.lbAdvanced = new System.Windows.Forms.LinkLabel();
            this.pnlSMTPWarning = new System.Windows.Forms.Panel();
            this.imgWarning = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Text = "Email Accounts";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Height = 44;
            this.panel1.Name = "panel1";
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.btSave, this.btClose });
            this.btSave.Location = new System.Drawing.Point(420, 10);
            this.btSave.Name = "btSave";
            this.btSave.Text = "Save";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(510, 10);
            this.btClose.Name = "btClose";
            this.btClose.Text = "Close";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Width = 200;
            this.panel2.Name = "panel2";
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.lbxAccounts, this.btNew, this.btDelete });
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Text = "Accounts:";
            this.lbxAccounts.Location = new System.Drawing.Point(10, 28);
            this.lbxAccounts.Name = "lbxAccounts";
            this.lbxAccounts.Size = new System.Drawing.Size(180, 250);
            this.lbxAccounts.SelectedIndexChanged += new System.EventHandler(this.lbxAccounts_SelectedIndexChanged);
            this.lbxAccounts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbxAccounts_MouseDown);
            this.btNew.Location = new System.Drawing.Point(10, 286);
            this.btNew.Name = "btNew";
            this.btNew.Text = "New...";
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            this.btDelete.Location = new System.Drawing.Point(100, 286);
            this.btDelete.Name = "btDelete";
            this.btDelete.Text = "Delete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            this.miNew.Name = "miNew";
            this.miNew.Text = "New...";
            this.miNew.Click += new System.EventHandler(this.btNew_Click);
            this.miDelete.Name = "miDelete";
            this.miDelete.Text = "Delete";
            this.miDelete.Click += new System.EventHandler(this.btDelete_Click);
            this.miRename.Name = "miRename";
            this.miRename.Text = "Rename";
            this.miRename.Click += new System.EventHandler(this.miRename_Click);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miNew, this.miDelete, this.miRename });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            int y = 10;
            foreach (var row in new System.Tuple<System.Windows.Forms.Label, string, System.Windows.Forms.Control>[] {
                System.Tuple.Create(this.label3, "Account name:", (System.Windows.Forms.Control)this.edDisplayName),
                System.Tuple.Create(this.label4, "Email address:", (System.Windows.Forms.Control)this.edEmail),
                System.Tuple.Create(this.label5, "Incoming (IMAP) server:", (System.Windows.Forms.Control)this.edPOPServer),
                System.Tuple.Create(this.label6, "Port:", (System.Windows.Forms.Control)this.edPort),
                System.Tuple.Create(this.label8, "User name:", (System.Windows.Forms.Control)this.edUsername),
                System.Tuple.Create(this.label9, "Password:", (System.Windows.Forms.Control)this.edPassword) })
            {
                row.Item1.Text = row.Item2;
                row.Item1.Location = new System.Drawing.Point(10, y + 3);
                row.Item1.AutoSize = true;
                row.Item3.Location = new System.Drawing.Point(160, y);
                row.Item3.Size = new System.Drawing.Size(220, 20);
                this.panel3.Controls.Add(row.Item1);
                this.panel3.Controls.Add(row.Item3);
                y += 28;
            }
            this.edDisplayName.Name = "edDisplayName";
            this.edEmail.Name = "edEmail";
            this.edPOPServer.Name = "edPOPServer";
            this.edPort.Name = "edPort";
            this.edPort.Maximum = 65535;
            this.edUsername.Name = "edUsername";
            this.edPassword.Name = "edPassword";
            this.edPassword.Properties.UseSystemPasswordChar = true;
            foreach (System.Windows.Forms.Control ed in new System.Windows.Forms.Control[] { this.edDisplayName, this.edEmail, this.edPOPServer, this.edUsername, this.edPassword })
                ed.TextChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edPort.ValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.cbUseSSL.Location = new System.Drawing.Point(160, y);
            this.cbUseSSL.Name = "cbUseSSL";
            this.cbUseSSL.Properties.Caption = "Use SSL";
            this.cbUseSSL.CheckedChanged += new System.EventHandler(this.cbUseSSL_CheckedChanged);
            this.lbProxy.Location = new System.Drawing.Point(160, y + 28);
            this.lbProxy.Name = "lbProxy";
            this.lbProxy.Text = "Proxy settings";
            this.lbProxy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbProxy_LinkClicked);
            this.lbAdvanced.Location = new System.Drawing.Point(270, y + 28);
            this.lbAdvanced.AutoSize = true;
            this.lbAdvanced.Name = "lbAdvanced";
            this.lbAdvanced.Text = "Advanced (IMAP folders)";
            this.lbAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbAdvanced_LinkClicked);
            this.pnlSMTPWarning.Location = new System.Drawing.Point(10, y + 60);
            this.pnlSMTPWarning.Size = new System.Drawing.Size(370, 24);
            this.pnlSMTPWarning.Name = "pnlSMTPWarning";
            this.pnlSMTPWarning.Visible = false;
            this.pnlSMTPWarning.Controls.AddRange(new System.Windows.Forms.Control[] { this.imgWarning, this.label10 });
            this.imgWarning.Size = new System.Drawing.Size(16, 16);
            this.imgWarning.Name = "imgWarning";
            this.label10.Location = new System.Drawing.Point(22, 2);
            this.label10.AutoSize = true;
            this.label10.Name = "label10";
            this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] { this.cbUseSSL, this.lbProxy, this.lbAdvanced, this.pnlSMTPWarning });
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.Name = "frmEmailAccounts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Accounts";
            this.Load += new System.EventHandler(this.frmEmailAccounts_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEmailAccounts_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEmailAccounts_FormClosed);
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
