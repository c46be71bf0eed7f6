/*
 * Lists class templates on the left and the selected template's people in a grid on the right,
 * passing all storage work to the cClassTemplatePlugin instance. ReadClassTemplates reloads the
 * template list from the plugin and reselects a template by ID; LoadClassMembership then asks the
 * plugin to load that template's members and binds m_tblParticipants to the grid. Switching
 * templates, and closing the form, first hands the template in use to the plugin's OnEditTemplate
 * and sets DataChanged for callers to read afterwards. m_ignoreSelChange holds back that call
 * while the list is being rebuilt, and m_prevIdx remembers which template the grid is showing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using CO_Plugin;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using ZenleVo;
using DraraTix;

namespace ClinicOffice
{
    public partial class frmClassTemplateEditor : DevExpress.XtraEditors.XtraForm
    {
        List<cClasst> m_classTemplates;
        /// <summary>
        /// Set true while templates are reloaded, created or copied.
        /// </summary>
        bool m_bIsOpening;
        /// <summary>
        /// List index of the template whose members the grid shows; a selection change passes that
        /// template to the plugin before loading the new one.
        /// </summary>
        int m_prevIdx;
        /// <summary>
        /// True while ReadClassTemplates rebuilds the list, so selection changes made by code don't
        /// call the plugin.
        /// </summary>
        bool m_ignoreSelChange;
        GridControlState m_gridHelper;
        DataTable m_tblParticipants;
        /// <summary>
        /// PerIDs of the grid rows taken at the start of each LoadClassMembership, skipping rows
        /// with no DataRow.
        /// </summary>
        List<long> m_membershipIDsOnLoad;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.ListBoxControl lbxClassTemplates;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btNew;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        private System.Windows.Forms.Panel pnlInfo;
        private DevExpress.XtraEditors.LabelControl lbHeader2;
        private DevExpress.XtraEditors.SimpleButton btRemove;
        private DevExpress.XtraEditors.SimpleButton btAdd;
        private System.Windows.Forms.ContextMenuStrip cmsTemplates;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miRename;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbStatus;
        private System.Windows.Forms.ToolStripMenuItem miCopy;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colPerID;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colIsPatient;
        private DevExpress.XtraGrid.Columns.GridColumn colOverrideItem;
        private System.Windows.Forms.ContextMenuStrip cmsParticipants;
        private System.Windows.Forms.ToolStripMenuItem miAdd;
        private System.Windows.Forms.ToolStripMenuItem miRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miPrint;

        /// <summary>
        /// Set by create, delete, rename, copy and every OnEditTemplate call; nothing in this form
        /// clears it.
        /// </summary>
        public bool DataChanged { get; private set; }

        public frmClassTemplateEditor()
        {
            InitializeComponent();
            ReadClassTemplates();
        }

        private void frmClassTemplateEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the Close button, which is the form's CancelButton
            // with DialogResult Cancel; the grid is unbound before the plugin call.
            gridControl1.DataSource = null;
            if (SelectedTemplate != null)
                SaveClassMembership();
        }

        private void frmClassTemplateEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_gridHelper != null)
                m_gridHelper.SaveToRegistry();
        }

        cClasst SelectedTemplate
        {
            get
            {
                // Null when the list has nothing selected; the list items are the cClasst objects
                // of m_classTemplates bound as DataSource.
                return lbxClassTemplates.SelectedItem == null ? null : (cClasst)lbxClassTemplates.SelectedItem;
            }
        }

        string SelectedTemplateName
        {
            get
            {
                return SelectedTemplate == null ? "" : SelectedTemplate.name;
            }
        }

        /// <summary>
        /// -1 means no selection, which ReadClassTemplates takes as "keep the default selection".
        /// </summary>
        long SelectedTemplateID
        {
            get
            {
                return SelectedTemplate == null ? -1 : SelectedTemplate.ID;
            }

            set
            {
                // An ID not found in m_classTemplates leaves the selection as it was.
                int Idx = m_classTemplates.FindIndex(t => t.ID == value);
                if (Idx >= 0)
                    lbxClassTemplates.SelectedIndex = Idx;
            }
        }

        /// <summary>
        /// Reloads m_classTemplates through the plugin's OnInitForm, whose true result disables
        /// btNew, rebinds the list, selects SelectID or falls back to index 0, and loads that
        /// template's members. m_ignoreSelChange stays true throughout, so rebinding never reaches
        /// the plugin call in lbxClassTemplates_SelectedIndexChanged.
        /// </summary>
        void ReadClassTemplates(long SelectID = -1)
        {
            m_bIsOpening = true;
            using (new WaitCursor(this))
            {
                btNew.Enabled = !(bool)cClassTemplatePlugin.Instance.OnInitForm(out m_classTemplates, null, null);
            }
            lbxClassTemplates.BeginInit();
            m_ignoreSelChange = true;
            if (SelectID == -1)
                lbxClassTemplates.DataSource = m_classTemplates;
            else
            {
                // The selection is cleared before rebinding, so when SelectID isn't found nothing
                // is selected and the fallback below picks the first template.
                lbxClassTemplates.SelectedIndex = -1;
                lbxClassTemplates.DataSource = m_classTemplates;
                SelectedTemplateID = SelectID;
            }
            lbxClassTemplates.Invalidate();
            if (lbxClassTemplates.SelectedIndex < 0)
                lbxClassTemplates.SelectedIndex = 0;
            // The people count in the caption reads the grid as it is bound now, before
            // LoadClassMembership rebinds it.
            UpdateHeaderAndStatusBar();
            lbxClassTemplates.EndInit();
            LoadClassMembership();
            // Records the loaded template so the next user selection change passes it to the
            // plugin.
            m_prevIdx = lbxClassTemplates.SelectedIndex;
            m_ignoreSelChange = false;
            m_bIsOpening = false;
        }

        private void btNew_Click(object sender, EventArgs e)
        {
            // MakeItemNameUnique proposes a starting name from the existing template names; a
            // cancelled dialog or an empty name creates nothing.
            m_bIsOpening = true;
            string UniqueName = cMisc.MakeItemNameUnique(m_classTemplates.Select(t => t.name), "New class template");
            if (Interaction.InputBoxAlt("Enter the new details", "New Class Template", ref UniqueName, -1, -1) == DialogResult.OK &&
                UniqueName != "")
            {
                using (new WaitCursor(this))
                {
                    ((cClassTemplatePlugin)cClassTemplatePlugin.Instance).OnNewTemplate(UniqueName);
                    // SelectedTemplateID is read before the reload, so the template that was
                    // selected stays selected instead of the new one.
                    ReadClassTemplates(SelectedTemplateID);
                    DataChanged = true;
                }
            }
            m_bIsOpening = false;
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (MessageBoxCentered.Show(this, "This will delete the class template '" + SelectedTemplateName + "'.\n\n" +
                "Are you certain you want to do this?",
                "Template Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                using (new WaitCursor(this))
                {
                    m_prevIdx = lbxClassTemplates.SelectedIndex;
                    ((cClassTemplatePlugin)cClassTemplatePlugin.Instance).OnDeleteTemplate(SelectedTemplate);
                    // Restoring the stored index makes SelectedTemplateID read the template at
                    // that position, which ReadClassTemplates then reselects by ID, falling back
                    // to the first template if it isn't found.
                    lbxClassTemplates.SelectedIndex = m_prevIdx;
                    ReadClassTemplates(SelectedTemplateID);
                    DataChanged = true;
                }
            }
        }

        private void lbxClassTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_ignoreSelChange)
            {
                // Only when the previous index is still within the list and something is now
                // selected is the previous template handed to the plugin and the grid reloaded;
                // e.g. moving from index 2 to 0 passes m_classTemplates[2] to OnEditTemplate, then
                // loads template 0.
                if (m_prevIdx >= 0 && m_prevIdx < m_classTemplates.Count && SelectedTemplate != null)
                {
                    // Unbound before the plugin call; LoadClassMembership binds the table again.
                    gridControl1.DataSource = null;
                    cClasst prevTemplate = m_classTemplates[m_prevIdx];
                    ((cClassTemplatePlugin)cClassTemplatePlugin.Instance).OnEditTemplate(this, prevTemplate.ID, prevTemplate.name);
                    DataChanged = true;
                    LoadClassMembership();
                }
                m_prevIdx = lbxClassTemplates.SelectedIndex;
            }
            // The header refreshes on every change, even while m_ignoreSelChange is set.
            UpdateHeaderAndStatusBar();
        }

        void UpdateHeaderAndStatusBar()
        {
            lbHeader2.Text = SelectedTemplateName + " Membership:";
            // A single row whose PerID reads -1 counts as zero people, e.g. one row with PerID -1
            // shows "contains 0 People" while two rows show 2; SelectedPerIDs also gives -1 for a
            // row with no DataRow.
            captionBar1.DisplayMessage.Update("'" + SelectedTemplateName + "' contains " + (gridView1.RowCount == 1 && SelectedPerIDs[0] == -1 ? 0 : gridView1.RowCount) + " People");
        }

        private void miRename_Click(object sender, EventArgs e)
        {
            var templates = m_classTemplates.Select(t => t.name).ToList();
            string NewName = SelectedTemplateName;
            // A cancelled dialog leaves the template as it is; unlike btNew_Click, an empty name
            // isn't rejected here.
            if (Interaction.InputBoxAlt("Enter the new details", "Rename Class Template", ref NewName, -1, -1) == DialogResult.OK)
            {
                templates.Add(SelectedTemplateName);
                string UniqueText = cMisc.MakeItemNameUnique(templates, NewName);
                ((cClassTemplatePlugin)cClassTemplatePlugin.Instance).OnUpdateTemplate(SelectedTemplate, UniqueText);
                ReadClassTemplates(SelectedTemplateID);
                DataChanged = true;
            }
        }

        private void miCopy_Click(object sender, EventArgs e)
        {
            // The plugin suggests a base name from the source template's name (isSuggested isn't
            // used), which is then passed through MakeItemNameUnique with the existing names.
            string UniqueName = cMisc.MakeItemNameUnique(m_classTemplates.Select(t => t.name),
                ((cClassTemplatePlugin)cClassTemplatePlugin.Instance).OnInitNewTemplateName(SelectedTemplate.name, out bool isSuggested));
            if (Interaction.InputBoxAlt("Enter the details", "Copy Class Template", ref UniqueName, -1, -1) == DialogResult.OK)
            {
                DataChanged = true;
                using (new WaitCursor(this))
                {
                    m_bIsOpening = true;
                    ((cClassTemplatePlugin)cClassTemplatePlugin.Instance).OnCopyGroup(UniqueName, m_classTemplates, SelectedTemplate.ID, out long NewID);
                    ReadClassTemplates(NewID);
                    LoadClassMembership();
                    m_bIsOpening = false;
                }
            }
        }

        private void lbxClassTemplates_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // e.Index indexes m_classTemplates directly because the list is bound to it; the name
            // is drawn in bold 3 pixels below the item's top, and the temporary font is disposed
            // after each item.
            cClasst Item = m_classTemplates[e.Index];

            Font NewFont = new Font(e.Appearance.Font, FontStyle.Bold);

            e.Cache.Graphics.DrawString(cMisc.ToDisplayString(Item.name), NewFont, e.Appearance.GetForeBrush(e.Cache),
                e.Bounds.Location.X, e.Bounds.Location.Y + 3);
            NewFont.Dispose();
        }

        private void lbxClassTemplates_MouseDown(object sender, MouseEventArgs e)
        {
            int index;

            // A right-click selects the item under the pointer before the menu opens, so menu
            // commands act on that template; a right-click on empty space does nothing.
            if (e.Button == MouseButtons.Right &&
                (index = lbxClassTemplates.IndexFromPoint(e.Location)) != ListBox.NoMatches)
            {
                lbxClassTemplates.SelectedIndex = index;
                if (!cmsTemplates.Visible)
                    cmsTemplates.Show(lbxClassTemplates.PointToScreen(e.Location));
            }
        }

        private void cmsTemplates_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Copy and rename need at least one template; delete follows the Delete button's
            // enabled state.
            miCopy.Enabled = lbxClassTemplates.Items.Count > 0;
            miRename.Enabled = lbxClassTemplates.Items.Count > 0;
            miDelete.Enabled = btDelete.Enabled;
        }

        public long[] SelectedPerIDs
        {
            get
            {
                // One PerID per grid row in view order, not only selected rows, with -1 for a row
                // that has no DataRow.
                long[] result = new long[gridView1.RowCount];
                DataRow r;
                for (int i = 0; i < gridView1.RowCount; ++i)
                {
                    r = gridView1.GetDataRow(i);
                    result[i] = r == null ? -1 : (long)r["PerID"];
                }
                return result;
            }
        }

        void LoadClassMembership()
        {
            // Takes the PerIDs of the rows still bound in the grid, before the plugin loads the
            // selected template's members and the grid is rebound to m_tblParticipants.
            m_membershipIDsOnLoad = new List<long>(gridView1.RowCount);
            for (int i = 0; i < gridView1.RowCount; ++i)
            {
                DataRow r = gridView1.GetDataRow(i);
                if (r != null)
                    m_membershipIDsOnLoad.Add((long)r["PerID"]);
            }
            ((cClassTemplatePlugin)cClassTemplatePlugin.Instance).OnLoadGroupMembership(this, SelectedTemplateID);
            gridControl1.DataSource = m_tblParticipants;
        }

        void SaveClassMembership()
        {
            ((cClassTemplatePlugin)cClassTemplatePlugin.Instance).OnEditTemplate(this, SelectedTemplateID, SelectedTemplateName);
            DataChanged = true;
        }

        private void btAddParticipant_Click(object sender, EventArgs e)
        {
            FormWizardCreateProcess frm = new FormWizardCreateProcess();
            try
            {
                frm.ShowDialog(this);
                if (frm.DataChanged)
                {
                    // After a change in the dialog, the table is made to match
                    // cPerMembership_Global.ParticipantList.ItemIDs: missing IDs are added as new
                    // rows and IDs no longer listed are deleted.
                    var newIDs = cPerMembership_Global.ParticipantList.ItemIDs;
                    // Rows already marked deleted are skipped because their current field values
                    // can't be read.
                    var tempSecondList = m_tblParticipants.AsEnumerable().Where(r => r.RowState != DataRowState.Deleted).Select(r => r.Field<long>("PerID")).ToList();

                    foreach (var perID in newIDs.Where(o => !tempSecondList.Contains(o)))
                    {
                        DataRow R = m_tblParticipants.NewRow();
                        R["PerID"] = perID;
                        // A lone placeholder row with PerID -1 is deleted just before the first
                        // real person is added; once it is gone, later iterations no longer match.
                        if (m_tblParticipants.Rows.Count == 1 && (long)m_tblParticipants.Rows[0]["PerID"] == -1)
                            m_tblParticipants.Rows[0].Delete();
                        m_tblParticipants.Rows.Add(R);
                    }

                    foreach (var perID in tempSecondList.Where(o => !newIDs.Contains(o)))
                    {
                        // Finds the undeleted row for each PerID no longer listed and deletes it
                        // so the table reflects the removal.
                        DataRow R = m_tblParticipants.AsEnumerable().FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.Field<long>("PerID") == perID);
                        if (R != null)
                            R.Delete();
                    }

                    captionBar1.DisplayMessage.Update("'" + SelectedTemplateName + "' contains " + (gridView1.RowCount == 1 && SelectedPerIDs[0] == -1 ? 0 : gridView1.RowCount) + " People");
                }
            }
            finally
            {
                // The dialog is disposed even if reading its result or updating the table throws.
                frm.Dispose();
            }
        }

        private void btRemove_Click(object sender, EventArgs e)
        {
            // Rows go from the highest handle down, so each deletion doesn't shift the handles
            // still to be processed.
            int[] SelectedRows = gridView1.GetSelectedRows();
            gridView1.BeginDataUpdate(); gridView1.BeginSort();
            foreach (int Selected in SelectedRows.OrderByDescending(r => r))
            {
                DataRow R = gridView1.GetDataRow(Selected);
                if (R != null)
                {
                    R.Delete();
                    // AcceptChanges after each delete removes the row from the table outright, so
                    // it won't show up as a Deleted row in GetChanges; it also accepts every other
                    // pending addition or edit in the table.
                    m_tblParticipants.AcceptChanges();
                }
            }
            gridView1.EndSort(); gridView1.EndDataUpdate();
            // Stays disabled until the grid selection changes again.
            btRemove.Enabled = false;
            captionBar1.DisplayMessage.Update("'" + SelectedTemplateName + "' contains " + (gridView1.RowCount == 1 && SelectedPerIDs[0] == -1 ? 0 : gridView1.RowCount) + " People");
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            btRemove.Enabled = gridView1.SelectedRowsCount > 0;
        }

        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "PatIsYouth")
            {
                DataRow r = gridView1.GetDataRow(e.RowHandle);
                // Youth rows get light sky blue text; a null or false PatIsYouth keeps the normal
                // text color.
                e.Appearance.ForeColor = r != null && r.Field<bool?>("PatIsYouth") == true ? System.Drawing.Color.LightSkyBlue : System.Drawing.SystemColors.ControlText;
            }
        }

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
        /// Designer layout: Add and Remove share their handlers with the participant context menu,
        /// the template menu's New and Delete reuse the button handlers, and Close is the
        /// CancelButton, so Esc closes the form through FormClosing too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbxClassTemplates = new DevExpress.XtraEditors.ListBoxControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btNew = new DevExpress.XtraEditors.SimpleButton();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lbHeader2 = new DevExpress.XtraEditors.LabelControl();
            this.btRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btAdd = new DevExpress.XtraEditors.SimpleButton();
            this.cmsTemplates = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.cmsParticipants = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPerID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsPatient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverrideItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbxClassTemplates)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.cmsTemplates.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.cmsParticipants.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 478);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 40);
            this.panel1.TabIndex = 4;
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(697, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "Close";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lbxClassTemplates);
            this.panel2.Controls.Add(this.btNew);
            this.panel2.Controls.Add(this.btDelete);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 428);
            this.panel2.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Class Templates:";
            // 
            // lbxClassTemplates
            // 
            this.lbxClassTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxClassTemplates.ItemHeight = 20;
            this.lbxClassTemplates.Location = new System.Drawing.Point(8, 28);
            this.lbxClassTemplates.Name = "lbxClassTemplates";
            this.lbxClassTemplates.Size = new System.Drawing.Size(224, 356);
            this.lbxClassTemplates.TabIndex = 1;
            this.lbxClassTemplates.SelectedIndexChanged += new System.EventHandler(this.lbxClassTemplates_SelectedIndexChanged);
            this.lbxClassTemplates.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.lbxClassTemplates_DrawItem);
            this.lbxClassTemplates.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbxClassTemplates_MouseDown);
            // 
            // btNew
            // 
            this.btNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btNew.Location = new System.Drawing.Point(8, 394);
            this.btNew.Name = "btNew";
            this.btNew.Size = new System.Drawing.Size(75, 23);
            this.btNew.TabIndex = 2;
            this.btNew.Text = "New...";
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // btDelete
            // 
            this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDelete.Location = new System.Drawing.Point(89, 394);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(75, 23);
            this.btDelete.TabIndex = 3;
            this.btDelete.Text = "Delete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.lbHeader2);
            this.pnlInfo.Controls.Add(this.btAdd);
            this.pnlInfo.Controls.Add(this.btRemove);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(240, 50);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(544, 40);
            this.pnlInfo.TabIndex = 1;
            // 
            // lbHeader2
            // 
            this.lbHeader2.Location = new System.Drawing.Point(8, 13);
            this.lbHeader2.Name = "lbHeader2";
            this.lbHeader2.Size = new System.Drawing.Size(62, 13);
            this.lbHeader2.TabIndex = 0;
            this.lbHeader2.Text = "Membership:";
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAdd.Location = new System.Drawing.Point(380, 8);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(75, 23);
            this.btAdd.TabIndex = 1;
            this.btAdd.Text = "Add...";
            this.btAdd.Click += new System.EventHandler(this.btAddParticipant_Click);
            // 
            // btRemove
            // 
            this.btRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRemove.Location = new System.Drawing.Point(461, 8);
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new System.Drawing.Size(75, 23);
            this.btRemove.TabIndex = 2;
            this.btRemove.Text = "Remove";
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // cmsTemplates
            // 
            this.cmsTemplates.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNew,
            this.miDelete,
            this.toolStripMenuItem1,
            this.miRename,
            this.miCopy});
            this.cmsTemplates.Name = "cmsTemplates";
            this.cmsTemplates.Size = new System.Drawing.Size(156, 98);
            this.cmsTemplates.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTemplates_Opening);
            // 
            // miNew
            // 
            this.miNew.Name = "miNew";
            this.miNew.Size = new System.Drawing.Size(155, 22);
            this.miNew.Text = "New...";
            this.miNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            this.miDelete.Size = new System.Drawing.Size(155, 22);
            this.miDelete.Text = "Delete";
            this.miDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(152, 6);
            // 
            // miRename
            // 
            this.miRename.Name = "miRename";
            this.miRename.Size = new System.Drawing.Size(155, 22);
            this.miRename.Text = "Rename...";
            this.miRename.Click += new System.EventHandler(this.miRename_Click);
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            this.miCopy.Size = new System.Drawing.Size(155, 22);
            this.miCopy.Text = "Copy to New...";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 518);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 5;
            // 
            // lbStatus
            // 
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(784, 50);
            this.captionBar1.TabIndex = 3;
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.cmsParticipants;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(240, 90);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(544, 388);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // cmsParticipants
            // 
            this.cmsParticipants.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAdd,
            this.miRemove,
            this.toolStripSeparator1,
            this.miPrint});
            this.cmsParticipants.Name = "cmsParticipants";
            this.cmsParticipants.Size = new System.Drawing.Size(118, 76);
            // 
            // miAdd
            // 
            this.miAdd.Name = "miAdd";
            this.miAdd.Size = new System.Drawing.Size(117, 22);
            this.miAdd.Text = "Add...";
            this.miAdd.Click += new System.EventHandler(this.btAddParticipant_Click);
            // 
            // miRemove
            // 
            this.miRemove.Name = "miRemove";
            this.miRemove.Size = new System.Drawing.Size(117, 22);
            this.miRemove.Text = "Remove";
            this.miRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(114, 6);
            // 
            // miPrint
            // 
            this.miPrint.Name = "miPrint";
            this.miPrint.Size = new System.Drawing.Size(117, 22);
            this.miPrint.Text = "Print";
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPerID,
            this.colName,
            this.colIsPatient,
            this.colOverrideItem});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            // 
            // colPerID
            // 
            this.colPerID.Caption = "PerID";
            this.colPerID.FieldName = "PerID";
            this.colPerID.Name = "colPerID";
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // colIsPatient
            // 
            this.colIsPatient.Caption = "Youth";
            this.colIsPatient.FieldName = "PatIsYouth";
            this.colIsPatient.Name = "colIsPatient";
            this.colIsPatient.Visible = true;
            this.colIsPatient.VisibleIndex = 1;
            // 
            // colOverrideItem
            // 
            this.colOverrideItem.Caption = "Default Item";
            this.colOverrideItem.FieldName = "DefaultItemID";
            this.colOverrideItem.Name = "colOverrideItem";
            this.colOverrideItem.Visible = true;
            this.colOverrideItem.VisibleIndex = 2;
            // 
            // frmClassTemplateEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(784, 540);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "frmClassTemplateEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Class Templates";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmClassTemplateEditor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmClassTemplateEditor_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbxClassTemplates)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.cmsTemplates.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.cmsParticipants.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
