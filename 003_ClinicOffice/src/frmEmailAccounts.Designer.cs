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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
