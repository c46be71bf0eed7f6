using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using ClinicOffice;

namespace CO_DB
{
    /// <summary>
    /// A person: a patient, a contact or a staff member's person record (table per; patients and
    /// contacts are its views by kind).
    /// </summary>
    public partial class cPer : cDBBaseRec
    {
        public const string TABLE = "per";

        /// <summary>Column names of the records that belong to a person.</summary>
        public static class field
        {
            public const string PerID = "per_id";
        }

        public cPer() : base(TABLE) { }
        /// <summary>
        /// An ID of 0 or less gives a new record filled with the defaults.
        /// </summary>
        public cPer(long ID) : this() { if (ID > 0) Load(ID); else LoadNewRecordWithDefaults(); }
        public cPer(DataRow Row) : base(Row) { TableName = TABLE; }

        /// <summary>
        /// Kind "C" is a contact. Any other kind, including an empty one, is a patient.
        /// </summary>
        public override eRecordType RecordType { get { return Str("kind") == "C" ? eRecordType.Contact : eRecordType.Patient; } }

        public string Firstname { get { return Str("firstname"); } set { SetField("firstname", value); } }
        public string Lastname { get { return Str("lastname"); } set { SetField("lastname", value); } }
        public string Title { get { return Str("title"); } set { SetField("title", value); } }

        /// <summary>Title, first and last name, as the editors' captions show a person.</summary>
        public string Description { get { return ZenleVo.cString.ConcatNames(Title, Firstname, Lastname); } }
        /// <summary>
        /// Empty until a row is loaded.
        /// </summary>
        public override string GetDescWithExtra() { return IsLoaded ? Description : ""; }

        // The members the person editors read and write, each a column of per.
        public cPerName Name { get { return new cPerName(this); } }
        /// <summary>
        /// All three are the per row's id, under the names the editors use.
        /// </summary>
        public long RecordID { get { return ID; } }
        public long PatientID { get { return ID; } }
        public long RecordIdentity { get { return ID; } }
        public string Code { get { return Str("code"); } set { SetField("code", value); } }
        /// <summary>
        /// 0 is stored as NULL, and NULL reads as 0.
        /// </summary>
        public long CompanyID { get { return Long("company_id"); } set { SetField("company_id", value == 0 ? null : (object)value); } }
        /// <summary>
        /// Always false, so IsNatural is always true.
        /// </summary>
        public bool IsCompany { get { return false; } }
        public bool IsNatural { get { return !IsCompany; } }
        public bool IsContact { get { return Bool("is_contact"); } set { SetField("is_contact", value); } }
        /// <summary>
        /// '\0' stands for no sex and is stored as empty. Only the first character of the stored
        /// value is read.
        /// </summary>
        public char Sex { get { string s = Str("sex"); return s == "" ? '\0' : s[0]; } set { SetField("sex", value == '\0' ? "" : value.ToString()); } }
        /// <summary>
        /// Kept on the object only. It is not a column of per.
        /// </summary>
        public string Pronoun { get; set; }
        public DateTime? DOB { get { return Date("dob"); } set { SetField("dob", value); } }
        public DateTime? RegistrationDate { get { return Date("registration_date"); } set { SetField("registration_date", value); } }
        public decimal PatDiscountPercent { get { return Dec("discount_percent") ?? 0; } set { SetField("discount_percent", value); } }
        /// <summary>
        /// These ids are stored as longs and cut to ints. SetId writes 0 as NULL.
        /// </summary>
        public int PatCategoryID { get { return (int)Long("category_id"); } set { SetId("category_id", value); } }
        public int PatientStatusID { get { return (int)Long("status_id"); } set { SetId("status_id", value); } }
        public int OccupationID { get { return (int)Long("occupation_id"); } set { SetId("occupation_id", value); } }
        public int MaritalStatusID { get { return (int)Long("maritalstatus_id"); } set { SetId("maritalstatus_id", value); } }
        public int PatReferredByID { get { return (int)Long("referredby_id"); } set { SetId("referredby_id", value); } }
        public int ClinicID { get { return (int)Long("clinic_id"); } set { SetId("clinic_id", value); } }
        public long DocID { get { return Long("staff_id"); } set { SetId("staff_id", value); } }
        public long GpID { get { return Long("gp_id"); } set { SetId("gp_id", value); } }
        public long FamilyHeadID { get { return Long("familyhead_id"); } set { SetId("familyhead_id", value); } }
        public long RefByActiveAtAnyRefLevelID { get { return Long("refby_per_id"); } set { SetId("refby_per_id", value); } }
        public bool RefByInstructionsOmitted { get; set; }
        public long InvRecipientID { get { return Long("invrecipient_id"); } set { SetId("invrecipient_id", value); } }
        public long InsurerID { get { return Long("insurer_id"); } set { SetId("insurer_id", value); } }
        public long ResponsiblePartyID { get { return Long("respparty_id"); } set { SetId("respparty_id", value); } }
        public string InsuranceRef { get { return Str("insurance_ref"); } set { SetField("insurance_ref", value); } }
        public decimal? Weight { get { return Dec("weight"); } set { SetField("weight", value); } }
        public decimal? Height { get { return Dec("height"); } set { SetField("height", value); } }
        /// <summary>
        /// NULL reads as null and null is written back as NULL.
        /// </summary>
        public int? InvoiceDueDays { get { return Row == null || Row["inv_due_days"] is DBNull ? (int?)null : Convert.ToInt32(Row["inv_due_days"]); } set { SetField("inv_due_days", value); } }
        public string Password { get { return Str("password"); } set { SetField("password", value); } }

