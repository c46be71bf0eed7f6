/*
 * Lets the user keep e-mail templates, each with a name, a subject, a rich-text body and attached
 * files, stored through cEmailtemp and cEmailtempatt. The list on the left is filled from
 * cEmailtemp.List, one item per row of m_tbl in the same order, so a list index is also a row
 * index. Before the shown template is left (by picking another, creating one, or closing),
 * SaveCurrentTemplate asks whether to keep the edits, and Cancel keeps the user where they are.
 * Attachments are compressed into a row field when added, renumbered after each add or remove, and
 * unpacked to files to open or save them.
 */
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
  public class frmEmailTemplates:XtraForm    {
        /// <summary>
        /// Set while code refills or reselects the list, so lbxTemplates_SelectedIndexChanged does
        /// not treat the change as the user's pick.
        /// </summary>
        private bool m_ignoreSelChange = false;
        /// <summary>
        /// Covers subject edits; body edits are tracked by the editor's Modified flag, and
        /// SomethingChanged combines the two.
        /// </summary>
        private bool m_recordChanged = false;
        private DataTable m_tbl = null;        
        /// <summary>
        /// Attachment rows of the selected template. It is the list view's data source, and its row
        /// count gives a new attachment its index.
        /// </summary>
        private DataTable m_tblAtt = null;
        /// <summary>
        /// True while LoadTemplate fills the controls, so the subject's change event does not mark
        /// the record as edited.
        /// </summary>
        private bool m_busy;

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

        /// <summary>
        /// Setting it also enables or disables the Save button, so the button follows whether there
        /// is unsaved subject text.
        /// </summary>
        private bool RecordChanged { get { return m_recordChanged; } set { m_recordChanged = value; btSave.Enabled = value; } }

        /// <summary>The subject, or the text of the template shown, was edited since it was loaded or saved.</summary>
        public bool SomethingChanged { get { return RecordChanged || ucRTFEditor1.Modified; } set { RecordChanged = value; ucRTFEditor1.Modified = value; } }

        /// <summary>The id of the template picked in the list (0: none).</summary>
        private long SelectedID
        {
            // Relies on the list items matching m_tbl's rows in order, as RefreshTemplates fills
            // them.
            get { return lbxTemplates.SelectedIndex >= 0 ? Convert.ToInt64(m_tbl.Rows[lbxTemplates.SelectedIndex]["id"]) : 0; }
            set
            {
                // An id not in the table, such as 0, leaves idx at -1 and clears the selection. If
                // ids repeat, the last match wins.
                int idx = -1;
                for (int i = 0; i < m_tbl.Rows.Count; i++)
                    if (Convert.ToInt64(m_tbl.Rows[i]["id"]) == value) idx = i;
                lbxTemplates.SelectedIndex = idx;
            }
        }

        private string SelectedName { get { return lbxTemplates.SelectedItem as string; } }

        public frmEmailTemplates(){
            InitializeComponent();
            m_sysImageHelper = new ZenleVo.SysImageListHelper(lvAttachments);
            RefreshTemplates();
        }

        private void frmEmailTemplates_FormClosed(object sender, FormClosedEventArgs e){
        }

        private void frmEmailTemplates_FormClosing(object sender, FormClosingEventArgs e){
            // Closing is called off when the user answers Cancel to the save prompt.
            e.Cancel = !SaveCurrentTemplate(true);
        }

        private void RefreshTemplates(){
            // Keeps the current pick across the reload. On the first call m_tbl is still null, so
            // 0 is passed.
            RefreshTemplates(m_tbl == null ? 0 : SelectedID);
        }

        private void RefreshTemplates(long select_id){
            m_tbl = cEmailtemp.List();
            // Refilling the list fires selection changes, and these must not start the save
            // prompt.
            m_ignoreSelChange = true;
            lbxTemplates.Items.Clear();
            foreach (DataRow r in m_tbl.Rows)
                lbxTemplates.Items.Add(r["name"].ToString());
            SelectedID = select_id;
            // If the wanted id is gone (for example after a delete), the first template is picked
            // when there is one.
            if (lbxTemplates.SelectedIndex < 0 && m_tbl.Rows.Count > 0)
                lbxTemplates.SelectedIndex = 0;
            m_ignoreSelChange = false;
            // Records the index now shown, which the selection handler goes back to when the user
            // cancels.
            m_prevIdx = lbxTemplates.SelectedIndex;
            LoadTemplate(cEmailtemp.Load(SelectedID));
        }

        private int m_prevIdx = -1;
        private ZenleVo.SysImageListHelper m_sysImageHelper;

        private void lbxTemplates_SelectedIndexChanged(object sender, EventArgs e){
            // Also skips a change to the index already shown, which happens when code restores the
            // selection.
            if (m_ignoreSelChange || lbxTemplates.SelectedIndex == m_prevIdx)
                return;
            // The template left keeps its changes (or drops them) before the picked one is shown.
            int idx = lbxTemplates.SelectedIndex;
            m_ignoreSelChange = true;
            // The old template is reselected before saving because SaveCurrentTemplate reads
            // SelectedID and SelectedName. With the new index set, the edits would be written into
            // the picked template instead. After the save, the list moves to the new index, or
            // stays on the old one if the user cancelled.
            lbxTemplates.SelectedIndex = m_prevIdx;
            bool leave = SaveCurrentTemplate(true);
            lbxTemplates.SelectedIndex = leave ? idx : m_prevIdx;
            m_ignoreSelChange = false;
            if (!leave)
                return;
            m_prevIdx = idx;
            LoadTemplate(cEmailtemp.Load(SelectedID));
        }

        private void btNew_Click(object sender, EventArgs e){
            if (!SaveCurrentTemplate(true))
                return;
            string name = frmQuickMemo.Execute("New Template", "Enter a name for the template", "");
            if (name == null || name.Trim() == "")
                return;
            // The value Save returns is used as the id to select after the reload, so the new
            // template is shown.
            RefreshTemplates(new cEmailtemp { name = name.Trim() }.Save());
        }

        private void btDelete_Click(object sender, EventArgs e){
            if (SelectedID == 0 || XtraMessageBox.Show("Delete the template '" + SelectedName + "'?", "Delete Template", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // A template that no longer loads is skipped by the null check. Passing 0 makes the
            // reload fall back to the first template.
            cEmailtemp.Load(SelectedID)?.Delete();
            SomethingChanged = false;
            RefreshTemplates(0);
        }

        private void btSave_Click(object sender, EventArgs e){
            SaveCurrentTemplate(false);
        }

        /// <summary>
        /// Also accepts null: the fields are emptied and panel3, which holds the editor, subject
        /// and attachments, is disabled. SomethingChanged is cleared at the end so the freshly
        /// loaded content counts as unchanged.
        /// </summary>
        private void LoadTemplate(cEmailtemp emailtemp){
            m_busy = true;
            edSubject.Text = emailtemp?.subject ?? "";
            ucRTFEditor1.Rtf = emailtemp?.body ?? "";
            panel3.Enabled = emailtemp != null;
            RefreshAttachments();
            SomethingChanged = false;
            m_busy = false;
        }

        private void RefreshAttachments(){
            // Reads SelectedID, so it has to run after the selection is settled.
            m_tblAtt = cEmailtempatt.List(SelectedID);
            lvAttachments.DataSource = m_tblAtt;
        }

        /// <summary>
        /// Returns true when it is fine to move on: nothing changed, nothing is selected, the user
        /// chose No (the edits are dropped), or the save worked. Returns false on Cancel, or when
        /// the template can no longer be loaded. With Prompt false, it saves without asking.
        /// </summary>
        private bool SaveCurrentTemplate(bool Prompt){
            if (!SomethingChanged || SelectedID == 0)
                return true;
            if (Prompt)
            {
                DialogResult answer = XtraMessageBox.Show("Save the changes to the template '" + SelectedName + "'?", "E-mail Templates", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Cancel)
                    return false;
                if (answer == DialogResult.No)
                {
                    SomethingChanged = false;
                    return true;
                }
            }
            return SaveTemplate(cEmailtemp.Load(SelectedID));
        }

        private bool SaveTemplate(cEmailtemp emailtemp){
            // A template that no longer loads yields false, so callers stay on it.
            if (emailtemp == null)
                return false;
            emailtemp.subject = edSubject.Text;
            emailtemp.body = ucRTFEditor1.Rtf;
            emailtemp.Save();
            SomethingChanged = false;
            return true;
        }

        private void miRename_Click(object sender, EventArgs e){
            cEmailtemp t = cEmailtemp.Load(SelectedID);
            // When the template is missing, the prompt is skipped and name stays null, so the
            // method returns before t is used.
            string name = t == null ? null : frmQuickMemo.Execute("Rename Template", "Enter a new name for the template", t.name);
            if (name == null || name.Trim() == "")
                return;
            t.name = name.Trim();
            t.Save();
            RefreshTemplates(t.id);
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e){
            // Delete and Rename both need a selected template.
            miDelete.Enabled = miRename.Enabled = SelectedID != 0;
        }

        private void lbxAccounts_MouseDown(object sender, MouseEventArgs e){
        }

        private void btSetAsDefault_Click(object sender, EventArgs e){
        }

        private void lvAttachments_DoubleClick(object sender, EventArgs e){
            miAttOpen_Click(sender, e);
        }

        private void lvAttachments_DragOver(object sender, DragEventArgs e){
            // A drop is accepted only when it carries a file list and a template is selected;
            // anything else shows the no-drop cursor.
            e.Effect = SelectedID != 0 && e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void lvAttachments_DragDrop(object sender, DragEventArgs e){
            if (e.Data.GetData(DataFormats.FileDrop) is string[] files)
                AttachFiles(files);
        }

        private void OnAddAttachments(){
            using (OpenFileDialog dlg = new OpenFileDialog { Multiselect = true, Title = "Attach Files" })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    AttachFiles(dlg.FileNames);
        }

        /// <summary>
        /// Stops at the first file that fails, keeping those already attached; the renumbering and
        /// reload run either way.
        /// </summary>
        private void AttachFiles(string[] files){
            foreach (string fn in files)
                if (!AttachFile(fn))
                    break;
            ReIndexAttachments();
            RefreshAttachments();
        }

        private bool AttachFile(string fn)
        {
            if (SelectedID == 0)
                return false;
            DataRow row = m_tblAtt.NewRow();
            row["emailtemp_id"] = SelectedID;
            // The new row's index is the current row count, e.g. 2 after two attachments;
            // ReIndexAttachments rewrites all indexes afterwards.
            row["idx"] = m_tblAtt.Rows.Count;
            cEmailtempatt att = new cEmailtempatt(row);
            // The row is saved and added to m_tblAtt only after compression succeeded, so a failed
            // file leaves no record.
            if (!CompressFileToEmailTempAtt(fn, att))
                return false;
            att.Save();
            m_tblAtt.Rows.Add(row);
            return true;
        }

        private void ReIndexAttachments(){
            // Numbers the stored attachments 0, 1, 2 and so on, in the order List returns them,
            // which closes gaps left by removals.
            int idx = 0;
            foreach (DataRow r in cEmailtempatt.List(SelectedID).Rows)
                cEmailtempatt.SetIndex(Convert.ToInt64(r["id"]), idx++);
        }

        private bool CompressFileToEmailTempAtt(string fn, cEmailtempatt att){
            try
            {
                att.filename = System.IO.Path.GetFileName(fn);
                // The file's bytes go into the row's data field in compressed form, with the size
                // and size_c columns named for the call.
                cZip.CompressFileToField(att.Row, "data", fn, "size", "size_c");
                return true;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Unable to attach '" + fn + "': " + ex.Message, "Attach Files", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        private void miAttAdd_Click(object sender, EventArgs e){
            OnAddAttachments();
        }

        private void miAttOpen_Click(object sender, EventArgs e){
            foreach (DataRowView r in lvAttachments.SelectedObjects)
            {
                // Each selected file is unpacked into the system temp folder under its stored
                // name, using the Rename mode when that name is already taken. It is then opened
                // through the shell with the program tied to its type.
                string fn = cZip.DecompressFieldToFile(r.Row, "data", System.IO.Path.Combine(System.IO.Path.GetTempPath(), r["filename"].ToString()), cZip.eFileConflict.Rename);
                try { System.Diagnostics.Process.Start(fn); }
                catch (Exception ex) { XtraMessageBox.Show("Unable to open '" + fn + "': " + ex.Message, "Open Attachment"); }
            }
        }

        private void miAttSaveTo_Click(object sender, EventArgs e){
            using (FolderBrowserDialog dlg = new FolderBrowserDialog { Description = "Save the attachments to" })
                if (lvAttachments.SelectedObjects.Count > 0 && dlg.ShowDialog(this) == DialogResult.OK)
                    foreach (DataRowView r in lvAttachments.SelectedObjects)
                        cZip.DecompressFieldToFile(r.Row, "data", System.IO.Path.Combine(dlg.SelectedPath, r["filename"].ToString()), cZip.eFileConflict.Prompt);
        }

        private void miAttRemove_Click(object sender, EventArgs e){
            foreach (DataRowView r in lvAttachments.SelectedObjects)
                cEmailtempatt.Delete(Convert.ToInt64(r["id"]));
            ReIndexAttachments();
            RefreshAttachments();
        }

        private void miAttRemoveAll_Click(object sender, EventArgs e){
            if (m_tblAtt.Rows.Count == 0 || XtraMessageBox.Show("Remove every attachment of '" + SelectedName + "'?", "Remove Attachments", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Rows are deleted from the store only; the reload then reads the now empty list, so
            // no renumbering is needed.
            foreach (DataRow r in m_tblAtt.Rows)
                cEmailtempatt.Delete(Convert.ToInt64(r["id"]));
            RefreshAttachments();
        }

        private void edSubject_EditValueChanged(object sender, EventArgs e){
            // Changes made while LoadTemplate fills the field are not counted as edits.
            if (!m_busy)
                RecordChanged = true;
        }

        private object colAttachments_ImageGetter(object rowview)
        {
            // The icon shown comes from the file name, through the system image list helper.
            return m_sysImageHelper.GetImageIndex(((DataRowView)rowview)["filename"].ToString());
        }

        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e){
            bool any = lvAttachments.SelectedObjects.Count > 0;
            miAttAdd.Enabled = SelectedID != 0;
            miAttOpen.Enabled = miAttSaveTo.Enabled = miAttRemove.Enabled = any;
            // Add needs a selected template, the three item commands need a selection, and Remove
            // All needs at least one attachment.
            miAttRemoveAll.Enabled = m_tblAtt != null && m_tblAtt.Rows.Count > 0;
        }

        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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

            this.Text = "E-mail Templates";
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.StartPosition = FormStartPosition.CenterParent;
            this.captionBar1.Text = "E-mail Templates";
            this.captionBar1.Size = new System.Drawing.Size(720, 30);
            this.pnlTemplates.Width = 190;
            this.pnlTemplates.Padding = new System.Windows.Forms.Padding(6);
            this.label1.Text = "Templates";
            this.btNew.Text = "New";
            this.btNew.Dock = DockStyle.Bottom;
            this.btDelete.Text = "Delete";
            this.btDelete.Dock = DockStyle.Bottom;
            this.panel1.Size = new System.Drawing.Size(720, 40);
            this.btSave.Text = "Save";
            this.btSave.Enabled = false;
            this.btSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btSave.SetBounds(548, 8, 75, 23);
            this.btClose.Text = "Close";
            this.btClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btClose.SetBounds(629, 8, 75, 23);
            this.panel3.Padding = new System.Windows.Forms.Padding(6);
            this.label2.Text = "Subject";
            this.label2.Dock = DockStyle.Top;
            this.edSubject.Dock = DockStyle.Top;
            this.panel4.Height = 130;
            this.label3.Text = "Attachments (drop files here, or right-click)";
            this.colAttachments.Text = "File";
            this.colAttachments.AspectName = "filename";
            this.colAttachments.FillsFreeSpace = true;
            this.miNew.Text = "New";
            this.miDelete.Text = "Delete";
            this.miRename.Text = "Rename";
            this.miAttAdd.Text = "Add...";
            this.miAttOpen.Text = "Open";
            this.miAttSaveTo.Text = "Save To...";
            this.miAttRemove.Text = "Remove";
            this.miAttRemoveAll.Text = "Remove All";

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
