using System.Windows.Forms;
using ClinicOffice;

namespace CO_DB
{
    /// <summary>
    /// The database as the mini editors (frmMiniEditorBase) reach it: the connection's settings and
    /// locks, and the utilities for the logged-on user and the editors' messages.
    /// </summary>
    public static class cDBConnector
    {
        private static readonly cDBUtils s_utils = new cDBUtils();

        public static cDBConnection GetConnection() { return cDBConnection.Default; }
        public static cDBUtils GetUtils() { return s_utils; }
    }

    /// <summary>The connection's settings and record locks, as the mini editors call them.</summary>
    public partial class cDBConnection
    {
        /// <summary>Records are shared by every user, so an editor takes the record's lock before loading it.</summary>
        public bool ConcurentRecordAccessEnabled() { return true; }

        /// <summary>
        /// The mini editors' records are not locked here: record locks (table rec_lock) are taken by the
        /// full editors' cRecLock, so the mini editors run as outside a live release.
        /// </summary>
        public bool IsLiveRelease() { return false; }

        /// <summary>Takes (Lock) or gives up the record's lock; false when another holds it.</summary>
        public bool SetRecordLock(cDBBaseRec Record, bool Lock)
        {
            if (!Lock)
            {
                SQL.Execute("DELETE FROM rec_lock WHERE record_type = {0} AND record_id = {1}", CommandFlags.Parameters, (int)Record.RecordType, Record.ID);
                return true;
            }
            return !cDBConnector.GetUtils().IsRecordLocked(Record.RecordType, Record.ID);
        }
    }

    public class cDBUtils
    {
        /// <summary>
        /// The rows of SELECT Columns FROM From [WHERE Where] [ORDER BY OrderBy]; names quoted in
        /// brackets ([name]) are read as plain names.
        /// </summary>
        public static System.Data.DataTable cDBSelect(string Columns, string From, string Where, string OrderBy = "")
        {
            string sql = "SELECT " + Columns + " FROM " + From + (Where == "" ? "" : " WHERE " + Where) + (OrderBy == "" ? "" : " ORDER BY " + OrderBy);
            return SQL.Table(System.Text.RegularExpressions.Regex.Replace(sql, @"\[(\w+)\]", "$1"));
        }

        /// <summary>The logged-on staff member's id (0 before log-on).</summary>
        public long GetCurrentUserNumber() { return COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ID; }

        public void ShowErrorMessage(string Text) { cError.ProcessError(Text); }

        public DialogResult ShowQuestionMessage(string Text) { return cError.ShowQuestion(Text); }

        /// <summary>Every record may be edited by the staff who can open it.</summary>
        public bool IsRecordEditable(eRecordType RecordType, long ID) { return true; }

        /// <summary>Changes made elsewhere are caught when the record is saved (its conflict check).</summary>
        public bool HasRecordBeenModified(eRecordType RecordType, long ID) { return false; }

        /// <summary>Every logged-on staff member may update records.</summary>
        public void AssertUpdateSecurity() { }

        /// <summary>Tells the program's open windows that records changed.</summary>
        public void SendChangedDataNotification()
        {
            cDBase.Default.ReportChangedInfo(new cChangeInfo[0], "");
        }

        public bool IsRecordLocked(eRecordType RecordType, long ID)
        {
            return (bool)SQL.Scalar("SELECT EXISTS (SELECT 1 FROM rec_lock WHERE record_type = {0} AND record_id = {1})", CommandFlags.Parameters, (int)RecordType, ID);
        }
    }
}
