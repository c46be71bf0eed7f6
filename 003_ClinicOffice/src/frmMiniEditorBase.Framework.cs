using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>How a mini editor shows its record: editable, only viewed, or locked by another user.</summary>
    public enum ViewModeEnum { Edit, ViewOnly, Locked }

    /// <summary>Whether a mini editor was opened on a new record or on a stored one.</summary>
    public enum OpenTypeEnum { NewRecord, OpenRecord }

    /// <summary>
    /// The mini editors' record framework: the record's row (MipRecord), how it is shown (ViewMode) and
    /// opened (OpenType), and the value conversions the editors use.
    /// </summary>
    public partial class frmMiniEditorBase
    {
        private int m_changes;

        /// <summary>The editor's record, one row of its table.</summary>
        public DataRow[] MipRecord;

        public ViewModeEnum ViewMode { get; set; }

        public OpenTypeEnum OpenType { get; set; }

        /// <summary>True while the editor's controls are being filled (between BeginChanges and EndChanges).</summary>
        protected bool IsChanging => m_changes > 0;

        protected void BeginChanges() { m_changes++; SuspendLayout(); }

        protected void EndChanges() { if (m_changes > 0) m_changes--; ResumeLayout(); }

        /// <summary>A shown modal editor (its own dialog) refreshes the shell when it closes rather than on each save.</summary>
        protected bool IsActiveMdiChildDialog => Modal && Form.ActiveForm == this;

        /// <summary>The editor's controls are set again from its record.</summary>
        protected void RefreshForm() { UpdateControls(); }

        /// <summary>A value as an id: 0 for a null or empty value.</summary>
        protected static long Let(object Value)
        {
            return Value == null || Value is DBNull || Value.ToString() == "" ? 0 : Convert.ToInt64(Value);
        }

        /// <summary>A value as an id; null for a null, empty or zero value.</summary>
        protected static void Let(object Value, out long? Result)
        {
            long id = Let(Value);
            Result = id == 0 ? (long?)null : id;
        }

        /// <summary>A value as a date; null for a null or empty value.</summary>
        protected static DateTime? Let_Date(object Value)
        {
            return Value == null || Value is DBNull || Value.ToString() == "" ? (DateTime?)null : Convert.ToDateTime(Value);
        }

        /// <summary>The form may close unless MyOnFormCanClose says no.</summary>
        protected virtual void OnFormCanClose(FormClosingEventArgs e)
        {
            if (!MyOnFormCanClose()) e.Cancel = true;
        }

        /// <summary>The lock panel shows for a record locked by another user (ViewMode Locked); otherwise OK and Delete do.</summary>
        internal void ShowLockStatus()
        {
            IsRecLocked = ViewMode == ViewModeEnum.Locked;
            panel3.Visible = IsRecLocked;
        }

        /// <summary>The lock panel's notice comes to the front when it shows.</summary>
        private void panel3_VisibleChanged(object sender, EventArgs e)
        {
            if (panel3.Visible) panel3.BringToFront();
        }

        /// <summary>
        /// The first control whose validation rule failed (after the last one asked for), focused; null
        /// when none failed.
        /// </summary>
        protected Control GetNextControlWithError(Control After)
        {
            foreach (System.Reflection.FieldInfo field in GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                if (field.GetValue(this) is DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider provider)
                    foreach (Control control in provider.GetInvalidControls())
                        if (control != After)
                        {
                            if (control.CanFocus) control.Focus();
                            return control;
                        }
            return null;
        }

        /// <summary>The stored record's values are written to the recovery log before it is overwritten.</summary>
        protected void SaveRecoveryInfoBeforeOverWrite(CO_DB.cDBBaseRec Record)
        {
            if (Record.Row == null) return;
            string values = string.Join("; ", Record.Row.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + Record.Row[c]));
            System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ClinicOffice-recovery.log"),
                DateTime.Now.ToString("s") + " " + Record.TableName + " " + Record.ID + ": " + values + Environment.NewLine);
        }

        /// <summary>Tells the program's open windows that the record changed.</summary>
        protected void SendChangeNotifications()
        {
            if (Record != null)
                CO_DB.cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo(Record.TableName, Record.ID) }, Name);
        }

        /// <summary>Enables or disables the editor's controls (its lock panel and buttons are left alone).</summary>
        private void EnableAllControlsBase(Control Parent, bool Value)
        {
            foreach (Control control in Parent.Controls)
                if (control != pnlLocked && control != pnlBottom)
                    control.Enabled = Value;
        }
    }
}
