using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ClinicOffice;
using ZenleVo;

namespace CO_DB
{
    /// <summary>
    /// A record of one table row, read by its id. A new record has no id until it is saved; saving
    /// inserts it (the table's defaults fill the columns left empty) or updates it.
    /// </summary>
    public partial class cDBBaseRec
    {
        public string TableName;
        public long ID;
        public DataRow Row;
        private bool m_modified;
        private readonly List<string> m_history = new List<string>();

        public cDBBaseRec() { }
        public cDBBaseRec(string TableName) { this.TableName = TableName; }
        public cDBBaseRec(cDBase DBase, string TableName) : this(TableName) { }
        /// <summary>A record built on a row already read; its id column gives ID.</summary>
        public cDBBaseRec(DataRow Row) { this.Row = Row; ID = Convert.ToInt64(Row["id"]); }

        /// <summary>Makes the person the main window's active patient (Sender asked for it).</summary>
        public static void SetActivePatient(long per_id, object Sender)
        {
            ClinicOffice.cGlobals.MainForm.SetActivePatient(per_id, SQL.Str("SELECT trim(firstname || ' ' || lastname) FROM per WHERE id = {0}", CommandFlags.Parameters, per_id), true);
        }

        public object this[string Field]
        {
            get { return Row[Field]; }
            set { SetField(Field, value); }
        }

        /// <summary>
        /// Reads the row with the given id; false when there is none.
        /// </summary>
        public bool Load(long ID)
        {
            DataTable tbl = SQL.Table("SELECT * FROM " + TableName + " WHERE id = {0}", CommandFlags.Parameters, ID);
            this.ID = ID;
            Row = tbl.Rows.Count > 0 ? tbl.Rows[0] : null;
            m_modified = false;
            return Row != null;
        }

        private eRecordType m_recordType;
        /// <summary>The record's kind; a record class gives its own, a mini editor sets it.</summary>
        public virtual eRecordType RecordType { get { return m_recordType; } set { m_recordType = value; } }
        public virtual cImageManager.ImageIndex Image16 { get { return frmEditorBase.GetRecordImageIndex(RecordType); } }
        public cCodeTable CodeTable { get { return new cCodeTable(TableName, PKField, frmEditorBase.GetRecordDesc(RecordType)); } }
        public string PKField { get { return "id"; } }
        public long PKFieldValue { get { return ID; } }
        public string PKCaption { get { return CodeTable.Description; } }
        public bool IsLoaded { get { return Row != null && ID > 0; } }
        public bool IsModified { get { return m_modified; } }
        public bool Modified { get { return m_modified; } set { m_modified = value; } }
        public List<ForeignKeyField> ForeignKeys { get; } = new List<ForeignKeyField>();
        /// <summary>The staff member who creates a new record, and who last saves it.</summary>
        public string CreatedByOnNew { get; set; }
        public string ModifiedBy { get; set; }

        public void LoadRecord(long ID) { Load(ID); }

        // The names the clinical controls (ObvaNex.ucClinicalBase) use for the same calls.
        public long id { get { return ID; } }
        public DataTable tbl { get { return Row == null ? null : Row.Table; } }
        public void load(long id) { Load(id); }
        public void Save() { SaveRecord(); }
        public void Delete() { DeleteRecord(); }
        /// <summary>Drops the edits: reads the stored row again.</summary>
        public void reverse() { if (ID > 0) Load(ID); }

        /// <summary>How a linked record (LinkRecord) copies its fields from and to the record it is linked to.</summary>
        public cRecStateTemplate StateTemplate { get; } = new cRecStateTemplate();
        /// <summary>Links this record to Master: the mapped fields are copied across (StateTemplate.CopyForwards).</summary>
        public void LinkRecord(cDBBaseRec Master)
        {
            if (StateTemplate.CopyForwards && Master.Row != null && StateTemplate.FieldMap != null)
            {
                if (Row == null) LoadNewRecordWithDefaults();
                foreach (KeyValuePair<string, string> f in StateTemplate.FieldMap)
                    SetField(f.Value, Master[f.Key]);
            }
        }

        /// <summary>An empty row of the table; the columns keep their database defaults until set.</summary>
        public void LoadNewRecordWithDefaults()
        {
            DataTable tbl = SQL.Table("SELECT * FROM " + TableName + " WHERE false");
            Row = tbl.NewRow();
            ID = 0;
            m_modified = false;
        }

        public void SetField(string Field, object Value)
        {
            object v = Value ?? DBNull.Value;
            if (!Equals(Row[Field], v)) m_modified = true;
            Row[Field] = v;
        }

