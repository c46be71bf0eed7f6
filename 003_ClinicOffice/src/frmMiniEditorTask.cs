/*
 * A mini editor for one task, kept both as the one-row MipRecord and as the cTask object m_task.
 * LoadRecord puts the id in the row, opens m_task through UIAppProc.Task and calls UpdateControls.
 * UpdateControls copies the task into the controls inside BeginChanges/EndChanges with m_loading
 * set, fills the staff checklist and attaches the staff validation rule. SaveRecord validates,
 * opens or creates m_task, writes the controls back through WriteCtrlsToRec, commits the row and
 * refreshes. The reminder edit has a snooze popup and works with the Completed box through
 * UIFormProc helpers, and the bottom panel shows items linked to the task.
 */
using System;
using System.Windows.Forms;
using JalveLor.DBSchema;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.Data;
using ClinicOffice.Tasks;
using DevExpress.XtraEditors.DXErrorProvider;
using ClinicOffice.ReportForms;
using DraraTix;
using DevExpress.LookAndFeel;
using DraraTix.DevExUtils;
using DraraTix.AppServices;

namespace ClinicOffice
{
    public partial class frmMiniEditorTask : frmMiniEditorBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbDescription;
        private RadioGroup rgAssignment;
        private Label label2;
        private DateEdit edDue;
        private Label lbTaskDueDate;
        private Panel panel1;
        private Label lbSetReminder;
        private DateEdit edReminder;
        private MyGridLookupEdit edClinic;
        private Label lbClinic;
        private Label lbNotes;
        private ImageComboBoxEdit edPriority;
        private Label label7;
        private ImageList imageList1;
        private MyPerLookupEdit edPatient;
        private Label lbPatient;
        private Panel panel3;
        private ContextMenuStrip menuLinks;
        private CheckEdit cbCompleted;
        protected internal ImageList images16;
        private DXValidationProvider dxValidationProvider1;
        public ucStaffCheckedListBox ucStaffCheckedListBox1;
        public TextEdit edName;
        public MemoEdit edNotes;
        private DraraTix.InfoPanel infoLinks;
        private Panel panel2;

        /// <summary>
        /// The task being edited. It is disposed and replaced by each LoadRecord and NewRecord, and
        /// replaced again when a new record is saved.
        /// </summary>
        cTask m_task = null;
        /// <summary>
        /// The link shown in the link panel. Each UpdateInfoLinks replaces it.
        /// </summary>
        cLink m_link = null;
        /// <summary>
        /// Built on first use by BuildPopupSnooze, and also passed by ref to
        /// UIFormProc.ReminderButtonClicked_Alert.
        /// </summary>
        PopupMenu m_popupSnooze = null;

        /// <summary>
        /// Set while the code itself fills controls, so the change handlers for Completed and
        /// Reminder do nothing.
        /// </summary>
        bool m_loading = false;

        /// <summary>
        /// The date edit whose button was pressed last.
        /// </summary>
        DateEdit m_activeDateEdit = null;

        // ---------------------------------- --------------------------------- Validation Start
        class ValidationRuleForStaff : ValidationRule
        {
            /// <summary>
            /// Reads the assignment mode from the list's owning form. Mode 0 (one user) needs a
            /// Last_FromId other than 0, mode 1 (several users) needs at least one checked item,
            /// and any other index passes.
            /// </summary>
            public override bool Validate(Control control, object value)
            {
                ucStaffCheckedListBox list = control as ucStaffCheckedListBox;

                switch (list == null ? 0 : ((frmMiniEditorTask)list.FindForm()).rgAssignment.SelectedIndex)
                {

                    case 0:

                        return list.Last_FromId != 0;

                    case 1:

                        return list.CheckedItemCount != 0;
                }

                return true;

            }
        }
        // ---------------------------------- ----------------------------------- Validation End

        public frmMiniEditorTask()
        {
            InitializeComponent();

            images16 = MasterForm.FormInstance.imagesC16_Flat;

            language.localizeform(this);
        }

