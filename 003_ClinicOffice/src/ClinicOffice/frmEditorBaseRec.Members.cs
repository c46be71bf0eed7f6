using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;

namespace ClinicOffice
{
    /// <summary>
    /// The members of the record editor base that its own file uses and does not hold: the
    /// database and clinic it works with, the recent-records bar, the title, and the state of a
    /// recycled or recent-record editor.
    /// </summary>
    public partial class frmEditorBaseRec
    {
        protected cDBase m_dbase = cDBase.Default;
        /// <summary>Opens a record in its editor: through the main form's controller.</summary>
        public static Action<eRecordType, long> OpenRecord = (RecordType, RecordID) =>
        {
            if (cGlobals.MainForm != null)
                ((cController)cGlobals.MainForm.Controller).ShowEditor(RecordType, RecordID);
        };
        protected cClinic m_clinic = cClinic.Current;
        /// <summary>Set once the editor has been shown and set up; a recycled editor is shown again.</summary>
        protected bool m_isInitialized;
        protected bool m_isRecycled;
        /// <summary>Minstrel databases keep a revision on each record; this one does not.</summary>
        protected bool m_isMinstrel;
        protected cNavHistoryBar m_navHistoryBar;
        private Timer timerHideLabel;

        /// <summary>An editor that shows a record from the recent-records list rather than one opened to edit.</summary>
        public bool IsMRU { get; set; }

        protected string FullStringOfRecordItems
        {
            get { return string.Join(" - ", m_records.Select(r => r.GetDescWithExtra()).Where(s => s != "")); }
        }

        protected void AppendToTitle(string Text)
        {
            string desc = GetRecordDesc(m_recordType);
            Text = string.IsNullOrEmpty(Text) ? "New " + desc : Text;
            this.Text = Text;
            lbRecordName.Text = Text;
            lbStatus.Caption = m_isReadOnly ? "Read-only" : "";
        }

