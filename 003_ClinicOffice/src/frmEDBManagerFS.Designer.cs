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

        /// <summary>
        /// The small images of the list's states, by name. The images are blank placeholders until
        /// the program's image sets are added.
        /// </summary>
        private static class Bitmap
        {
            public enum eImageList { DatabaseOpen16, DatabaseMissing16, DatabaseLocked16, Database16, Exclamation16, DatabaseCorrupt16 }

            public static readonly System.Windows.Forms.ImageList ImageList16 = new System.Windows.Forms.ImageList();

            static Bitmap()
            {
                foreach (string name in System.Enum.GetNames(typeof(eImageList)))
                    ImageList16.Images.Add(name, new System.Drawing.Bitmap(16, 16));
            }
        }

        /// <summary>The list of database folders with the buttons beside it, and the list's menu.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            listView1 = new ZenleVo.DataListView { Location = new System.Drawing.Point(12, 32), Size = new System.Drawing.Size(330, 200) };
            colDBName = new ZenleVo.OLVColumn { Text = "Database", AspectName = "Database Name", Width = 110 };
            colFolder = new ZenleVo.OLVColumn { Text = "Folder", AspectName = "Folder", Width = 160 };
            colType = new ZenleVo.OLVColumn { Text = "Type", AspectName = "Type", Width = 56 };
            listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colDBName, colFolder, colType });
            label1 = new System.Windows.Forms.Label { Location = new System.Drawing.Point(12, 10), AutoSize = true, Text = "Database folders:" };
            btCreateDB = Button("Create...", 32);
            btAddDB = Button("Add...", 62);
            btRemoveDB = Button("Remove", 92);
            btBackupDB = Button("Backup...", 132);
            btRestoreDB = Button("Restore...", 162);
            btClose = Button("Close", 207);
            btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btRemoveDB.Enabled = btBackupDB.Enabled = btRestoreDB.Enabled = false;
            miCreateDB = new System.Windows.Forms.ToolStripMenuItem("Create database...");
            miAddDB = new System.Windows.Forms.ToolStripMenuItem("Add existing database...");
            miRemoveDB = new System.Windows.Forms.ToolStripMenuItem("Remove from list");
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            miShareDB = new System.Windows.Forms.ToolStripMenuItem("Share...");
            miAdvEditDB = new System.Windows.Forms.ToolStripMenuItem("Advanced...");
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            miCheckDB = new System.Windows.Forms.ToolStripMenuItem("Check and repair");
            miOptimizeDB = new System.Windows.Forms.ToolStripMenuItem("Optimise");
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            miBackupDB = new System.Windows.Forms.ToolStripMenuItem("Backup...");
            miRestoreDB = new System.Windows.Forms.ToolStripMenuItem("Restore...");
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { miCreateDB, miAddDB, miRemoveDB, toolStripMenuItem1,
                miShareDB, miAdvEditDB, toolStripMenuItem2, miCheckDB, miOptimizeDB, toolStripMenuItem3, miBackupDB, miRestoreDB });
            listView1.ContextMenuStrip = contextMenuStrip1;
            ClientSize = new System.Drawing.Size(460, 245);
            Controls.AddRange(new System.Windows.Forms.Control[] { label1, listView1, btCreateDB, btAddDB, btRemoveDB, btBackupDB, btRestoreDB, btClose });
            CancelButton = btClose;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Database Manager";
            btCreateDB.Click += miCreateDB_Click;
            miCreateDB.Click += miCreateDB_Click;
            btAddDB.Click += miAddDB_Click;
            miAddDB.Click += miAddDB_Click;
            btRemoveDB.Click += btRemoveDB_Click;
            miRemoveDB.Click += miRemoveDB_Click;
            miShareDB.Click += miShareDB_Click;
            miAdvEditDB.Click += miAdvEditDB_Click;
            miCheckDB.Click += miCheckDB_Click;
            miOptimizeDB.Click += miOptimizeDB_Click;
            btBackupDB.Click += miBackupDB_Click;
            miBackupDB.Click += miBackupDB_Click;
            btRestoreDB.Click += miRestoreDB_Click;
            miRestoreDB.Click += miRestoreDB_Click;
            listView1.ItemSelectionChanged += listView1_ItemSelectionChanged;
            listView1.KeyUp += listView1_KeyUp;
            listView1.Resize += listView1_Resize;
            Shown += frmEDBManager_Shown;
            FormClosed += frmEDBManager_FormClosed;
        }

        private DevExpress.XtraEditors.SimpleButton Button(string Text, int Top)
        {
            return new DevExpress.XtraEditors.SimpleButton { Text = Text, Location = new System.Drawing.Point(354, Top), Size = new System.Drawing.Size(94, 25) };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