        public void SetFieldWithConvert(string Field, string Value)
        {
            Type t = Row.Table.Columns[Field].DataType;
            SetField(Field, string.IsNullOrEmpty(Value) && t != typeof(string) ? (object)DBNull.Value : Convert.ChangeType(Value, t));
        }

        public string Str(string Field) { return Row == null || Row[Field] is DBNull ? "" : Convert.ToString(Row[Field]); }
        public long Long(string Field) { return Row == null || Row[Field] is DBNull ? 0 : Convert.ToInt64(Row[Field]); }

        /// <summary>Inserts a new record (its id is read back) or updates the stored one.</summary>
        public virtual bool SaveRecord()
        {
            List<DataColumn> cols = Row.Table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != PKField).ToList();
            if (ID <= 0)
            {
                cols = cols.Where(c => !(Row[c] is DBNull)).ToList();
                string sql = cols.Count == 0 ? "INSERT INTO " + TableName + " DEFAULT VALUES RETURNING id"
                    : "INSERT INTO " + TableName + " (" + string.Join(", ", cols.Select(c => "\"" + c.ColumnName + "\""))
                      + ") VALUES (" + string.Join(", ", cols.Select((c, i) => "{" + i + "}")) + ") RETURNING id";
                ID = Convert.ToInt64(SQL.Scalar(sql, CommandFlags.Parameters, cols.Select(c => Row[c]).ToArray()));
            }
            else
            {
                // The columns the database computes (generated columns) can only keep their value.
                string[] computed = SQL.Str("SELECT string_agg(attname, ',') FROM pg_attribute WHERE attrelid = {0}::regclass AND attgenerated <> ''", CommandFlags.Parameters, TableName).Split(',');
                cols = cols.Where(c => !computed.Contains(c.ColumnName)).ToList();
                string sql = "UPDATE " + TableName + " SET " + string.Join(", ", cols.Select((c, i) => "\"" + c.ColumnName + "\" = {" + i + "}"))
                    + " WHERE id = {" + cols.Count + "}";
                SQL.Execute(sql, CommandFlags.Parameters, cols.Select(c => Row[c]).Concat(new object[] { ID }).ToArray());
            }
            return Load(ID);
        }

        /// <summary>Tables with a deleted column keep the row and mark it; others lose it.</summary>
        public void DeleteRecord()
        {
            if (Row.Table.Columns.Contains("deleted"))
                SQL.Execute("UPDATE " + TableName + " SET deleted = true WHERE id = {0}", CommandFlags.Parameters, ID);
            else
                SQL.Execute("DELETE FROM " + TableName + " WHERE id = {0}", CommandFlags.Parameters, ID);
        }

        public void Undelete(bool Save)
        {
            SetField("deleted", false);
            if (Save) SaveRecord();
        }

        /// <summary>The record has no revision column, so the stored copy is always the one edited.</summary>
        public bool IsRevEditEqual() { return true; }

        /// <summary>Notes a change in the record's history (who and what); returns the history so far.</summary>
        public List<string> CelebrateBirthday(string User, string Text)
        {
            if (Text != "") m_history.Add(DateTime.Now.ToString("s") + " " + User + ": " + Text);
            return m_history;
        }

        /// <summary>True when the record has unsaved changes; the change is noted in its history.</summary>
        public bool HasPKCaptionChanged(string User, string Text)
        {
            if (m_modified) CelebrateBirthday(User, Text);
            return m_modified;
        }

        public virtual string GetDescWithExtra() { return IsLoaded ? PKCaption + " " + ID : ""; }
        public string GetCodeTableDescription() { return CodeTable.Description; }
    }

    /// <summary>A table as the editors name it: its name, key and description.</summary>
    /// <summary>The field map (source field to target field) and copy directions of a linked record.</summary>
    public class cRecStateTemplate
    {
        public Dictionary<string, string> FieldMap;
        public bool CopyForwards;
        public bool CopyBackwards;
        public bool Penetrate;
    }

    public class cCodeTable
    {
        public string TableName;
        public string PKField;
        public string Description;
        public cCodeTable(string TableName, string PKField, string Description) { this.TableName = TableName; this.PKField = PKField; this.Description = Description; }
        public override bool Equals(object obj) { return obj is cCodeTable t && t.TableName == TableName; }
        public override int GetHashCode() { return (TableName ?? "").GetHashCode(); }
        public static bool operator ==(cCodeTable a, cCodeTable b) { return Equals(a, b); }
        public static bool operator !=(cCodeTable a, cCodeTable b) { return !Equals(a, b); }
    }

    /// <summary>A column of a child record that holds the key of a record of one of FKTables.</summary>
    public class ForeignKeyField
    {
        public string FKField;
        public List<cCodeTable> FKTables = new List<cCodeTable>();
        public cCodeTable FKRecordTable;
    }
}