        protected override void UpdateControls()
        {
            // Both ViewOnly and Locked make the text and look-up edits read-only.
            bool ViewingOnly = this.ViewMode == ViewModeEnum.ViewOnly ||
                this.ViewMode == ViewModeEnum.Locked;

            edName.Properties.ReadOnly = ViewingOnly;
            edNotes.Properties.ReadOnly = ViewingOnly;
            edPatient.Properties.ReadOnly = ViewingOnly;
            edClinic.Properties.ReadOnly = ViewingOnly;

            UIFormProc.Mini_Editors_ModeColors(this, ViewMode);

            BeginChanges();

            m_loading = true;

            // Cleared before filling so repeated loads do not add the priorities twice.
            edPriority.Properties.Items.Clear();
            language.FillEnumToItems<eTaskPriority>(edPriority.Properties.Items);

            // The controls show the task's fields (nothing else sets them from the task).
            if (m_task != null)
            {
                edName.Text = m_task.Title;
                edNotes.Text = m_task.Notes;
                edPriority.EditValue = m_task.Priority;
                edDue.EditValue = m_task.DueDate;
                // A null reminder leaves the reminder edit holding its current value.
                if (m_task.ReminderDateTime != null) edReminder.EditValue = m_task.ReminderDateTime;
                cbCompleted.Checked = m_task.Completed;
            }

            ag.FillStaffToEdit(edClinic.Properties, false);

            // A new form with no task defaults to one user, and so does an assignment of 0.
            bool assignToUser = m_task == null || m_task.Assignment == 0;

            rgAssignment.SelectedIndex = assignToUser ? 0 : 1;
            // Called directly because setting an unchanged index raises no event, yet validation
            // and the Completed enable state must still be applied.
            rgAssignment_SelectedIndexChanged(null, null);

            UpdateInfoLinks();

            // Refresh ucStaffCheckedListBox from Database
            if (ViewingOnly)
            {
                DataTable dtt = refresh_tasktonotify_from_database();
                ucStaffCheckedListBox1.RefreshListFromDataTable(dtt);
                ucStaffCheckedListBox1.Last_ToId_Array = DataUtils.ColumnToArray(dtt, DbTables.Task.ToStaff_Id);
            }
            else
            {
                ucStaffCheckedListBox1.RefreshListFromTable(DbTables.Staff, DbTables.Staff.IDU, DbTables.Staff.StaffCode);
            }

            // Validation Part Start
            ValidationRuleForStaff vr = new ValidationRuleForStaff();
            vr.ErrorText = ag.GetMessage(MessageIDs.Message_2250);
            vr.ErrorType = ErrorType.Default;
            // The rule is attached again on every UpdateControls, so it always sees the current
            // checklist.
            dxValidationProvider1.SetValidationRule(ucStaffCheckedListBox1, vr);
            // Validation Part End

            EndChanges();

            m_loading = false;

            StandardSharedCode.UpdateRecordLockStatus(this);
        }

        protected override void ReadCtrlsFromRec()
        {
            long taskId = Let(MipRecord[0][DbTables.Task.ID]);

            // Refresh ucStaffCheckedListBox from Database
            DataTable dtt = new DataTable();

            // A saved task fills the list from its own clinic users, while an id of 0 or less
            // loads it from the database.
            if (taskId > 0)
                UIAppProc.Task[taskId].GetPopulatedClinicUsersList(dtt);
            else
                dtt = refresh_tasktonotify_from_database();

            ucStaffCheckedListBox1.RefreshListFromDataTable(dtt);
            ucStaffCheckedListBox1.Last_ToId_Array = DataUtils.ColumnToArray(dtt, DbTables.Task.ToStaff_Id);
        }

