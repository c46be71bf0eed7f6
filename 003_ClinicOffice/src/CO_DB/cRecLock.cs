using System;
using System.Data;
using System.Diagnostics;
using System.Net;
using ClinicOffice;

namespace CO_DB
{
    /// <summary>
    /// The lock on the record an editor has open (table rec_lock, one row a record): the first
    /// editor to ask holds it, and a second editor of the same record finds it held (Repaired) and
    /// stays read-only until the holder releases it.
    /// </summary>
    public class cRecLock
    {
        private readonly frmEditorBaseRec m_editor;
        private readonly string m_holder = Guid.NewGuid().ToString("N");
        private string m_description = "";

        private readonly eRecordType m_recordType;
        private readonly long m_recordID;

        public cRecLock(frmEditorBaseRec Editor) { m_editor = Editor; }
        /// <summary>The lock of a record that a mini editor (frmMiniEditorBase) has open.</summary>
        public cRecLock(eRecordType RecordType, long RecordID) { m_recordType = RecordType; m_recordID = RecordID; }

        private long RecordID { get { return m_editor == null ? m_recordID : m_editor.id; } }

        public string IPAddress { get; set; }

        /// <summary>A record not yet saved has nothing to lock.</summary>
        public bool IsMock { get { return RecordID <= 0; } }

        private int RecordType { get { return (int)(m_editor == null ? m_recordType : m_editor.RecordType); } }

        /// <summary>
        /// Takes the lock when no one holds it; true when another editor holds it.
        /// </summary>
        public bool Repaired
        {
            get
            {
                if (IsMock) return false;
                // A lock left by a program of this machine that is no longer running is given up.
                if (HolderRow() is DataRow old && (string)old["host"] == LocalAddress() && !IsRunning(Convert.ToInt32(old["pid"])))
                    SQL.Execute("DELETE FROM rec_lock WHERE holder = {0}", CommandFlags.Parameters, (string)old["holder"]);
                SQL.Execute("INSERT INTO rec_lock (record_type, record_id, holder, staff, ip, description, host, pid) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}) ON CONFLICT DO NOTHING",
                    CommandFlags.Parameters, RecordType, RecordID, m_holder, COLib.Staff.Current == null ? "" : COLib.Staff.Current.Name, LocalAddress(), "",
                    LocalAddress(), Process.GetCurrentProcess().Id);
                return HolderRow() is DataRow r && (string)r["holder"] != m_holder;
            }
        }

        private DataRow HolderRow()
        {
            DataTable t = SQL.Table("SELECT * FROM rec_lock WHERE record_type = {0} AND record_id = {1}", CommandFlags.Parameters, RecordType, RecordID);
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        private static bool IsRunning(int Pid)
        {
            try { return !Process.GetProcessById(Pid).HasExited; } catch (ArgumentException) { return false; }
        }

        private static string LocalAddress()
        {
            try { return Dns.GetHostName(); } catch { return ""; }
        }

        /// <summary>
        /// Shows the editor who holds the record. True when the lock has been released meanwhile
        /// and this editor now holds it.
        /// </summary>
        public bool Show(frmEditorBaseRec Editor)
        {
            if (!Repaired) return true;
            DataRow r = HolderRow();
            Editor.ShowRecordLocked(r == null ? "" : "This record is open in another window by " + r["staff"] + " on " + r["ip"]
                + " since " + Convert.ToDateTime(r["locked_at"]).ToString("g") + ". It is read-only until that window closes.");
            return false;
        }

        public void SetLockDescription(string Description) { m_description = Description ?? ""; }

        /// <summary>Stores the description and address on the lock this editor holds.</summary>
        public bool Save()
        {
            return SQL.Execute("UPDATE rec_lock SET description = {0}, ip = {1} WHERE record_type = {2} AND record_id = {3} AND holder = {4}",
                CommandFlags.Parameters, m_description, IPAddress ?? LocalAddress(), RecordType, RecordID, m_holder) == 1;
        }

        /// <summary>Gives up the lock if this editor holds it.</summary>
        public void ReleaseAndDelete()
        {
            if (IsMock) return;
            SQL.Execute("DELETE FROM rec_lock WHERE holder = {0}", CommandFlags.Parameters, m_holder);
        }
    }
}
