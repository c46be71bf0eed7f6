using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using ZenleVo;
using ZenleVo.Math;
using ZenleVo.OS;
using PSImages;
using LannoTec;
using DevExpress.Office.Model;
using CO_DB;
using DevExpress.XtraRichEdit.Export.Html;
using DevExpress.Office.Utils;
using System.Data;

namespace ClinicOffice{
  /// <summary>
  /// Editor for e-mail templates, with the template list on the left, subject, rich-text body and
  /// attachment list on the right, and Save and Close at the bottom.
  /// </summary>
  public class frmEmailTemplates:XtraForm    {
        private bool m_ignoreSelChange = false;
        private bool m_recordChanged = false;
        private DataTable m_tbl = null;        
        private DataTable m_tblAtt = null;
        private bool m_busy;

        /// <summary>
        /// Owns both context menus, which are created with it, so Dispose below releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTemplates;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        private DevExpress.XtraEditors.SimpleButton btNew;
        private DevExpress.XtraEditors.ListBoxControl lbxTemplates;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.SimpleButton btSave;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripMenuItem miRename;
        private DraraTix.CaptionBar captionBar1;
        private System.Windows.Forms.Panel panel3;
        private ucRTFEditor ucRTFEditor1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit edSubject;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.LabelControl label3;
        private BrightIdeasSoftware.DataListView lvAttachments;
        private BrightIdeasSoftware.OLVColumn colAttachments;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem miAttAdd;
        private System.Windows.Forms.ToolStripMenuItem miAttOpen;
        private System.Windows.Forms.ToolStripMenuItem miAttSaveTo;
        private System.Windows.Forms.ToolStripMenuItem miAttRemove;
        private System.Windows.Forms.ToolStripMenuItem miAttRemoveAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;

        private bool RecordChanged { get { return true; } set {} }

        public bool SomethingChanged { get {return true; } set { }}

        private long SelectedID { get { return 0; } set {}}

        private string SelectedName { get { return null; } }

        public frmEmailTemplates(){
            InitializeComponent();
        }

        private void frmEmailTemplates_FormClosed(object sender, FormClosedEventArgs e){
        }

        private void frmEmailTemplates_FormClosing(object sender, FormClosingEventArgs e){
        }

        private void RefreshTemplates(){
        }

        private void RefreshTemplates(long select_id){
        }

        /// <summary>
        /// Starts at -1, the list-box index meaning no item.
        /// </summary>
        private int m_prevIdx = -1;
        private ZenleVo.SysImageListHelper m_sysImageHelper;

        private void lbxTemplates_SelectedIndexChanged(object sender, EventArgs e){
        }

        /// <summary>
        /// Also wired to the New item of the template context menu.
        /// </summary>
        private void btNew_Click(object sender, EventArgs e){
        }

        /// <summary>
        /// Also wired to the Delete item of the template context menu.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e){
        }

        private void btSave_Click(object sender, EventArgs e){
        }

        private void LoadTemplate(cEmailtemp emailtemp){
        }

        private void RefreshAttachments(){
        }

        private bool SaveCurrentTemplate(bool Prompt){
            return true;
        }

        private bool SaveTemplate(cEmailtemp emailtemp){
            return true;
        }

        private void miRename_Click(object sender, EventArgs e){
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e){
        }

        private void lbxAccounts_MouseDown(object sender, MouseEventArgs e){
        }

        private void btSetAsDefault_Click(object sender, EventArgs e){
        }

        private void lvAttachments_DoubleClick(object sender, EventArgs e){
        }

        private void lvAttachments_DragOver(object sender, DragEventArgs e){
        }

        private void lvAttachments_DragDrop(object sender, DragEventArgs e){
        }

        private void OnAddAttachments(){
        }

        private void AttachFiles(string[] files){
        }

        private bool AttachFile(string fn)
        {
            return true;
        }

        private void ReIndexAttachments(){
        }

        private bool CompressFileToEmailTempAtt(string fn, cEmailtempatt att){
            return true;
        }

        private void miAttAdd_Click(object sender, EventArgs e){
        }

        private void miAttOpen_Click(object sender, EventArgs e){
        }

        private void miAttSaveTo_Click(object sender, EventArgs e){
        }

        private void miAttRemove_Click(object sender, EventArgs e){
        }

        private void miAttRemoveAll_Click(object sender, EventArgs e){
        }

        private void edSubject_EditValueChanged(object sender, EventArgs e){
        }

