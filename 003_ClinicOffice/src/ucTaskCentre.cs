/*
 * Lists task reminders, plus email and ticket rows, in a DevExpress grid with an options panel, a
 * context menu and toolbar images. RefreshData loads every row from cTasks.GetAllTasks into
 * m_tblAllData, keeps those with no reminder or one due by now (all rows when Show Future is
 * checked), and binds that copy, m_tblTasks, to the grid; most commands and option changes end by
 * calling it. The focused row's id decides its kind: ids below 100000000000000 are tasks, and the
 * mock email and ticket ids mark the other rows. These checks gate the keyboard, double-click and
 * menu actions. A DataRestored change notification also reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views;
using System.Data.Common;
using CO_DB;
using DevExpress.XtraGrid.Views.Base;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using dbConnInterface;
using DevExpress.XtraPrinting;
using DraraTix;
using DevExpress.XtraGrid.Views.Grid;
using System.Runtime.CompilerServices;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Drawing;
using DevExpress.LookAndFeel;
using ZenleVo;
using ucHome = ClinicOffice.frmMain;

namespace ClinicOffice
{
    public class ucTaskCentre : XtraUserControl, IChangeObserver
    {
        /// <summary>
        /// m_tblAllData holds the last unfiltered fetch; m_tblTasks is the filtered copy bound to
        /// the grid, and the bulk snooze and complete actions walk it, so they see only rows
        /// currently listed.
        /// </summary>
        private DataTable m_tblTasks, m_tblAllData;
        bool m_initialized;

        RepositoryItemCheckEdit ri_checkEdit;
        RepositoryItemDateEdit ri_dateTimeEdit;

        GridControlState m_gridHelper;

        Font m_fontStrikeout, m_boldFont;

        /// <summary>
        /// Returns the current table object itself; RefreshData replaces it with a new one, so a
        /// reference kept by a caller stops tracking the grid.
        /// </summary>
        public DataTable tblTasks { get { return m_tblTasks; } }

        public ucTaskCentre()
        {
            InitializeComponent();

            this.AccessibleDescription = "TaskCentre_Control";
        }

        public bool IsShowingTickets 
        {
            get { return (cbShowTickets.Checked); }
        }

        /// <summary>
        /// Null when no valid row is focused, such as on an empty grid or after Flash sets the
        /// handle to -1. The id cell is unboxed to long, so it must hold an Int64, not DBNull.
        /// </summary>
        private long? FocusedID
        {
            get
            {
                if (gridView1.IsValidRowHandle(gridView1.FocusedRowHandle))
                    return (long)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "id");
                else
                    return null;
            }
        }

        /// <summary>
        /// Tasks are told apart from email and ticket rows only by id: any id under 100000000000000
        /// counts as a task. Like the two checks below, it reads the focused row, not a passed id.
        /// </summary>
        private bool IsTaskSelected
        {
            get
            {
                if (gridView1.IsValidRowHandle(gridView1.FocusedRowHandle))
                {
                    long id = (long)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["id"]);
                    return (id < 100000000000000);
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Matches only the single MockEmailID value, so the row does not name a particular email;
        /// the menu actions use cEmails.SelectedEmail instead.
        /// </summary>
        private bool IsEmailSelected
        {
            get
            {
                if (gridView1.IsValidRowHandle(gridView1.FocusedRowHandle))
                {
                    long id = (long)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["id"]);
                    return id == cEmails.MockEmailID;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Same pattern for tickets: the row matches cHelpDeskTickets.MockTicketID and actions use
        /// SelectedTicket.
        /// </summary>
        private bool IsTicketSelected
        {
            get
            {
                if (gridView1.IsValidRowHandle(gridView1.FocusedRowHandle))
                {
                    long id = (long)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["id"]);
                    return id == cHelpDeskTickets.MockTicketID;
                }
                else
                    return false;
            }
        }
        

        /// <summary>
        /// Only DataRestored reloads; Update, Create and Delete are ignored. Each DataRestored
        /// entry triggers its own RefreshData, so a batch with two reloads twice.
        /// </summary>
        public void OnChangeNotification(cChangeInfo[] Infos)
        {
            foreach (cChangeInfo Info in Infos)
            {
                switch (Info.Type)
                {
                    case eChangeType.Update:
                        break;
                    case eChangeType.Create:
                        break;
                    case eChangeType.Delete:
                        break;
                    case eChangeType.DataRestored:
                        this.RefreshData();
                        break;
                    default:
                        //not supported
                        break;
                }
            }
        }

        public void OnLogOn()
        {
        }

        public void OnLogOff()
        {
        }

        /// <summary>
        /// Snoozes each uncompleted row whose reminder is at or before the moment of the call,
        /// moving it to now plus Minutes: at 10:00 with 15, a 09:50 reminder moves to 10:15.
        /// 'completed' must be a non-null bool. The grid is not reloaded, and the result is true on
        /// both paths.
        /// </summary>
        public bool SnoozeAllDueReminders(int Minutes)
        {
            DateTime Now = DateTime.Now;
            if ((m_tblTasks==null) || (m_tblTasks.Rows.Count == 0))
            {
                System.Windows.Forms.MessageBox.Show("No tasks to snooze");
            } else
            {
                this.Cursor = Cursors.WaitCursor;
                foreach (DataRow Row in m_tblTasks.Rows)
                {
                    if (!((bool)Row["completed"]))
                    {
                        cTask Task = cTasks.CreateTask(Row);
                        if ((Task.Reminder_Time != null) && (Task.Reminder_Time<=Now))
                        {
                            Task.Snooze(Now.AddMinutes(Minutes));
                        }
                    }
                }
                this.Cursor = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// After a Yes answer, uses the same selection as SnoozeAllDueReminders: only uncompleted
        /// rows with a reminder at or before now are marked complete, and the grid is not reloaded.
        /// Returns true whether or not anything was done.
        /// </summary>
        public bool MarkAllDueAsComplete()
        {
            DateTime Now = DateTime.Now;
            if ((m_tblTasks == null) || (m_tblTasks.Rows.Count == 0))
            {
                System.Windows.Forms.MessageBox.Show("No tasks to mark as complete");
            }
            else
            {
                if (System.Windows.Forms.MessageBox.Show("Are you sure you want to mark all tasks as complete?", "Are you sure?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    foreach (DataRow Row in m_tblTasks.Rows)
                    {
                        if (!((bool)Row["completed"]))
                        {
                            cTask Task = cTasks.CreateTask(Row);
                            if ((Task.Reminder_Time != null) && (Task.Reminder_Time <= Now))
                            {
                                Task.MarkAsCompleted();
                            }
                        }
                    }
                    this.Cursor = Cursors.Default;
                }
            }
            return true;
        }


        /// <summary>
        /// With Show Future checked, the filter 'reminder_time is null or reminder_time is not
        /// null' keeps every row; otherwise it keeps rows with no reminder or one at or before now,
        /// formatted with MiscFunc.SQLDateFormat. At 10:00 a 09:30 reminder stays and an 11:00 one
        /// is hidden.
        /// </summary>
        public void RefreshData()
        {
            DateTime? filterDate = this.cbShowFuture.Checked ? (DateTime?)null : DateTime.Now;
            m_tblAllData = cTasks.GetAllTasks(this.cbShowGlobal.Checked, this.cbShowCompleted.Checked, this.cbShowGlobal.Checked);
            
            DataRow[] 
            matches = m_tblAllData.Select("reminder_time is null" + (filterDate==null ? " or reminder_time is not null" : " or reminder_time<='" + filterDate.Value.ToString(MiscFunc.SQLDateFormat(true)) + "'"));
            // Clone copies only the schema; matching rows are imported into it and a new table is
            // bound, leaving m_tblAllData untouched.
            m_tblTasks = m_tblAllData.Clone();
            foreach (DataRow match in matches)
                m_tblTasks.ImportRow(match);
            gridControl1.DataSource = m_tblTasks;
        }

        /// <summary>
        /// Reloads only when the editor returns OK; cancelling leaves the grid as it is. The Show
        /// Global state is passed to cTasks.NewTask.
        /// </summary>
        public void NewTask()
        {
            Cursor = Cursors.WaitCursor;

            cTask Task = cTasks.NewTask(this.cbShowGlobal.Checked);
            if (Task.Edit() == DialogResult.OK)
            {
                this.RefreshData();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Like NewTask() but opens the task through Show with a link, reloading only on OK.
        /// </summary>
        public void NewTask(cLink Link)
        {
            Cursor = Cursors.WaitCursor;

            cTask Task = cTasks.NewTask(this.cbShowGlobal.Checked);

            if (Task.Show(Link) == DialogResult.OK)
            {
                this.RefreshData();
            }

            Cursor = Cursors.Default;
        }

        public void NewTaskFromMsg(cMsg Msg)
        {
            Cursor = Cursors.WaitCursor;

            cTask Task = cTasks.NewTask(this.cbShowGlobal.Checked);
            
            if (Task.Show(Msg) == DialogResult.OK)
            {
                this.RefreshData();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads the task by id and reloads only when the edit returns OK.
        /// </summary>
        public void OpenTask(long id)
        {
            Cursor = Cursors.WaitCursor;

            cTask Task = cTasks.GetByID(id);                                
            if (Task.Edit() == DialogResult.OK)
            {
                this.RefreshData();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns true only when the user answers Yes and the delete has run; the wait cursor is
        /// already set while the question is shown.
        /// </summary>
        public bool DeleteTask(cTask task)
        {
            Cursor = Cursors.WaitCursor;

            bool result = false;
            if (MiscFunc.AskQuestion("Are you sure you want to delete this task?") == DialogResult.Yes)
            {
                task.Delete();
                this.RefreshData();
                result = true;
            }

            Cursor = Cursors.Default;

            return result;
        }

        /// <summary>
        /// Returns false without asking when the focused row is not a task; the guard checks focus,
        /// while the task deleted is the one task_id names.
        /// </summary>
        public bool DeleteTask(long task_id)
        {
            if (IsTaskSelected == false)
                return false;

            cTask task = cTasks.GetByID(task_id);
            return DeleteTask(task);
        }

        /// <summary>
        /// Completes without confirmation and reloads at once.
        /// </summary>
        public void MarkTaskAsCompleted(cTask task)
        {
            Cursor = Cursors.WaitCursor;

                task.MarkAsCompleted();
                this.RefreshData();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Does nothing unless the focused row is a task.
        /// </summary>
        public void MarkTaskAsCompleted(long task_id)
        {
            if (IsTaskSelected == false)
                return;
            MarkTaskAsCompleted(cTasks.GetByID(task_id));
        }

        public void MarkTaskAsNotCompleted(cTask task)
        {
            Cursor = Cursors.WaitCursor;

                task.MarkAsNotCompleted();
                this.RefreshData();

            Cursor = Cursors.Default;
        }

        public void MarkTaskAsNotCompleted(long task_id)
        {
            if (IsTaskSelected == false)
                return;
            MarkTaskAsNotCompleted(cTasks.GetByID(task_id));
        }

        /// <summary>
        /// Sets the reminder to now plus Minutes without reloading the grid.
        /// </summary>
        public void SnoozeTask(cTask Task, int Minutes)
        {
            Task.Snooze(DateTime.Now.AddMinutes(Minutes));
        }

        /// <summary>
        /// BeginInvoke queues the work on the grid's UI thread and returns at once, so this may be
        /// called from another thread, but the grid's handle must already exist. Focus is cleared
        /// to handle -1 before the whole view flashes yellow.
        /// </summary>
        public void Flash()
        {
            gridControl1.BeginInvoke(new MethodInvoker(delegate
                {
                    gridView1.FocusedRowHandle = -1;
                    ZenleVo.UI.Flash.Them(gridView1, Color.Yellow);                    
                }));
        }

        #region INITIALISE

       /// <summary>
       /// Only CRLF pairs become spaces, so notes 'a\r\nb' preview on one line as 'Notes: a b'; a
       /// lone newline is kept.
       /// </summary>
       private void gridView1_CalcPreviewText(object sender, CalcPreviewTextEventArgs e)
        {
            e.PreviewText = "Notes: " + Convert.ToString(gridView1.GetRowCellDisplayText(e.RowHandle, gridView1.Columns["notes"]));
            e.PreviewText = e.PreviewText.Replace("\r\n"," ");
        }

        /// <summary>
        /// Matches on the combo's text, so it must equal the item exactly. Grouping uses the
        /// 'condition' column, which must exist, with a count summary such as '3 Tasks'; clearing
        /// GroupSummary first keeps repeated picks from adding duplicate summaries. Any other text,
        /// including 'None' or empty, removes grouping.
        /// </summary>
        private void ApplyGroupingOption()
        {
            switch (cbGrouping.Text)
            {
                case "Grouped by Importance":                   
                    {
                        gridView1.GroupSummary.Clear();
                        gridView1.GroupRowHeight = 20;

                            
                        gridView1.Columns["condition"].GroupIndex = 0;
                        gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "condition", null, "{0} Tasks")});

                        gridView1.ExpandAllGroups();
                        gridView1.OptionsView.AllowCellMerge = true;
                    }
                    break;                
                default:
                    gridView1.ClearGrouping();
                    gridView1.GroupSummary.Clear();
                    gridView1.OptionsView.AllowCellMerge = false;
                    break;
            }
        }

        /// <summary>
        /// Acts only on a focused task row: Enter opens it, Delete asks to delete it. e.Handled is
        /// set only when the action happened, so other keys and a declined delete reach the grid's
        /// default handling.
        /// </summary>
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            bool notHandled = IsTaskSelected == false;
            if (notHandled) 
                return;

            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        long task_id = (long)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["id"]);
                        OpenTask(task_id);
                    }
                    break;
                case Keys.Delete:
                    {
                        long task_id = (long)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["id"]);
                        if (DeleteTask(task_id) == false)
                            return;
                    }
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Rows without a DataRow keep default styling. Completed rows turn dark grey, one size
        /// smaller, with m_fontStrikeout; every data row gets ellipsis trimming and near, centred
        /// alignment.
        /// </summary>
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {            
            DataRow row = this.gridView1.GetDataRow(e.RowHandle);

            if (row == null)
              return;
            if (((bool)row["completed"]) == true)
            {
                e.Appearance.ForeColor = Color.DarkGray;
                e.Appearance.FontSizeDelta = -1;
                e.Appearance.Font = m_fontStrikeout;
            }
            e.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            e.Appearance.TextOptions.VAlignment = VertAlignment.Center;
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            long? Id = this.FocusedID;

            if (Id != null && IsTaskSelected)
            {
                this.OpenTask((long)Id);
            }
        }

        /// <summary>
        /// Paints the preview text with the row appearance and sets Handled to stop the grid's own
        /// preview painting; rows without a DataRow keep the default.
        /// </summary>
        private void gridView1_CustomDrawRowPreview(object sender, RowObjectCustomDrawEventArgs e)
        {
            DataRow row = this.gridView1.GetDataRow(e.RowHandle);

            if (row == null)
                return;
            
            e.Appearance.DrawString(e.Cache, gridView1.GetRowPreviewDisplayText(e.RowHandle), e.Bounds);
            
            e.Handled = true;
        }

        /// <summary>
        /// Fills a selected cell with its appearance background; Handled stays false, so the grid
        /// still draws the cell content over it.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {                      
            DataRow row = this.gridView1.GetDataRow(e.RowHandle);

            if (row == null)
                return;

            // force highlight colour
            if (gridView1.IsRowSelected(e.RowHandle))
                e.Appearance.FillRectangle(e.Cache, e.Bounds);            
        }
        
        private void ri_dateTimeEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
        }

        private void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            DataRow row = this.gridView1.GetDataRow(e.RowHandle);

            if (row == null)
                return;

            e.Handled = true;
        }
        #endregion

        #region OPTIONS

        /// <summary>
        /// Sets the box to the opposite of the current preview state, then copies it into
        /// ShowPreview. Checking the box with preview off gives Checked true and preview on;
        /// unchecking gives false and off, so box and preview stay in step as long as they start in
        /// step.
        /// </summary>
        private void cbShowNotes_CheckedChanged(object sender, EventArgs e)
        {
            cbDisplayNotes.Checked = (gridView1.OptionsView.ShowPreview == false);
            gridView1.OptionsView.ShowPreview = cbDisplayNotes.Checked;
        }

        #endregion
        #region COMMANDS


        private void miEditTask_Click(object sender, EventArgs e)
        {
            long? Id = this.FocusedID;

            if (Id != null && IsTaskSelected)
            {
                this.OpenTask((long)Id);
            }
        }

        /// <summary>
        /// Toggles a task between completed and not; for an email or ticket it clears the flag to
        /// eImportance.None on the currently selected item and reloads.
        /// </summary>
        private void miMarkTaskCompleted_Click(object sender, EventArgs e)
        {
            if (IsTaskSelected)
            {
                long task_id = (long)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["id"]);
                bool completed = (bool)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["completed"]);
                if (completed==false)
                    MarkTaskAsCompleted(task_id);
                else
                    MarkTaskAsNotCompleted(task_id);
            }
            else if (IsEmailSelected)
            {
                cEmails.SetFlagForEmail(cEmails.SelectedEmail, eImportance.None, true);
                RefreshData();
            }
            else if (IsTicketSelected)
            {
                cHelpDeskTickets.SetFlagForTicket(cHelpDeskTickets.SelectedTicket, eImportance.None);                 
                RefreshData();                
            }
        }

        /// <summary>
        /// A task goes through DeleteTask's own confirmation. An email asks first, naming its
        /// importance from the EnumDescriptionAttribute on the row's eImportance value, then clears
        /// the flag on cEmails.SelectedEmail.
        /// </summary>
        private void miDeleteTask_Click(object sender, EventArgs e)
        {
            if (IsTaskSelected)
            {
                long task_id = (long)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["id"]);

                this.DeleteTask(task_id);
            }
            else
            if (IsEmailSelected)
            {
                string importance = ((eImportance)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns["importance"])).GetAttribute<EnumDescriptionAttribute>().Description;

                if (MiscFunc.AskQuestion("Are you sure you want to delete flag for this " + importance + " email?") == DialogResult.Yes)
                {
                    cEmails.SetFlagForEmail(cEmails.SelectedEmail, eImportance.None);

                    // refresh view
                    RefreshData();
                }
            }
        }

        private void miOpenEmail_Click(object sender, EventArgs e)
        {
        }
        
        private void miOpenTicket_Click(object sender, EventArgs e)
        {
        }
        
        private void miFlagEmailCompleted_Click(object sender, EventArgs e)
        {
        }

        private void miClearEmailFlag_Click(object sender, EventArgs e)
        {
        }
        

        /// <summary>
        /// Cancels the menu unless the focused row is a task, email or ticket, so on an empty grid
        /// New Task, Refresh and Print cannot be reached here; the toolbar images still offer new
        /// and refresh.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsTaskSelected == false && IsEmailSelected == false && IsTicketSelected == false)
                e.Cancel = true;
        }

        /// <summary>
        /// Runs after Opening has let the menu show, so one kind is selected and Mark as Completed
        /// and Delete are always made visible; Clear Email Flag shows only for emails.
        /// </summary>
        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {

            bool notHandled = IsTaskSelected == false && IsEmailSelected == false && IsTicketSelected == false;
            if (notHandled)
                return;

            bool enabled = IsTaskSelected || IsEmailSelected || IsTicketSelected;
            miMarkTaskCompleted.Visible = enabled;

            miDeleteTask.Visible = IsTaskSelected || IsEmailSelected || IsTicketSelected;

            miClearEmailFlag.Visible = IsEmailSelected;

            if (IsTaskSelected)
            {
               miOpenTicket.Visible = IsTicketSelected;
            }
        }
        
        private void miPrint_Click(object sender, EventArgs e)
        {
            gridControl1.ShowRibbonPrintPreview();
        }

        private void miNewTask_Click(object sender, EventArgs e)
        {
            this.NewTask();
        }

        private void miRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        /// <summary>
        /// Releases mouse capture and toggles the panel. When shown, the panel sits just under the
        /// image at its left edge: the image at (300, 2) sized 20 puts it at left 300, top 22.
        /// </summary>
        private void imgOptions_Click(object sender, EventArgs e)
        {
            imgOptions.Capture = false;
            pnlOptions.Visible = !pnlOptions.Visible;
            if (pnlOptions.Visible == true)
            {
                this.pnlOptions.Left = this.imgOptions.Left;
                this.pnlOptions.Top = this.imgOptions.Bottom;
            }
        }

        /// <summary>
        /// The host form is cast to frmMain (alias ucHome); a different host form throws
        /// InvalidCastException, and no form at all gives a NullReferenceException.
        /// </summary>
        private void pbClose_Click(object sender, EventArgs e)
        {
            ((ucHome)this.FindForm()).NavigateToInbox();
        }

        private void cbGrouping_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyGroupingOption();
        }

        #endregion

        private void gridView1_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            //remove conditional sort glyphs because they obscure exclamation glyphs              
            RemoveSortGlyphIfNeccessary(e);
        }
       
       #region Remove sort glyph of a column if neccessary

       /// <summary>
       /// Hides only the sort glyph of the 'condition' column; other headers draw unchanged, and if
       /// no glyph element is found nothing changes.
       /// </summary>
       public static void RemoveSortGlyphIfNeccessary(ColumnHeaderCustomDrawEventArgs args)
       {
           var column = args.Column;
           if (column != null && column.FieldName == "condition")
           {
               DrawElementInfo sortGlyphElement = FindSortGlyphElement(args.Info);
               if (sortGlyphElement != null)
                   sortGlyphElement.Visible = false;
           }
       }

       /// <summary>
       /// Matches the painter by its runtime type name as a string and returns the first hit or
       /// null, so a painter under another type name is not recognised.
       /// </summary>
       private static DrawElementInfo FindSortGlyphElement(GridColumnInfoArgs info)
       {
           foreach (DrawElementInfo element in info.InnerElements)
               if (element.ElementPainter.GetType().Name == "GridColumnSortCellPainter")
                   return element;
           return null;
       }
       #endregion


        private void cbShowCompleted_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void cbShowEmails_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void cbShowTickets_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Show Future and Show Global have no CheckedChanged handler, so they take effect at the
        /// next RefreshData; Display Notes, Show Completed, Show Emails, Show Tickets and Grouping
        /// react at once. The grouping combo disables typing, so its Text is one of its two items
        /// or empty, and imgNew and imgRefresh share the menu's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNewTask = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditTask = new System.Windows.Forms.ToolStripMenuItem();
            this.miMarkTaskCompleted = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteTask = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miOpenEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.miFlagEmailCompleted = new System.Windows.Forms.ToolStripMenuItem();
            this.miClearEmailFlag = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenTicket = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlOptions = new DevExpress.XtraEditors.PanelControl();
            this.cbShowFuture = new DevExpress.XtraEditors.CheckEdit();
            this.cbDisplayNotes = new DevExpress.XtraEditors.CheckEdit();
            this.cbShowGlobal = new DevExpress.XtraEditors.CheckEdit();
            this.cbShowCompleted = new DevExpress.XtraEditors.CheckEdit();
            this.cbShowEmails = new DevExpress.XtraEditors.CheckEdit();
            this.cbShowTickets = new DevExpress.XtraEditors.CheckEdit();
            this.cbGrouping = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.captionBar1 = new DraraTix.CaptionBar();
            this.imgOptions = new ZenleVo.MyPictureBox();
            this.imgNew = new ZenleVo.MyPictureBox();
            this.imgRefresh = new ZenleVo.MyPictureBox();
            this.pbClose = new ZenleVo.MyPictureBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptions)).BeginInit();
            this.pnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowFuture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisplayNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowGlobal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowCompleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowEmails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowTickets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGrouping.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 24);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(400, 376);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CalcPreviewText += new DevExpress.XtraGrid.Views.Grid.CalcPreviewTextEventHandler(this.gridView1_CalcPreviewText);
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.gridView1.CustomDrawRowPreview += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridView1_CustomDrawRowPreview);
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridView1_CustomDrawGroupRow);
            this.gridView1.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridView1_CustomDrawColumnHeader);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewTask,
            this.miEditTask,
            this.miMarkTaskCompleted,
            this.miDeleteTask,
            this.toolStripMenuItem2,
            this.miOpenEmail,
            this.miFlagEmailCompleted,
            this.miClearEmailFlag,
            this.miOpenTicket,
            this.toolStripMenuItem3,
            this.miRefresh,
            this.miPrint});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
            // 
            // miNewTask
            // 
            this.miNewTask.Name = "miNewTask";
            this.miNewTask.Text = "New Task";
            this.miNewTask.Click += new System.EventHandler(this.miNewTask_Click);
            // 
            // miEditTask
            // 
            this.miEditTask.Name = "miEditTask";
            this.miEditTask.Text = "Edit Task";
            this.miEditTask.Click += new System.EventHandler(this.miEditTask_Click);
            // 
            // miMarkTaskCompleted
            // 
            this.miMarkTaskCompleted.Name = "miMarkTaskCompleted";
            this.miMarkTaskCompleted.Text = "Mark as Completed";
            this.miMarkTaskCompleted.Click += new System.EventHandler(this.miMarkTaskCompleted_Click);
            // 
            // miDeleteTask
            // 
            this.miDeleteTask.Name = "miDeleteTask";
            this.miDeleteTask.Text = "Delete";
            this.miDeleteTask.Click += new System.EventHandler(this.miDeleteTask_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // miOpenEmail
            // 
            this.miOpenEmail.Name = "miOpenEmail";
            this.miOpenEmail.Text = "Open Email";
            this.miOpenEmail.Click += new System.EventHandler(this.miOpenEmail_Click);
            // 
            // miFlagEmailCompleted
            // 
            this.miFlagEmailCompleted.Name = "miFlagEmailCompleted";
            this.miFlagEmailCompleted.Text = "Flag Email Completed";
            this.miFlagEmailCompleted.Click += new System.EventHandler(this.miFlagEmailCompleted_Click);
            // 
            // miClearEmailFlag
            // 
            this.miClearEmailFlag.Name = "miClearEmailFlag";
            this.miClearEmailFlag.Text = "Clear Email Flag";
            this.miClearEmailFlag.Click += new System.EventHandler(this.miClearEmailFlag_Click);
            // 
            // miOpenTicket
            // 
            this.miOpenTicket.Name = "miOpenTicket";
            this.miOpenTicket.Text = "Open Ticket";
            this.miOpenTicket.Click += new System.EventHandler(this.miOpenTicket_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // miRefresh
            // 
            this.miRefresh.Name = "miRefresh";
            this.miRefresh.Text = "Refresh";
            this.miRefresh.Click += new System.EventHandler(this.miRefresh_Click);
            // 
            // miPrint
            // 
            this.miPrint.Name = "miPrint";
            this.miPrint.Text = "Print";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.label1);
            this.pnlOptions.Controls.Add(this.cbGrouping);
            this.pnlOptions.Controls.Add(this.cbShowTickets);
            this.pnlOptions.Controls.Add(this.cbShowEmails);
            this.pnlOptions.Controls.Add(this.cbShowCompleted);
            this.pnlOptions.Controls.Add(this.cbShowGlobal);
            this.pnlOptions.Controls.Add(this.cbDisplayNotes);
            this.pnlOptions.Controls.Add(this.cbShowFuture);
            this.pnlOptions.Location = new System.Drawing.Point(0, 24);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(200, 190);
            this.pnlOptions.TabIndex = 1;
            this.pnlOptions.Visible = false;
            // 
            // cbShowFuture
            // 
            this.cbShowFuture.Location = new System.Drawing.Point(5, 5);
            this.cbShowFuture.Name = "cbShowFuture";
            this.cbShowFuture.Properties.Caption = "Show Future";
            this.cbShowFuture.Size = new System.Drawing.Size(190, 19);
            this.cbShowFuture.TabIndex = 0;
            // 
            // cbDisplayNotes
            // 
            this.cbDisplayNotes.Location = new System.Drawing.Point(5, 28);
            this.cbDisplayNotes.Name = "cbDisplayNotes";
            this.cbDisplayNotes.Properties.Caption = "Display Notes";
            this.cbDisplayNotes.Size = new System.Drawing.Size(190, 19);
            this.cbDisplayNotes.TabIndex = 1;
            this.cbDisplayNotes.CheckedChanged += new System.EventHandler(this.cbShowNotes_CheckedChanged);
            // 
            // cbShowGlobal
            // 
            this.cbShowGlobal.Location = new System.Drawing.Point(5, 51);
            this.cbShowGlobal.Name = "cbShowGlobal";
            this.cbShowGlobal.Properties.Caption = "Show Global";
            this.cbShowGlobal.Size = new System.Drawing.Size(190, 19);
            this.cbShowGlobal.TabIndex = 2;
            // 
            // cbShowCompleted
            // 
            this.cbShowCompleted.Location = new System.Drawing.Point(5, 74);
            this.cbShowCompleted.Name = "cbShowCompleted";
            this.cbShowCompleted.Properties.Caption = "Show Completed";
            this.cbShowCompleted.Size = new System.Drawing.Size(190, 19);
            this.cbShowCompleted.TabIndex = 3;
            this.cbShowCompleted.CheckedChanged += new System.EventHandler(this.cbShowCompleted_CheckedChanged);
            // 
            // cbShowEmails
            // 
            this.cbShowEmails.Location = new System.Drawing.Point(5, 97);
            this.cbShowEmails.Name = "cbShowEmails";
            this.cbShowEmails.Properties.Caption = "Show Emails";
            this.cbShowEmails.Size = new System.Drawing.Size(190, 19);
            this.cbShowEmails.TabIndex = 4;
            this.cbShowEmails.CheckedChanged += new System.EventHandler(this.cbShowEmails_CheckedChanged);
            // 
            // cbShowTickets
            // 
            this.cbShowTickets.Location = new System.Drawing.Point(5, 120);
            this.cbShowTickets.Name = "cbShowTickets";
            this.cbShowTickets.Properties.Caption = "Show Tickets";
            this.cbShowTickets.Size = new System.Drawing.Size(190, 19);
            this.cbShowTickets.TabIndex = 5;
            this.cbShowTickets.CheckedChanged += new System.EventHandler(this.cbShowTickets_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 148);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Grouping:";
            // 
            // cbGrouping
            // 
            this.cbGrouping.Location = new System.Drawing.Point(60, 145);
            this.cbGrouping.Name = "cbGrouping";
            this.cbGrouping.Properties.Items.AddRange(new object[] {
            "None",
            "Grouped by Importance"});
            this.cbGrouping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbGrouping.Size = new System.Drawing.Size(135, 20);
            this.cbGrouping.TabIndex = 7;
            this.cbGrouping.SelectedIndexChanged += new System.EventHandler(this.cbGrouping_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList3
            // 
            this.imageList3.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList3.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // captionBar1
            // 
            this.captionBar1.Name = "captionBar1";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(4, 5);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(28, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Tasks";
            // 
            // imgOptions
            // 
            this.imgOptions.Location = new System.Drawing.Point(300, 2);
            this.imgOptions.Name = "imgOptions";
            this.imgOptions.Size = new System.Drawing.Size(20, 20);
            this.imgOptions.TabIndex = 3;
            this.imgOptions.Click += new System.EventHandler(this.imgOptions_Click);
            // 
            // imgNew
            // 
            this.imgNew.Location = new System.Drawing.Point(324, 2);
            this.imgNew.Name = "imgNew";
            this.imgNew.Size = new System.Drawing.Size(20, 20);
            this.imgNew.TabIndex = 4;
            this.imgNew.Click += new System.EventHandler(this.miNewTask_Click);
            // 
            // imgRefresh
            // 
            this.imgRefresh.Location = new System.Drawing.Point(348, 2);
            this.imgRefresh.Name = "imgRefresh";
            this.imgRefresh.Size = new System.Drawing.Size(20, 20);
            this.imgRefresh.TabIndex = 5;
            this.imgRefresh.Click += new System.EventHandler(this.miRefresh_Click);
            // 
            // pbClose
            // 
            this.pbClose.Location = new System.Drawing.Point(376, 2);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(20, 20);
            this.pbClose.TabIndex = 6;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            // 
            // ucTaskCentre
            // 
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.imgRefresh);
            this.Controls.Add(this.imgNew);
            this.Controls.Add(this.imgOptions);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.captionBar1);
            this.Name = "ucTaskCentre";
            this.Size = new System.Drawing.Size(400, 400);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptions)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowFuture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisplayNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowGlobal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowCompleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowEmails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowTickets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGrouping.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.PanelControl pnlOptions;
        private DevExpress.XtraEditors.CheckEdit cbShowFuture;
        private DevExpress.XtraEditors.CheckEdit cbDisplayNotes;
        private DevExpress.XtraEditors.CheckEdit cbShowGlobal;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miEditTask;
        private System.Windows.Forms.ToolStripMenuItem miMarkTaskCompleted;
        private System.Windows.Forms.ToolStripMenuItem miDeleteTask;
        private DevExpress.XtraEditors.CheckEdit cbShowCompleted;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miPrint;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraEditors.CheckEdit cbShowEmails;
        private System.Windows.Forms.ToolStripMenuItem miClearEmailFlag;
        private System.Windows.Forms.ToolStripMenuItem miOpenEmail;
        private System.Windows.Forms.ToolStripMenuItem miFlagEmailCompleted;
        public System.Windows.Forms.ImageList imageList3;
        private System.Windows.Forms.ToolStripMenuItem miNewTask;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem miRefresh;
        private DevExpress.XtraEditors.CheckEdit cbShowTickets;
        private System.Windows.Forms.ToolStripMenuItem miOpenTicket;
        private ZenleVo.MyPictureBox imgOptions;
        private DevExpress.XtraEditors.ComboBoxEdit cbGrouping;
        private DevExpress.XtraEditors.LabelControl label1;
        private ZenleVo.MyPictureBox imgNew;
        private ZenleVo.MyPictureBox imgRefresh;
        private ZenleVo.MyPictureBox pbClose;
        private DevExpress.XtraEditors.LabelControl labelControl3;

        #endregion

    }
}
