using ClinicOffice;
using CO_DB;

namespace EntityLayer
{
    /// <summary>
    /// A company (a row of the table company) as the company mini editor reads and writes it; its primary
    /// contact is the company's row of fcompany (centre 2600), whose employees are the rows of centre 2604.
    /// </summary>
    public class cCompany : cDBBaseRec
    {
        public cCompany(cDBase DBase, long ID) : base(DBase, "company")
        {
            if (ID > 0) Load(ID); else LoadNewRecordWithDefaults();
        }

        public override eRecordType RecordType { get { return eRecordType.Company; } }

        public long CoyID { get { return ID; } }
        public string OriCoyName { get { return Str("name"); } set { SetField("name", value); } }
        public string Tel1 { get { return Str("telephone"); } set { SetField("telephone", value); } }
        public string Tel2 { get { return Str("tel2"); } set { SetField("tel2", value); } }
        public string Fax { get { return Str("fax"); } set { SetField("fax", value); } }
        public string EMail1 { get { return Str("email"); } set { SetField("email", value); } }
        public string Notes { get { return Str("notes"); } set { SetField("notes", value); } }
        public string FreeText1 { get { return Str("freetext1"); } set { SetField("freetext1", value); } }
        public string FreeText3 { get { return Str("freetext3"); } set { SetField("freetext3", value); } }
        public string FreeText5 { get { return Str("freetext5"); } set { SetField("freetext5", value); } }

        /// <summary>The primary contact's person id as stored ("" for none).</summary>
        public string CoyEmpID { get { return ID > 0 ? SQL.Str("SELECT coyempid FROM fcompany WHERE centreid = 2600 AND coyid = {0}", CommandFlags.Parameters, ID) : ""; } }

        public long EmpID { get { long id; return long.TryParse(CoyEmpID, out id) ? id : 0; } }

        /// <summary>Writes the company, and gives a new one its row of fcompany.</summary>
        public new void Save()
        {
            SaveRecord();
            SQL.Execute("INSERT INTO fcompany (centreid, coyid) SELECT 2600, {0} WHERE NOT EXISTS (SELECT 1 FROM fcompany WHERE centreid = 2600 AND coyid = {0})",
                CommandFlags.Parameters, ID);
            cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo(TableName, ID) { Change = cChangeInfo.ChangeType.ctChanged } }, TableName);
        }
    }
}