        /// <summary>Drop-down items with nothing in them are hidden.</summary>
        protected void CheckBSIVisibilities()
        {
            foreach (BarSubItem bsi in ribbonControl1.Items.OfType<BarSubItem>())
                if (bsi != bsiFlagsMenu && bsi != bsiTasksMenu)
                    bsi.Visibility = bsi.ItemLinks.Count > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        protected void HideEmptyRibbonPageGroups()
        {
            foreach (DevExpress.XtraBars.Ribbon.RibbonPage page in ribbonControl1.Pages)
                foreach (DevExpress.XtraBars.Ribbon.RibbonPageGroup grp in page.Groups)
                    grp.Visible = grp.ItemLinks.Count > 0;
        }

        /// <summary>Controls the staff member may only see are made read-only.</summary>
        protected virtual void SetAllCtrlsDisplayOnlyLevel()
        {
            if (m_layoutControl != null)
                foreach (Control c in m_layoutControl.Controls)
                    if (c is TextBox tb) tb.ReadOnly = m_isReadOnly;
        }

        /// <summary>The flags and tasks menus list the record's flags and tasks after their own two links (New flag..., Remove all flags; New task..., Send message...).</summary>
        protected void WriteFlagsTasks()
        {
            if (Records.Count == 0 || id <= 0) return;
            m_tblFlags = SQL.Table("SELECT id, text, alert_type FROM flag WHERE record_type = {0} AND record_id = {1} AND NOT removed ORDER BY id",
                CommandFlags.Parameters, (int)RecordType, id);
            while (bsiFlagsMenu.ItemLinks.Count > 2) bsiFlagsMenu.ItemLinks.RemoveAt(2);
            m_lstFlagsShown.Clear();
            foreach (System.Data.DataRow r in m_tblFlags.Rows)
            {
                BarButtonItem bbi = new BarButtonItem(ribbonControl1.Manager, Convert.ToString(r["text"])) { Tag = r["id"] };
                bbi.ItemClick += bbi_FlagItemClick;
                bsiFlagsMenu.ItemLinks.Add(bbi);
                m_lstFlagsShown.Add(Convert.ToInt64(r["id"]));
            }
            while (bsiTasksMenu.ItemLinks.Count > 2) bsiTasksMenu.ItemLinks.RemoveAt(2);
            foreach (System.Data.DataRow r in SQL.Table("SELECT id, text FROM task WHERE record_type = {0} AND record_id = {1} AND NOT done ORDER BY id",
                CommandFlags.Parameters, (int)RecordType, id).Rows)
            {
                BarButtonItem bbi = new BarButtonItem(ribbonControl1.Manager, Convert.ToString(r["text"])) { Tag = r["id"] };
                bbi.ItemClick += bbi_TaskItemClick;
                bsiTasksMenu.ItemLinks.Add(bbi);
            }
        }

        /// <summary>The recent-records bar lists the records opened last.</summary>
        protected void CalculateMRUHistory()
        {
            navBarMRU.Groups.Clear();
            navBarMRU.Groups.Add(navBarGroup1);
        }

        /// <summary>The custom record's fields are written from their layout controls before it is saved.</summary>
        protected virtual void OnSaveCustomRec()
        {
            LayoutHelper.WriteCustomCtrlsToRec(m_customRec);
        }

        /// <summary>Pins the record through the program's pin manager (the Pins menu lists it), or unpins a pinned one.</summary>
        protected void TogglePinned()
        {
            if (cGlobals.MainForm == null || id <= 0) return;
            CO_Plugin.IPinManager pins = cGlobals.MainForm.PinManager;
            if (pins.IsPinned((short)RecordType, id))
                pins.RemovePin((short)RecordType, id);
            else
                pins.SavePin((short)RecordType, id, FullStringOfRecordItems);
            bbiPinRecord.Down = pins.IsPinned((short)RecordType, id);
            cGlobals.MainForm.UpdatePinButtonCaption();
        }

        protected NavBarItemLink GetCurrentNavBarItemLink(bool Pinned)
        {
            return m_navHistoryBar == null ? null : m_navHistoryBar.CurrentLink;
        }

        /// <summary>Opens the record of the type and id in its editor.</summary>
        protected void ShowMenuItem(eRecordType RecordType, long RecordID)
        {
            OpenRecord(RecordType, RecordID);
        }

        private void EditNestedRecord(object sender, ItemClickEventArgs e, cDBBaseRec Rec)
        {
            ShowMenuItem(Rec.RecordType, Rec.PKFieldValue);
        }

        /// <summary>Shows the locked panel with the lock's description; the editor stays read-only.</summary>
        public void ShowRecordLocked(string Description)
        {
            lbLockDescription.Text = Description;
            pnlLocked.Visible = true;
            pnlLocked.BringToFront();
        }

        public string LockDescription { get { return lbLockDescription.Text; } }
        public bool IsReadOnly { get { return m_isReadOnly; } }

        // The members the finance editors use: their table, the database as they call it
        // (m_db), the record's id, and values set on the record before it is shown.
        protected string m_TableName;
        protected int m_settingKey;
        /// <summary>The editor's place on the screen is not kept.</summary>
        protected bool m_SkipSavingPos;
        /// <summary>On while a record's values are put into the controls, so change handlers ignore them.</summary>
        protected bool m_isLoadingRecord;
        protected cDBConnection m_db = cDBConnection.Default;
        /// <summary>A patient payment may stand without invoices: then no invoice list is offered.</summary>
        protected bool AllowPatientPaymentsWithoutInvoices { get; set; }

        public long IDData { get { return id; } }
        public override bool isAfterLoadRecord { get { return GetRecord().IsLoaded; } }

        /// <summary>The record's notes are read with the record; there is no separate note to reload.</summary>
        protected void ReloadNoteInfo() { }

        /// <summary>The id of this editor's record in the change notices; false when none names it.</summary>
        protected bool GetChangedMainRec(string ChangeType, cChangeInfo[] Infos, out long MainID)
        {
            cChangeInfo info = Infos.FirstOrDefault(i => i.isRecordChange(IDData) && i.Change.ToString() == ChangeType);
            MainID = info == null ? 0 : info.RecordID;
            return info != null;
        }

        public override object GetValue(string Field, object Default)
        {
            object v = GetRecord().Row == null ? null : GetRecord().Row[Field];
            return v == null || v is DBNull ? Default : v;
        }

        public void SetValue(string Field, object Value) { GetRecord().SetField(Field, Value); }
        /// <summary>Shows the values set on the record in the controls.</summary>
        public void ApplyValues() { UpdateControls(); }
        public void RecordChanged() { Modified = true; }
    }

    /// <summary>The editor's recent-records bar: the container it stands in and the record shown.</summary>
    public class cNavHistoryBar
    {
        public Control ControlContainer;
        public NavBarItemLink CurrentLink;
    }
}