        /// <summary>
        /// Needs m_task to be open. SaveRecord makes sure of that before calling.
        /// </summary>
        protected override void WriteCtrlsToRec()
        {
            // Update the fields on m_task
            m_task.Assignment = (short)rgAssignment.SelectedIndex;

            m_task.Notes = edNotes.Text;
            // The cast needs edPriority to hold an eTaskPriority, which UpdateControls puts there
            // from the task.
            m_task.Priority = (eTaskPriority)edPriority.EditValue;
            m_task.Title = edName.Text;
            m_task.DueDate = edDue.DateTime;
            m_task.Completed = cbCompleted.Checked;
            // Let_Date turns an empty reminder edit into a missing reminder.
            m_task.ReminderDateTime = Let_Date(edReminder.EditValue);

            // ToStaff.
            DataTable tbl = ucStaffCheckedListBox1.GetCheckedValuesAsDataTable();
            // Recipients are written through the task looked up by the row's ID, as a DataTable of
            // the checked values.
            UIAppProc.Task[Let(MipRecord[0][DbTables.Task.ID])].SetTaskToStaffList(tbl);

            // FromStaff.
            m_task.FromStaff_Id = ucStaffCheckedListBox1.Last_FromId;

            // SelectedID of the patient look-up becomes the task's person id, with Person as its
            // table.
            m_task.PerID = edPatient.SelectedID;

            // Set the Foreign Tables.
            m_task.PerTable = DbTables.Person;
            m_task.ClinicTable = DbTables.Staff;

            m_task.Clinic_ID = Let(edClinic.EditValue);

            // Save it
            m_task.Save();
        }

        /// <summary>
        /// Disposes the old task, makes a fresh row with Tasks_NewTask and loads it as id 0.
        /// </summary>
        public override void NewRecord()
        {
            if (m_task != null) m_task.Dispose();
            MipRecord = new DataRow[] { Tasks_NewTask(this) };
            LoadRecord(0);
        }

        public override void SaveRecord()
        {
            // ValidateChildren posts pending edits first, so the provider checks current values.
            // Nothing is saved when validation fails.
            ValidateChildren();

            if (dxValidationProvider1.Validate())
            {
                // Set the Current Record Object
                switch (OpenType)
                {

                    case OpenTypeEnum.NewRecord:

                        // A new record always gets a fresh cTask opened with id 0.
                        m_task = new cTask(UIAppProc.ConObj);

                        m_task.Open(0, true);

                        break;

                    default:

                        // An existing record reopens m_task only when it points at a different id
                        // than the row.
                        if (m_task.ID != Let(MipRecord[0][DbTables.Task.ID]))
                        {
                            m_task.Open(Let(MipRecord[0][DbTables.Task.ID]));
                        }

                        break;
                }


                WriteCtrlsToRec();
                base.SaveRecord();

                // Refresh ucStaffCheckedListBox
                DataTable dtt = new DataTable();
                // The checklist is reloaded from the saved task's clinic users, so it matches what
                // was stored.
                UIAppProc.Task[m_task.ID].GetPopulatedClinicUsersList(dtt);
                ucStaffCheckedListBox1.RefreshListFromDataTable(dtt);

                DataUtils.CommitRowChanges(MipRecord, DbTables.Task);

                // Other views are refreshed only when this editor is not shown as an MDI child
                // dialog.
                if (!IsActiveMdiChildDialog) UIShell.ExecRefresh(this, null);
                RefreshForm();
            }

        }

        public override void LoadRecord(long id)
        {
            // Set the new id to selected row
            MipRecord[0][DbTables.Task.ID] = id;

            if (m_task != null) m_task.Dispose();
            m_task = UIAppProc.Task[id];

            DataUtils.CommitRowChanges(MipRecord, DbTables.Task);

            UpdateControls();
        }

        public override string CurrentRecordDesc
        {
            get { return edName.Text; }
        }

        public override void ExecuteCommand(object CommandObj)
        {
            ZenleVo.Task.TaskCommands aTask = ZenleVo.Task.TaskProcs.Commands_Task(CommandObj);

            switch (aTask)
            {

                // Updated Tasks by Current User
                case ZenleVo.Task.TaskCommands.TasksUpdated:

                    // Reloads the open task's pool from the shared connection so its fields match
                    // the update.
                    if (m_task != null && m_task.IsOpen)
                    {
                        DataUtils.DataMgrGetByID(MasterForm.FormInstance.SharedConnection, DbTables.Task,
                            m_task.Pool, m_task.ID);
                    }

                    // Refresh ucStaffCheckedListBox from Database
                    DataTable dtt = m_task == null ? GetPopulatedClinicUsersList() :
                        (m_task.IsOpen ? GetPopulatedClinicUsersList() : null);
                    if (dtt != null)
                        ucStaffCheckedListBox1.RefreshListFromDataTable(dtt);
                    else
                        ucStaffCheckedListBox1.RefreshListFromTable(DbTables.Staff, DbTables.Staff.IDU, DbTables.Staff.StaffCode);

                    ucStaffCheckedListBox1.Last_ToId_Array = DataUtils.ColumnToArray(dtt, DbTables.Task.ToStaff_Id);
                    
                    break;
            }
        }

