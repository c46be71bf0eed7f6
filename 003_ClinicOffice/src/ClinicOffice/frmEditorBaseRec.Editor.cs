using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ClinicOffice
{
    /// <summary>
    /// The members of the record editor base that the person editors (patient, contact) use under
    /// their own names: the record's id, what the editor was asked to do, the main window, the record
    /// buttons, and the moves of a value between a control and the record.
    /// </summary>
    public partial class frmEditorBaseRec
    {
        protected cMainWin mainWin { get { return cMainWin.Current; } }
        public long RecordID { get { return id; } }
        protected long m_RecordID { get { return id; } }
        /// <summary>The record as the print preview names it: table and id.</summary>
        protected string m_TableAlias { get { return GetRecord().TableName + ":" + id; } }
        protected DataTable m_mainTable { get { return GetRecord().Row == null ? null : GetRecord().Row.Table; } }
        /// <summary>A new record is being set up, or a stored one loaded.</summary>
        protected cAppFunctIDs mAppFunct { get { return m_isNewRecord || id <= 0 ? cAppFunctIDs.kNewRec : cAppFunctIDs.kLoadRec; } }
        /// <summary>On while the editor saves before it closes (the record is checked no more).</summary>
        protected bool mJustSaveAndClosing;
        /// <summary>On while the controls are filled, so their change handlers leave the record alone.</summary>
        protected bool mDoNotUpdateCtrlsState;
        protected bool m_IgnoreBeforeClose;

        // The record buttons of the person editors: New is the ribbon's; the editor has no record
        // navigation, search, deleted-record view or shredding, so those stand alone; sending a
        // message is the Tasks menu's Send message.
        protected BarButtonItem m_bbiNewRecord { get { return bbiNew; } }
        protected BarButtonItem SaveButton { get { return bbiSave; } }
        protected BarButtonItem m_bbiSendInMsg { get { return bbiSendMessage; } }
        protected BarButtonItem m_bbiPreviousRecord = new BarButtonItem();
        protected BarButtonItem m_bbiNextRecord = new BarButtonItem();
        protected BarButtonItem m_bbiViewDeletedRecords = new BarButtonItem();
        protected BarButtonItem m_bbiFind = new BarButtonItem();
        protected BarButtonItem m_bbiShredRecord = new BarButtonItem();

        // The person editors' designer parts lay their edits out with these: a captioned column of edits a page.
        private int m_nextItemTop;
        private Control m_itemPage;

        /// <summary>A captioned control below the last one of the page, as a layout item.</summary>
        protected LayoutControlItem Item(Control Page, string Caption, Control Ctrl)
        {
            if (m_itemPage != Page) { m_itemPage = Page; m_nextItemTop = 12; }
            if (Caption != "") Page.Controls.Add(new Label { Text = Caption, Location = new Point(12, m_nextItemTop + 3), AutoSize = true });
            if (Page is TabPage) ((TabPage)Page).AutoScroll = true;
            Ctrl.Location = new Point(140, m_nextItemTop);
            if (!(Ctrl is Label)) Ctrl.Width = 240;
            Page.Controls.Add(Ctrl);
            m_nextItemTop += Math.Max(Ctrl.Height, 20) + 8;
            return new LayoutControlItem { Control = Ctrl, Text = Caption };
        }

        /// <summary>A drop-down of a custom list's entries (table listentry).</summary>
        protected static MyGridLookupEdit List(string ListName)
        {
            return Lookup("ed" + ListName, SQL.Table("SELECT id, name FROM listentry WHERE list = {0} AND active ORDER BY name", CommandFlags.Parameters, ListName));
        }

        /// <summary>A drop-down of the rows (id, name).</summary>
        protected static MyGridLookupEdit Lookup(string Name, System.Data.DataTable Rows)
        {
            MyGridLookupEdit ed = new MyGridLookupEdit { Name = Name };
            ed.Properties.DataSource = Rows;
            ed.Properties.DisplayMember = "name";
            ed.Properties.ValueMember = "id";
            return ed;
        }

        protected cEditorItemController layoutItemController() { return new cEditorItemController(ribbonControl1.Manager); }

        /// <summary>Saves the record (asking first when Ask), then does what the function says.</summary>
        protected void SaveAndLoad(cAppFunctIDs Funct)
        {
            SaveRecord();
            if (Funct == cAppFunctIDs.kLoadRec || Funct == cAppFunctIDs.kMoveNext) LoadRecord(id);
        }

        public void SaveRecord(bool Ask)
        {
            if (!Ask || cError.ShowQuestion("Save the changes to this record?") == DialogResult.Yes) SaveRecord();
        }

        protected void SetModified() { Modified = true; }

        /// <summary>Save && Close: saves the record, then closes the editor (the contact editor checks its consents between);
        /// a record the editor's check refuses is not saved, and the editor stays open with what was typed.</summary>
        public virtual void SaveAndClose()
        {
            if (!CanSaveRecord())
                return;
            SaveRecord();
            BaseClose();
        }

        /// <summary>The editor's check before a save (an invoice's account, an item's description...): false, with the
        /// reason shown, keeps the record from being stored.</summary>
        protected virtual bool CanSaveRecord() { return true; }

        /// <summary>Lays out an editor's fields one under another in Layout, each after its caption, from the top; a
        /// field other than a label is 260 wide. Returns the place below the last field.</summary>
        protected static int AddFieldRows(Control Layout, params Tuple<string, Control>[] Fields)
        {
            int y = 12;
            foreach (var pair in Fields)
            {
                Layout.Controls.Add(new Label { Text = pair.Item1, Location = new Point(12, y + 3), AutoSize = true });
                pair.Item2.Location = new Point(110, y);
                if (!(pair.Item2 is Label)) pair.Item2.Width = 260;
                Layout.Controls.Add(pair.Item2);
                y += 30;
            }
            return y;
        }

        protected void BaseClose() { Close(); }

        /// <summary>A command for the other windows of the program (the main form and its open editors).</summary>
        protected void PostRecordCommand(object CommandObj)
        {
            foreach (Form f in Application.OpenForms)
                if (f is frmEditorBase ed && ed != this) ed.ExecuteCommand(CommandObj);
        }

        /// <summary>A key pressed in an edit marks the record changed.</summary>
        protected void ControlKeyPressedPreActions() { if (!mDoNotUpdateCtrlsState) Modified = true; }

        // A value of the record into its control; an empty value (null, 0 for an id) leaves the control empty.
        protected void EditValueToCtrl(Control Ctrl, object Value)
        {
            if (Value is DBNull) Value = null;
            if (Ctrl is MyGridLookupEdit gl) gl.EditValue = Value == null || Convert.ToInt64(Value) == 0 ? null : (object)Convert.ToInt64(Value);
            else if (Ctrl is MyPerLookupEdit pl) pl.PersonID = Value == null ? (long?)null : Convert.ToInt64(Value);
            else if (Ctrl is DateEdit de) { de.Checked = Value != null; if (Value != null) de.DateTime = Convert.ToDateTime(Value); }
            else if (Ctrl is SpinEdit se) se.EditValue = Value ?? 0m;
            else if (Ctrl is ComboBoxEdit cb) cb.EditValue = Value is char c && c == '\0' ? null : Value;
            else Ctrl.Text = Value == null ? "" : Convert.ToString(Value);
        }

        /// <summary>The control's value as a whole number (a letter as its code); Default when empty.</summary>
        protected int CtrlToIntEditValue(Control Ctrl, int Default)
        {
            object v = Ctrl is MyGridLookupEdit gl ? gl.EditValue : Ctrl is ComboBoxEdit cb ? cb.EditValue : Ctrl.Text;
            if (v == null || v is DBNull || v.ToString() == "") return Default;
            if (v is char c) return c;
            int n;
            return int.TryParse(v.ToString(), out n) ? n : v.ToString().Length == 1 ? v.ToString()[0] : Default;
        }

        protected long CtrlToLongEditValue(MyGridLookupEdit Ctrl, long Default) { return Ctrl.EditValue == null ? Default : Ctrl.StringIDToLong(); }
        protected DateTime? CtrlToDateTimeEditValue(DateEdit Ctrl) { return Ctrl.Checked ? Ctrl.DateTime.Date : (DateTime?)null; }
        protected decimal CtrlToEditValue(SpinEdit Ctrl) { return Ctrl.Value; }

        /// <summary>A number typed in the edit; null when none is.</summary>
        protected decimal? CtrlToNumberEditValue(TextEdit Ctrl)
        {
            decimal d;
            return decimal.TryParse(Ctrl.Text, out d) ? d : (decimal?)null;
        }
    }

    /// <summary>The bar manager the editor's runtime items belong to.</summary>
    public class cEditorItemController
    {
        public BarManager BarManager { get; }
        public cEditorItemController(BarManager Manager) { BarManager = Manager; }
    }
}