        private object colAttachments_ImageGetter(object rowview)
        {
            return null;
        }

        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e){
        }

        /// <summary>
        /// components holds only the context menus, while the other controls are released by
        /// base.Dispose as children of the form.
        /// </summary>
        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls are laid out in reverse order of adding. The caption bar, added last,
        /// takes the top first, then the button panel the bottom, then the template list the left,
        /// and panel3 fills the rest. Inside each panel the Fill control is added first so it gets
        /// only the space the others leave. Esc triggers btClose through CancelButton.
        /// </summary>
        private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            this.pnlTemplates = new System.Windows.Forms.Panel();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btNew = new DevExpress.XtraEditors.SimpleButton();
            this.lbxTemplates = new DevExpress.XtraEditors.ListBoxControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.btSave = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.miRename = new System.Windows.Forms.ToolStripMenuItem();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ucRTFEditor1 = new ucRTFEditor();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.edSubject = new DevExpress.XtraEditors.TextEdit();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.lvAttachments = new BrightIdeasSoftware.DataListView();
            this.colAttachments = new BrightIdeasSoftware.OLVColumn();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAttAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.miAttOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miAttSaveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.miAttRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.miAttRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();

            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miNew, this.miDelete, this.miRename });
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.miNew.Click += new EventHandler(this.btNew_Click);
            this.miDelete.Click += new EventHandler(this.btDelete_Click);
            this.miRename.Click += new EventHandler(this.miRename_Click);

            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miAttAdd, this.miAttOpen, this.miAttSaveTo, this.toolStripMenuItem2, this.miAttRemove, this.miAttRemoveAll });
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            this.miAttAdd.Click += new EventHandler(this.miAttAdd_Click);
            this.miAttOpen.Click += new EventHandler(this.miAttOpen_Click);
            this.miAttSaveTo.Click += new EventHandler(this.miAttSaveTo_Click);
            this.miAttRemove.Click += new EventHandler(this.miAttRemove_Click);
            this.miAttRemoveAll.Click += new EventHandler(this.miAttRemoveAll_Click);

            this.lbxTemplates.ContextMenuStrip = this.contextMenuStrip1;
            this.lbxTemplates.Dock = DockStyle.Fill;
            this.lbxTemplates.SelectedIndexChanged += new EventHandler(this.lbxTemplates_SelectedIndexChanged);
            this.label1.Dock = DockStyle.Top;
            this.btNew.Click += new EventHandler(this.btNew_Click);
            this.btDelete.Click += new EventHandler(this.btDelete_Click);
            this.pnlTemplates.Dock = DockStyle.Left;
            this.pnlTemplates.Controls.Add(this.lbxTemplates);
            this.pnlTemplates.Controls.Add(this.label1);
            this.pnlTemplates.Controls.Add(this.btNew);
            this.pnlTemplates.Controls.Add(this.btDelete);

            this.btSave.Click += new EventHandler(this.btSave_Click);
            this.btClose.DialogResult = DialogResult.Cancel;
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Controls.Add(this.btSave);
            this.panel1.Controls.Add(this.btClose);

            this.captionBar1.Dock = DockStyle.Top;

            this.edSubject.EditValueChanged += new EventHandler(this.edSubject_EditValueChanged);

            this.colAttachments.ImageGetter = new BrightIdeasSoftware.ImageGetterDelegate(this.colAttachments_ImageGetter);
            this.lvAttachments.AllColumns.Add(this.colAttachments);
            this.lvAttachments.Columns.Add(this.colAttachments);
            this.lvAttachments.AllowDrop = true;
            this.lvAttachments.ContextMenuStrip = this.contextMenuStrip2;
            this.lvAttachments.Dock = DockStyle.Fill;
            this.lvAttachments.DoubleClick += new EventHandler(this.lvAttachments_DoubleClick);
            this.lvAttachments.DragOver += new DragEventHandler(this.lvAttachments_DragOver);
            this.lvAttachments.DragDrop += new DragEventHandler(this.lvAttachments_DragDrop);
            this.label3.Dock = DockStyle.Top;
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Controls.Add(this.lvAttachments);
            this.panel4.Controls.Add(this.label3);

            this.ucRTFEditor1.Dock = DockStyle.Fill;
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Controls.Add(this.ucRTFEditor1);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.edSubject);
            this.panel3.Controls.Add(this.label2);

            this.CancelButton = this.btClose;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.pnlTemplates);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.FormClosing += new FormClosingEventHandler(this.frmEmailTemplates_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmEmailTemplates_FormClosed);
        }

    }
}