        protected override void DeleteRecord()
        {
            // Deletes only when a task is open, so a record that was never saved deletes nothing.
            if (m_task != null && m_task.IsOpen)
                m_task.Delete();
        }

        #region Popup Snooze ////////////////////////////
        void BuildPopupSnooze()
        {
            // The Tag on button 1 marks the popup as built, so it is created only once.
            if (edReminder.Properties.Buttons[1].Tag == null)
            {
                edReminder.Properties.Buttons[1].Tag = true;

                m_popupSnooze = new PopupMenu();
                m_popupSnooze.Name = "Snooze";

                System.Collections.Generic.List<string> tmp = new System.Collections.Generic.List<string>();
                tmp.Add("SnoozeOneHour");
                tmp.Add("SnoozeFourHours");
                tmp.Add("SnoozeTwoDays");
                tmp.Add("SnoozeOneWeek");
                tmp.Add("SnoozeOneMonth");

                foreach (string NoteSnooze in tmp)
                {
                    // Each item gets its own BarManager, which an item used outside a manager's
                    // Items collection needs.
                    DevExpress.XtraBars.BarManager mgr = new DevExpress.XtraBars.BarManager();
                    DevExpress.XtraBars.BarButtonItem bbi = new DevExpress.XtraBars.BarButtonItem(mgr, language.GetText(NoteSnooze));
                    // The tag is both the text key for the caption and the case key in
                    // SnoozeClick.
                    bbi.Tag = NoteSnooze;
                    m_popupSnooze.ItemLinks.Add(bbi);

                    // Attach a handler for the ItemClick event.
                    bbi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SnoozeClick);
                }
            }
        }

        /// <summary>
        /// Adds d days and then m months to the local time and returns formatted text. For example,
        /// CalcDate(0, 1) on 31 January gives the last day of February, because AddMonths clamps
        /// the day.
        /// </summary>
        string CalcDate(int d, int m)
        {
            DateTime when = ZenleVo.Time.LocalNow;
            DateTime nextWhen = when.AddDays(d).AddMonths(m);
            string strTemp = UIFormProc.FormatDateAndWeekday(nextWhen);
            return strTemp;
        }

        void SnoozeClick(object Sender, EventArgs e)
        {
            string snoozeType = (string)((ItemClickEventArgs)e).Item.Tag;

            switch (snoozeType)
            {

                case "SnoozeOneHour":

                    // The hour choices pass 60 and 240 minutes to ShortTimeWithMins. The day, week
                    // and month choices set the edit to CalcDate's formatted text.
                    edReminder.EditValue = UIFormProc.ShortTimeWithMins(ZenleVo.Time.LocalNow, 60);

                    break;


                case "SnoozeFourHours":

                    edReminder.EditValue = UIFormProc.ShortTimeWithMins(ZenleVo.Time.LocalNow, 60 * 4);

                    break;
                case "SnoozeTwoDays":

                    edReminder.EditValue = CalcDate(2, 0);

                    break;
                case "SnoozeOneWeek":

                    edReminder.EditValue = CalcDate(7, 0);

                    break;
                case "SnoozeOneMonth":

                    edReminder.EditValue = CalcDate(0, 1);

                    break;
            }
        }
        #endregion ////////////////////////////

        void SetLinkRecord(cLink aLink)
        {
            m_link = aLink;
            // The link is scoped to the task table by name, and the note record id is the row's
            // ID, or null when Let cannot read one.
            m_link.Open(MipRecord[0][DbTables.Task.TableName]);

            long? NoteRecordUID = null;
            Let(MipRecord[0][DbTables.Task.ID], out NoteRecordUID);

            m_link.NoteRecordUID = NoteRecordUID;

            m_link.NoteGhostNumber = 2;
        }

        void UpdateInfoLinks()
        {
            // Set new Note record
            SetLinkRecord(new cLink(UIAppProc.ConObj));

            // Counts the records whose commands reach three entries, and the first of them becomes
            // the shown link.
            int linkCount = 0;

            using (ZenleVo.BO.RdMgr rd = m_link.DataMgrSelectWhereCustom(m_link.DBTable, m_link.TableName,
                ag.csnPSCommon))
            {
                PSCmd<cLink> lnkCmd = LinkCollaring.Select_LinkCollar(rd.CmdSQL);

                foreach (DataRow r in rd.DataTable.Rows)
                {
                    lnkCmd.FillNextCommand(m_link, r);

                    if (lnkCmd.Count == 3)
                    {
                        if (++linkCount == 1)
                        {
                            SetLinkRecord(lnkCmd[2]);
                            m_link.Open();
                        }
                    }
                }
            }

            bool hasLinks = linkCount != 0;

            string caption = hasLinks ? language.GetText(Strings.strCaptionLink) : language.GetText(Strings.str_No_Linked_Item);

            // The assignment turns the animation on only when there are links. For example, three
            // links give the link caption, then "[3]", then the first link's name.
            if (infoLinks.HasAnimation = hasLinks)
            {
                if (linkCount > 1)
                {
                    caption = ZenleVo.BO.BOProcs.BuildCaption(caption, "[" + linkCount.ToString() + "]");
                }

                caption = ZenleVo.BO.BOProcs.BuildCaption(caption, m_link.AlertFullName);

                infoLinks.ButtonText = ag.GetForm(FormIDs.Form_1508);
                infoLinks.ButtonTextVisible = true;

                // Removing the handler before adding it keeps repeated refreshes from opening the
                // link form several times per click.
                infoLinks.OnLinkClicked -= infoLinks_OnLinkClicked;
                infoLinks.OnLinkClicked += infoLinks_OnLinkClicked;
            }


            infoLinks.Caption = caption;

        }

        void rgAssignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            dxValidationProvider1.Validate(ucStaffCheckedListBox1);
            
            // Completed is enabled only for several users and a task whose saved assignment is not
            // 0.
            cbCompleted.Enabled = rgAssignment.SelectedIndex == 1 && m_task.Assignment != 0;
        }

        void infoLinks_OnLinkClicked(object sender, string LinkText)
        {
            cLink.ShowForm(ref m_link, images16);
        }

        void cbCompleted_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made by the code itself are ignored, and so are changes while the reminder
            // edit is disabled.
            if (m_loading == false)
            {
                if (edReminder.Enabled)
                {
                    switch (UIFormProc.SetupReminder(ref m_loading, cbCompleted.Checked, edReminder))
                    {

                        case UIFormProc.ReminderState.Snoozed:

                            // m_loading is set so that writing the reminder does not run
                            // edReminder_EditValueChanging. The finally clears it even if the
                            // write throws.
                            m_loading = true;

                            try
                            {

                                edReminder.DateTime = UIFormProc.ShortTimeWithMins(ZenleVo.Time.LocalNow, ag.DefaultSnoozeMinutes);
                            }
                            finally
                            {
                                m_loading = false;

                            }

                            break;
                    }

                }
            }
        }

        protected override void OnFormShown()
        {

            base.OnFormShown();

            switch (OpenType)
            {

                case OpenTypeEnum.NewRecord:

                    // Only new records put the focus on the description, and only if it can take
                    // focus.
                    if (this.edName.CanFocus) this.edName.Focus();
                    break;
            }
        }

        void edClinic_OnSelectionChanged(object sender, EventArgs e, object ID)
        {
            // Passes the chosen clinic id to the patient look-up so it searches that clinic.
            edPatient.ClinicId = Let(ID);         
        }

        private void edReminder_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (m_loading == false)
            {
                UIFormProc.SetupReminderEnable(ref m_loading, cbCompleted.Checked, sender);
            }
        }

        private void edDue_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch (e.Button.Index)
            {

                // Button 1 is the glyph button, which sets the date to the current time.
                case 1:

                    m_activeDateEdit = (DateEdit)sender;
                    m_activeDateEdit.EditValue = DateTime.Now;

                    break;
            }
        }

        private void edReminder_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The UIFormProc helper handles the button first. An Ignore result records this edit
            // as the active one.
            switch (UIFormProc.ReminderButtonClicked_Alert(e.Button, ref m_popupSnooze))
            {

                case DialogResult.Ignore:

                    m_activeDateEdit = (DateEdit)sender;

                    break;
            }

            switch (e.Button.Index)
            {

                case 0:

                    // Button 0, the combo button, builds the snooze popup the first time it is
                    // pressed.
                    BuildPopupSnooze();

                    break;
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.lbDescription = new Label();
            this.edName = new TextEdit();
            this.label2 = new Label();
            this.rgAssignment = new RadioGroup();
            this.ucStaffCheckedListBox1 = new ucStaffCheckedListBox();
            this.panel3 = new Panel();
            this.lbTaskDueDate = new Label();
            this.edDue = new DateEdit();
            this.lbSetReminder = new Label();
            this.edReminder = new DateEdit();
            this.cbCompleted = new CheckEdit();
            this.label7 = new Label();
            this.edPriority = new ImageComboBoxEdit();
            this.lbClinic = new Label();
            this.edClinic = new MyGridLookupEdit();
            this.lbPatient = new Label();
            this.edPatient = new MyPerLookupEdit();
            this.panel2 = new Panel();
            this.lbNotes = new Label();
            this.edNotes = new MemoEdit();
            this.infoLinks = new DraraTix.InfoPanel();
            this.menuLinks = new ContextMenuStrip(this.components);
            this.imageList1 = new ImageList(this.components);
            this.dxValidationProvider1 = new DXValidationProvider(this.components);
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbDescription);
            this.panel1.Controls.Add(this.edName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.rgAssignment);
            this.panel1.Controls.Add(this.ucStaffCheckedListBox1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 190);
            // 
            // lbDescription
            // 
            this.lbDescription.Location = new System.Drawing.Point(12, 12);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(100, 16);
            this.lbDescription.Text = "Description";
            // 
            // edName
            // 
            this.edName.Location = new System.Drawing.Point(120, 9);
            this.edName.Name = "edName";
            this.edName.Size = new System.Drawing.Size(348, 20);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.Text = "Assign To";
            // 
            // rgAssignment
            // 
            this.rgAssignment.Location = new System.Drawing.Point(120, 37);
            this.rgAssignment.Name = "rgAssignment";
            this.rgAssignment.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "One user"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Several users")});
            this.rgAssignment.Size = new System.Drawing.Size(348, 26);
            this.rgAssignment.SelectedIndexChanged += new EventHandler(this.rgAssignment_SelectedIndexChanged);
            // 
            // ucStaffCheckedListBox1
            // 
            this.ucStaffCheckedListBox1.Location = new System.Drawing.Point(120, 69);
            this.ucStaffCheckedListBox1.Name = "ucStaffCheckedListBox1";
            this.ucStaffCheckedListBox1.Size = new System.Drawing.Size(348, 112);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbTaskDueDate);
            this.panel3.Controls.Add(this.edDue);
            this.panel3.Controls.Add(this.lbSetReminder);
            this.panel3.Controls.Add(this.edReminder);
            this.panel3.Controls.Add(this.cbCompleted);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.edPriority);
            this.panel3.Controls.Add(this.lbClinic);
            this.panel3.Controls.Add(this.edClinic);
            this.panel3.Controls.Add(this.lbPatient);
            this.panel3.Controls.Add(this.edPatient);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(480, 150);
            // 
            // lbTaskDueDate
            // 
            this.lbTaskDueDate.Location = new System.Drawing.Point(12, 10);
            this.lbTaskDueDate.Name = "lbTaskDueDate";
            this.lbTaskDueDate.Size = new System.Drawing.Size(100, 16);
            this.lbTaskDueDate.Text = "Due Date";
            // 
            // edDue
            // 
            this.edDue.EditValue = null;
            this.edDue.Location = new System.Drawing.Point(120, 7);
            this.edDue.Name = "edDue";
            this.edDue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.edDue.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edDue_Properties_ButtonClick);
            this.edDue.Size = new System.Drawing.Size(200, 20);
            // 
            // lbSetReminder
            // 
            this.lbSetReminder.Location = new System.Drawing.Point(12, 38);
            this.lbSetReminder.Name = "lbSetReminder";
            this.lbSetReminder.Size = new System.Drawing.Size(100, 16);
            this.lbSetReminder.Text = "Reminder";
            // 
            // edReminder
            // 
            this.edReminder.EditValue = null;
            this.edReminder.Location = new System.Drawing.Point(120, 35);
            this.edReminder.Name = "edReminder";
            this.edReminder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.edReminder.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edReminder_Properties_ButtonClick);
            this.edReminder.Size = new System.Drawing.Size(200, 20);
            this.edReminder.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.edReminder_EditValueChanging);
            // 
            // cbCompleted
            // 
            this.cbCompleted.Location = new System.Drawing.Point(330, 35);
            this.cbCompleted.Name = "cbCompleted";
            this.cbCompleted.Properties.Caption = "Completed";
            this.cbCompleted.Size = new System.Drawing.Size(138, 19);
            this.cbCompleted.CheckedChanged += new EventHandler(this.cbCompleted_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 16);
            this.label7.Text = "Priority";
            // 
            // edPriority
            // 
            this.edPriority.Location = new System.Drawing.Point(120, 63);
            this.edPriority.Name = "edPriority";
            this.edPriority.Properties.SmallImages = this.imageList1;
            this.edPriority.Size = new System.Drawing.Size(200, 20);
            // 
            // lbClinic
            // 
            this.lbClinic.Location = new System.Drawing.Point(12, 94);
            this.lbClinic.Name = "lbClinic";
            this.lbClinic.Size = new System.Drawing.Size(100, 16);
            this.lbClinic.Text = "Clinic";
            // 
            // edClinic
            // 
            this.edClinic.Location = new System.Drawing.Point(120, 91);
            this.edClinic.Name = "edClinic";
            this.edClinic.Size = new System.Drawing.Size(348, 20);
            this.edClinic.OnSelectionChanged += this.edClinic_OnSelectionChanged;
            // 
            // lbPatient
            // 
            this.lbPatient.Location = new System.Drawing.Point(12, 122);
            this.lbPatient.Name = "lbPatient";
            this.lbPatient.Size = new System.Drawing.Size(100, 16);
            this.lbPatient.Text = "Patient";
            // 
            // edPatient
            // 
            this.edPatient.Location = new System.Drawing.Point(120, 119);
            this.edPatient.Name = "edPatient";
            this.edPatient.Size = new System.Drawing.Size(348, 20);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.edNotes);
            this.panel2.Controls.Add(this.lbNotes);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(12, 0, 12, 12);
            // 
            // lbNotes
            // 
            this.lbNotes.Dock = DockStyle.Top;
            this.lbNotes.Name = "lbNotes";
            this.lbNotes.Size = new System.Drawing.Size(456, 18);
            this.lbNotes.Text = "Notes";
            // 
            // edNotes
            // 
            this.edNotes.Dock = DockStyle.Fill;
            this.edNotes.Name = "edNotes";
            // 
            // infoLinks
            // 
            this.infoLinks.ContextMenuStrip = this.menuLinks;
            this.infoLinks.Dock = DockStyle.Bottom;
            this.infoLinks.Name = "infoLinks";
            this.infoLinks.Size = new System.Drawing.Size(480, 30);
            // 
            // menuLinks
            // 
            this.menuLinks.Name = "menuLinks";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmMiniEditorTask
            // 
            this.ClientSize = new System.Drawing.Size(480, 520);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.infoLinks);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "frmMiniEditorTask";
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
