/*
 * Shows the email job outbox in a grid and lets the user retry, delete or reload jobs. RefreshData
 * loads the outbox table, binds it through the grid state helper and then recomputes button state.
 * Row actions read EmailJobID from the grid's display text rather than from the bound table. Retry
 * All resets the queue with a stored query, then sends everything from the outbox on a worker
 * thread before reloading. Rows belonging to this computer are styled by their Locked value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using ZenleVo;
using DraraTix;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using PSCommon;

namespace ClinicOffice
{
    public class frmEmailOutboxMonitor : DevExpress.XtraEditors.XtraForm
    {
        public frmEmailOutboxMonitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The bound outbox table; it stays null after a failed load, which empties the grid.
        /// </summary>
        DataTable m_tbl = null;
        /// <summary>
        /// Created in Load, so RefreshData and FormClosed rely on Load having run first.
        /// </summary>
        DraraTix.GridControlState m_gridHelper;

        /// <summary>
        /// Parses the lowercased display text of the EmailJobID cell, so the column's display
        /// format decides what gets parsed.
        /// </summary>
        public Int64 FocusedID
        {
            get { return gridView1.GetRowCellDisplayText(gridView1.FocusedRowHandle, DevHelper.GetGridViewColumn(gridView1, "EmailJobID")).ToASCIILower().TryToInt64(); }
        }
        /// <summary>
        /// Applies the same display-text parsing to every selected row handle.
        /// </summary>
        public List<Int64> SelectedIDs
        {
            get
            {
                return gridView1.GetSelectedRows().
                                 Select(RowHandle => gridView1.GetRowCellDisplayText(RowHandle, DevHelper.GetGridViewColumn(gridView1, "EmailJobID")).ToASCIILower().TryToInt64()).
                                 ToList();
            }
        }

        /// <summary>
        /// The finally block binds whatever m_tbl holds. After an error the grid is therefore
        /// cleared rather than left showing stale rows. Buttons are updated afterwards.
        /// </summary>
        private void RefreshData()
        {
            m_tbl = null;
            try
            {
                m_tbl = ClinicOffice.EDS.GetEmailJobOutbox();
            }
            catch(Exception ex)
            {
                MessageBoxExX.ShowError("Cannot refresh data due to the following error: " + ex.Message);
            }
            finally
            {
                m_gridHelper.SetLocalDataSource(m_tbl);
                gridControl1.DataSource = m_tbl?.DefaultView;
                m_gridHelper.Fixup();
            }
            UpdateButtons();
        }

        private void frmEmailOutboxMonitor_Load(object sender, EventArgs e)
        {
            // The helper must exist before the first RefreshData, which hands it the table.
            m_gridHelper = new DraraTix.GridControlState(gridView1);
            RefreshData();
        }

        private void frmEmailOutboxMonitor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Grid state is stored under the form name plus \grd.
            m_gridHelper.SaveStateToRegistry(Name + "\\grd");
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Deletes the selected jobs one at a time. The first failure shows its error and stops,
        /// leaving earlier deletions done and the grid not reloaded. Example: with three rows
        /// selected and the second failing, only the first is deleted.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
            foreach (int RowHandle in gridView1.GetSelectedRows())
            {
                Int64 EmailJobID = gridView1.GetRowCellDisplayText(RowHandle, DevHelper.GetGridViewColumn(gridView1, "EmailJobID")).ToASCIILower().TryToInt64();
                string ErrorMsg;
                if (!ClinicOffice.EDS.DeleteEmailJob(EmailJobID, out ErrorMsg))
                {
                    MessageBoxExX.ShowError("Error deleting email job(s): " + ErrorMsg);
                    return;
                }
            }
            RefreshData();
        }

        /// <summary>
        /// Double-clicking a data row retries its job; clicks elsewhere in the grid do nothing.
        /// </summary>
        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            Point pt = gridControl1.PointToClient(Control.MousePosition);
            GridHitInfo hitInfo = gridView1.CalcHitInfo(pt);
            if (hitInfo.InRow)
            {
                ClinicOffice.EDS.RetryEmailJob(FocusedID);
            }
        }

        /// <summary>
        /// Retries the focused job, the same action as double-click and Ctrl+E.
        /// </summary>
        private void btEdit_Click(object sender, EventArgs e)
        {
            ClinicOffice.EDS.RetryEmailJob(FocusedID);
        }

        /// <summary>
        /// Runs EDS_EmailJobOutbox_RetryAll into a throwaway DataSet, then sends everything from
        /// the outbox on a worker thread. The wait cursor stays until sending ends, and the grid
        /// reloads afterwards. The handler is async void, so keyboard callers do not wait for it.
        /// </summary>
        async private void btRetryAll_Click(object sender, EventArgs e)
        {
            using (new CursorOverride(Cursors.WaitCursor))
            {
                using (DataSet ds = new DataSet())
                {
                    QueryHelper.ResultsOptions x = new QueryHelper.ResultsOptions();
                    x.ResultsToDataSetInfo.ResultsDataSet = ds;
                    x.ResultsToDataSetInfo.ResultsTableName = "tbl";
                    QueryHelper.Query(this, "EDS_EmailJobOutbox_RetryAll", x);
                }
                await Task.Run(() => ClinicOffice.EDS.STATIC_SendAllFromOutbox());
            }
            RefreshData();
        }

        /// <summary>
        /// Only rows whose AuHostName matches this computer's name are restyled by Locked: 0 or 3
        /// bold, 1 or 4 italic red, anything else strikeout red. The as Int64? cast yields null for
        /// a missing or non-Int64 value, which falls to the strikeout case. The focused row is
        /// always highlighted, whether or not the grid has focus.
        /// </summary>
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            string AuHostName = gridView1.GetRowCellValue(e.RowHandle, DevHelper.GetGridViewColumn(gridView1, "AuHostName"))?.ToString();
            if (AuHostName != null && AuHostName.ASCIIEquals(System.Windows.Forms.SystemInformation.ComputerName))
            {
                e.Appearance.Options.UseFont = true;
                switch (gridView1.GetRowCellValue(e.RowHandle, DevHelper.GetGridViewColumn(gridView1, "Locked")) as Int64?)
                {
                    case 0:
                    case 3:
                        e.Appearance.Font = DevHelper.AdjustFontStyle(e.Appearance.Font, FontStyle.Bold);
                        break;
                    case 1:
                    case 4:
                        e.Appearance.Font = DevHelper.AdjustFontStyle(e.Appearance.Font, FontStyle.Italic);
                        e.Appearance.ForeColor = Color.Red;
                        break;
                    default:
                        e.Appearance.Font = DevHelper.AdjustFontStyle(e.Appearance.Font, FontStyle.Strikeout);
                        e.Appearance.ForeColor = Color.Red;
                        break;
                }
            }

            if (e.RowHandle == gridView1.FocusedRowHandle)
            {
                e.HighPriority = true;
                e.Appearance.BackColor = SystemColors.Highlight;
                e.Appearance.ForeColor = SystemColors.HighlightText;
            }
        }

        /// <summary>
        /// Ctrl+E edits, Ctrl+D deletes, Ctrl+A retries all and Ctrl+R refreshes. Each marks the
        /// key handled before acting and then stops.
        /// </summary>
        private void gridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.E)
            {
                e.Handled = true;
                btEdit_Click(null, null);
                return;
            }

            if (e.Control && e.KeyCode == Keys.D)
            {
                e.Handled = true;
                btDelete_Click(null, null);
                return;
            }

            if (e.Control && e.KeyCode == Keys.A)
            {
                e.Handled = true;
                btRetryAll_Click(null, null);
                return;
            }

            if (e.Control && e.KeyCode == Keys.R)
            {
                e.Handled = true;
                btRefresh_Click(null, null);
                return;
            }
        }

        /// <summary>
        /// Retry All and Delete need any selection, and Edit needs exactly one; with nothing
        /// selected all three are disabled. Refresh is never changed here.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (gridView1.GetSelectedRows().Length > 0)
            {
                miRetryAll.Enabled = true;
                miEdit.Enabled = gridView1.GetSelectedRows().Length == 1;
                miDelete.Enabled = true;
                return;
            }

            miRetryAll.Enabled = false;
            miEdit.Enabled = false;
            miDelete.Enabled = false;
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateButtons();
        }

        private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Delete needs a selection, Edit a focused data row (handle 0 or above), and Retry All at
        /// least one data row. The context menu applies its own selection-based rules instead.
        /// </summary>
        private void UpdateButtons()
        {
            btDelete.Enabled = gridView1.GetSelectedRows().Length > 0;
            btEdit.Enabled = gridView1.FocusedRowHandle >= 0;
            btRetryAll.Enabled = gridView1.DataRowCount > 0;
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btRefresh;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton btEdit;
        private DevExpress.XtraEditors.SimpleButton btRetryAll;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miRefresh;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.HelpPanel HelpPanel1;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miRetryAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;

        /// <summary>
        /// Disposes the context menu through the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btClose has no Click handler. Its Cancel DialogResult and its CancelButton role close
        /// the form when it is shown as a dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.btEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btRetryAll = new DevExpress.XtraEditors.SimpleButton();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miRetryAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.HelpPanel1 = new DraraTix.HelpPanel();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btDelete);
            this.pnlBottom.Controls.Add(this.btRetryAll);
            this.pnlBottom.Controls.Add(this.btEdit);
            this.pnlBottom.Controls.Add(this.btRefresh);
            this.pnlBottom.Controls.Add(this.btClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(6);
            this.pnlBottom.Size = new System.Drawing.Size(784, 40);
            this.pnlBottom.TabIndex = 3;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(90, 28);
            this.btClose.TabIndex = 4;
            this.btClose.Text = "&Close";
            // 
            // btRefresh
            // 
            this.btRefresh.Dock = System.Windows.Forms.DockStyle.Left;
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(90, 28);
            this.btRefresh.TabIndex = 0;
            this.btRefresh.Text = "&Refresh";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // btEdit
            // 
            this.btEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(90, 28);
            this.btEdit.TabIndex = 1;
            this.btEdit.Text = "&Edit";
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btRetryAll
            // 
            this.btRetryAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.btRetryAll.Name = "btRetryAll";
            this.btRetryAll.Size = new System.Drawing.Size(90, 28);
            this.btRetryAll.TabIndex = 2;
            this.btRetryAll.Text = "Retry &All";
            this.btRetryAll.Click += new System.EventHandler(this.btRetryAll_Click);
            // 
            // btDelete
            // 
            this.btDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(90, 28);
            this.btDelete.TabIndex = 3;
            this.btDelete.Text = "&Delete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEdit,
            this.miRetryAll,
            this.toolStripMenuItem1,
            this.miDelete,
            this.toolStripMenuItem2,
            this.miRefresh});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miEdit
            // 
            this.miEdit.Name = "miEdit";
            this.miEdit.ShortcutKeyDisplayString = "Ctrl+E";
            this.miEdit.Text = "Edit";
            this.miEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // miRetryAll
            // 
            this.miRetryAll.Name = "miRetryAll";
            this.miRetryAll.ShortcutKeyDisplayString = "Ctrl+A";
            this.miRetryAll.Text = "Retry All";
            this.miRetryAll.Click += new System.EventHandler(this.btRetryAll_Click);
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            this.miDelete.ShortcutKeyDisplayString = "Ctrl+D";
            this.miDelete.Text = "Delete";
            this.miDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // miRefresh
            // 
            this.miRefresh.Name = "miRefresh";
            this.miRefresh.ShortcutKeyDisplayString = "Ctrl+R";
            this.miRefresh.Text = "Refresh";
            this.miRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.TabIndex = 0;
            // 
            // HelpPanel1
            // 
            this.HelpPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.HelpPanel1.Name = "HelpPanel1";
            this.HelpPanel1.TabIndex = 1;
            // 
            // frmEmailOutboxMonitor
            // 
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.HelpPanel1);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmEmailOutboxMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Outbox";
            this.Load += new System.EventHandler(this.frmEmailOutboxMonitor_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEmailOutboxMonitor_FormClosed);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
