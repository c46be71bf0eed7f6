namespace ClinicOffice
{
    partial class frmEDBManagerFS
    {
        private System.ComponentModel.IContainer components;
        private ZenleVo.DataListView listView1;
        private ZenleVo.OLVColumn colDBName;
        private ZenleVo.OLVColumn colFolder;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btCreateDB;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.SimpleButton btAddDB;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miCreateDB;
        private System.Windows.Forms.ToolStripMenuItem miAddDB;
        private System.Windows.Forms.ToolStripMenuItem miRemoveDB;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miCheckDB;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem miBackupDB;
        private System.Windows.Forms.ToolStripMenuItem miRestoreDB;
        private DevExpress.XtraEditors.SimpleButton btBackupDB;
        private DevExpress.XtraEditors.SimpleButton btRestoreDB;
        private ZenleVo.OLVColumn colType;
        private System.Windows.Forms.ToolStripMenuItem miShareDB;
        private System.Windows.Forms.ToolStripMenuItem miAdvEditDB;
        private System.Windows.Forms.ToolStripMenuItem miOptimizeDB;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private DevExpress.XtraEditors.SimpleButton btRemoveDB;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