        /// <summary>The portrait, stored as image bytes; null when there is none.</summary>
        public Image PortraitImage
        {
            // Each read makes a new Image. Its stream is left open, as Image.FromStream needs for
            // the image's lifetime.
            get { return Row == null || !(Row["portrait"] is byte[] b) ? null : Image.FromStream(new MemoryStream(b)); }
            set
            {
                if (value == null) { SetField("portrait", null); return; }
                // Any image is stored as PNG bytes, whatever format it was loaded from.
                using (MemoryStream ms = new MemoryStream()) { value.Save(ms, System.Drawing.Imaging.ImageFormat.Png); SetField("portrait", ms.ToArray()); }
            }
        }

        /// <summary>Invoiced less paid, from the view person.</summary>
        public decimal AccountBalance { get { return ID <= 0 ? 0 : COLib.LogOn.DB.getDecimal("SELECT accbalance FROM person WHERE per_id = " + ID); } }
        /// <summary>
        /// Deleted rows are left out. A person not yet stored (ID 0) has none.
        /// </summary>
        public bool HasAnyInvoices { get { return Has("SELECT 1 FROM invoice WHERE per_id = {0} AND NOT deleted"); } }
        public bool HasAnyPayments { get { return Has("SELECT 1 FROM payment WHERE per_id = {0} AND NOT deleted"); } }
        public bool HasAnyQuotes { get { return Has("SELECT 1 FROM quote WHERE per_id = {0} AND NOT deleted"); } }

        public int CurrentAgeInMonths
        {
            // Whole months, one less when the day of the month is not yet reached. Born on the
            // 20th of month 3, today the 10th of month 6 two years on: 2*12 + 6 - 3 - 1 = 26.
            get { DateTime? d = DOB; return d == null ? 0 : (DateTime.Today.Year - d.Value.Year) * 12 + DateTime.Today.Month - d.Value.Month - (DateTime.Today.Day < d.Value.Day ? 1 : 0); }
        }

        /// <summary>Sex cannot be told from a date of birth: the value stays as it is.</summary>
        public object SexFromDOB() { return Sex == '\0' ? null : (object)Sex; }

        /// <summary>The person's appointments from now on.</summary>
        public cDDEApptList UpcomingApptCache { get { return new cDDEApptList(ID); } }

        /// <summary>
        /// Empty when there is no row or the table has no such column, instead of throwing.
        /// </summary>
        public string ReadStringCurrRow(string Field) { return Row != null && Row.Table.Columns.Contains(Field) ? Str(Field) : ""; }
        public bool Save() { return SaveRecord(); }

        /// <summary>
        /// NULL or no row reads as false.
        /// </summary>
        private bool Bool(string Field) { return Row != null && !(Row[Field] is DBNull) && Convert.ToBoolean(Row[Field]); }
        private decimal? Dec(string Field) { return Row == null || Row[Field] is DBNull ? (decimal?)null : Convert.ToDecimal(Row[Field]); }
        private DateTime? Date(string Field) { return Row == null || Row[Field] is DBNull ? (DateTime?)null : Convert.ToDateTime(Row[Field]); }
        /// <summary>
        /// 0 is written as NULL, so an unset reference is never stored as id 0.
        /// </summary>
        private void SetId(string Field, long Value) { SetField(Field, Value == 0 ? null : (object)Value); }
        /// <summary>
        /// The query's {0} is the person's id. No query runs for a person not yet stored.
        /// </summary>
        private bool Has(string Sql) { return ID > 0 && SQL.Table(Sql, CommandFlags.Parameters, ID).Rows.Count > 0; }
    }
}
