namespace ClinicOffice
{
    partial class frmScriptEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlModule = new System.Windows.Forms.Panel();
            this.lbPurchaseModule = new System.Windows.Forms.LinkLabel();
            this.lbPurchase = new System.Windows.Forms.Label();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lbExportScripts = new System.Windows.Forms.LinkLabel();
            this.cbDisableScripts = new DevExpress.XtraEditors.CheckEdit();
            this.btTest = new DevExpress.XtraEditors.SimpleButton();
            this.btSave = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.label3 = new System.Windows.Forms.Label();
            this.memoScript = new DevExpress.XtraEditors.MemoEdit();
            this.panel1.SuspendLayout();
            this.pnlModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisableScripts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoScript.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 48);
            this.panel1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(250, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Edit the scripts that run on program events";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Script Editor";
            // 
            // pnlModule
            // 
            this.pnlModule.BackColor = System.Drawing.Color.LightYellow;
            this.pnlModule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlModule.Controls.Add(this.lbPurchaseModule);
            this.pnlModule.Controls.Add(this.lbPurchase);
            this.pnlModule.Controls.Add(this.imgInfo);
            this.pnlModule.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlModule.Location = new System.Drawing.Point(0, 48);
            this.pnlModule.Name = "pnlModule";
            this.pnlModule.Size = new System.Drawing.Size(800, 32);
            this.pnlModule.TabIndex = 1;
            // 
            // lbPurchaseModule
            // 
            this.lbPurchaseModule.AutoSize = true;
            this.lbPurchaseModule.Location = new System.Drawing.Point(220, 9);
            this.lbPurchaseModule.Name = "lbPurchaseModule";
            this.lbPurchaseModule.Size = new System.Drawing.Size(73, 13);
            this.lbPurchaseModule.TabIndex = 2;
            this.lbPurchaseModule.TabStop = true;
            this.lbPurchaseModule.Text = "Purchase now";
            this.lbPurchaseModule.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbPurchaseModule_LinkClicked);
            // 
            // lbPurchase
            // 
            this.lbPurchase.AutoSize = true;
            this.lbPurchase.Location = new System.Drawing.Point(30, 9);
            this.lbPurchase.Name = "lbPurchase";
            this.lbPurchase.Size = new System.Drawing.Size(180, 13);
            this.lbPurchase.TabIndex = 1;
            this.lbPurchase.Text = "Scripting is an optional module.";
            // 
            // imgInfo
            // 
            this.imgInfo.Image = global::ClinicOffice.Properties.Resources.information_icon;
            this.imgInfo.Location = new System.Drawing.Point(8, 7);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(16, 16);
            this.imgInfo.TabIndex = 0;
            this.imgInfo.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lbExportScripts);
            this.panel5.Controls.Add(this.cbDisableScripts);
            this.panel5.Controls.Add(this.btTest);
            this.panel5.Controls.Add(this.btSave);
            this.panel5.Controls.Add(this.btClose);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 560);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(800, 40);
            this.panel5.TabIndex = 5;
            // 
            // lbExportScripts
            // 
            this.lbExportScripts.AutoSize = true;
            this.lbExportScripts.Location = new System.Drawing.Point(240, 13);
            this.lbExportScripts.Name = "lbExportScripts";
            this.lbExportScripts.Size = new System.Drawing.Size(75, 13);
            this.lbExportScripts.TabIndex = 2;
            this.lbExportScripts.TabStop = true;
            this.lbExportScripts.Text = "Export scripts";
            this.lbExportScripts.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbExportScripts_LinkClicked);
            // 
            // cbDisableScripts
            // 
            this.cbDisableScripts.Location = new System.Drawing.Point(96, 10);
            this.cbDisableScripts.Name = "cbDisableScripts";
            this.cbDisableScripts.Properties.Caption = "Disable scripts";
            this.cbDisableScripts.Size = new System.Drawing.Size(120, 19);
            this.cbDisableScripts.TabIndex = 1;
            // 
            // btTest
            // 
            this.btTest.Location = new System.Drawing.Point(12, 8);
            this.btTest.Name = "btTest";
            this.btTest.Size = new System.Drawing.Size(75, 23);
            this.btTest.TabIndex = 0;
            this.btTest.Text = "Test";
            this.btTest.Click += new System.EventHandler(this.btTest_Click);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(632, 8);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 23);
            this.btSave.TabIndex = 3;
            this.btSave.Text = "&Save";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(713, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 4;
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // treeList1
            // 
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeList1.Location = new System.Drawing.Point(0, 80);
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                new DevExpress.XtraTreeList.Columns.TreeListColumn { FieldName = "class_name", Caption = "Class" },
                new DevExpress.XtraTreeList.Columns.TreeListColumn { FieldName = "event_name", Caption = "Event" },
                new DevExpress.XtraTreeList.Columns.TreeListColumn { FieldName = "script_module", Visible = false },
                new DevExpress.XtraTreeList.Columns.TreeListColumn { FieldName = "order_num", Visible = false },
                new DevExpress.XtraTreeList.Columns.TreeListColumn { FieldName = "data_desc", Visible = false } });
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.Size = new System.Drawing.Size(300, 480);
            this.treeList1.TabIndex = 2;
            this.treeList1.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList1_NodeCellStyle);
            this.treeList1.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeList1_BeforeFocusNode);
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(300, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(500, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Script";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // memoScript
            // 
            this.memoScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoScript.Location = new System.Drawing.Point(300, 100);
            this.memoScript.Name = "memoScript";
            this.memoScript.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 9F);
            this.memoScript.Properties.Appearance.Options.UseFont = true;
            this.memoScript.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoScript.Properties.WordWrap = false;
            this.memoScript.Size = new System.Drawing.Size(500, 460);
            this.memoScript.TabIndex = 4;
            this.memoScript.EditValueChanged += new System.EventHandler(this.memoScript_EditValueChanged);
            // 
            // frmScriptEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.memoScript);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.pnlModule);
            this.Controls.Add(this.panel1);
            this.Name = "frmScriptEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Script Editor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmScriptEditor_FormClosed);
            this.Shown += new System.EventHandler(this.frmScriptEditor_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlModule.ResumeLayout(false);
            this.pnlModule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisableScripts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoScript.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlModule;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.LinkLabel lbPurchaseModule;
        private System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Label lbPurchase;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btTest;
        private DevExpress.XtraEditors.MemoEdit memoScript;
        private DevExpress.XtraEditors.SimpleButton btSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.CheckEdit cbDisableScripts;
        private System.Windows.Forms.LinkLabel lbExportScripts;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraTreeList.TreeList treeList1;
    }
}
