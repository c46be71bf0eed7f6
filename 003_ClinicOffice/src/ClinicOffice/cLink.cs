using System;
using System.Data;
using System.Windows.Forms;
using CO_DB;
using JalveLor.DBSchema;
using ZenleVo.BO;

namespace ClinicOffice
{
    /// <summary>A link from a task or message to a record: its type and id, and the text shown for it.</summary>
    public class cLink
    {
        public const long NOLINK = 0;

        public cLink(eRecordType RecordType, long ID)
        {
            this.RecordType = RecordType;
            this.ID = ID;
        }

        /// <summary>A link not yet opened on a note (the task editor's).</summary>
        public cLink(object ConObj) : this(eRecordType.Unknown, NOLINK) { }

        public eRecordType RecordType { get; }
        public long ID { get; }
        public string DisplayText { get; set; } = "";
        /// <summary>The record type's name, which the link plug-ins go by.</summary>
        public string TypeName => RecordType.ToString();
        /// <summary>For a link to a contact, the kind of contact; 0 otherwise.</summary>
        public int ContactType { get; set; }

        /// <summary>The table of the note (task) whose links these are, and that note's id.</summary>
        public string TableName { get; private set; } = "";
        public DbTable DBTable => new DbTable(TableName, "id");
        public long? NoteRecordUID { get; set; }
        public int NoteGhostNumber { get; set; }

        /// <summary>The link is for a note of that table.</summary>
        public void Open(object TableName) { this.TableName = Convert.ToString(TableName); }

        /// <summary>Reads the text shown for the linked record.</summary>
        public void Open() { DisplayText = AlertFullName; }

        /// <summary>The linked record as the links panel names it: a person by name, any other record by its kind and id.</summary>
        public string AlertFullName
        {
            get
            {
                if (ID == NOLINK) return "";
                if (RecordType == eRecordType.Patient || RecordType == eRecordType.Contact)
                    return SQL.Str("SELECT trim(firstname || ' ' || lastname) FROM per WHERE id = {0}", CommandFlags.Parameters, ID);
                return TypeName + " " + ID;
            }
        }

        /// <summary>The note's row with the record it links to (none when it links to none).</summary>
        public RdMgr DataMgrSelectWhereCustom(DbTable Table, string TableName, string Connection)
        {
            string sql = "SELECT id, record_type, record_id FROM " + Table.TableName + " WHERE id = {0} AND record_id <> 0";
            return new RdMgr(sql, SQL.Table(sql, CommandFlags.Parameters, NoteRecordUID ?? 0));
        }

        /// <summary>Opens the linked record in its editor.</summary>
        public static void ShowForm(ref cLink Link, ImageList Images)
        {
            if (Link != null && Link.ID != NOLINK)
                frmEditorBaseRec.OpenRecord(Link.RecordType, Link.ID);
        }
    }

    /// <summary>A command read from a row: the owner it is filled for, then what the row names.</summary>
    public class PSCmd<T> : System.Collections.Generic.List<T>
    {
        private readonly Func<DataRow, T[]> m_read;

        public PSCmd(string CmdSQL, Func<DataRow, T[]> Read)
        {
            this.CmdSQL = CmdSQL;
            m_read = Read;
        }

        public string CmdSQL { get; }

        public void FillNextCommand(T Owner, DataRow Row)
        {
            Clear();
            Add(Owner);
            AddRange(m_read(Row));
        }
    }

    public static class LinkCollaring
    {
        /// <summary>
        /// The links of the query's rows: for a row that links its note to a record, the note and the
        /// linked record (so a filled command holds three: owner, note, record).
        /// </summary>
        public static PSCmd<cLink> Select_LinkCollar(string CmdSQL)
        {
            return new PSCmd<cLink>(CmdSQL, r => Convert.ToInt64(r["record_id"]) == NOLINK_ID ? new cLink[0] : new[] {
                new cLink(eRecordType.Task, Convert.ToInt64(r["id"])),
                new cLink((eRecordType)Convert.ToInt32(r["record_type"]), Convert.ToInt64(r["record_id"])) });
        }

        private const long NOLINK_ID = cLink.NOLINK;
    }
}
