using System;
using System.Data;
using System.Drawing;

namespace CO_DB
{
    // The members of a person that the contact editor (frmEditorContact) reads and writes, each a column
    // of per, and what it does with the record as a whole (save, duplicate, convert to a patient).
    public partial class cPer
    {
        public long Category { get { return Long("category_id"); } set { SetId("category_id", value); } }
        public long Status { get { return Long("status_id"); } set { SetId("status_id", value); } }
        public long StaffID { get { return Long("staff_id"); } }
        public object Staff { set { SetId("staff_id", ToId(value)); } }
        public object Occupation { set { SetId("occupation_id", ToId(value)); } }
        public object ClinicIDRaw { set { SetId("clinic_id", ToId(value)); } }
        public Image Portrait { get { return PortraitImage; } set { PortraitImage = value; } }
        public string Middlename { get { return Str("middlename"); } set { SetField("middlename", value); } }
        public string KnownAs { get { return Str("knownas"); } set { SetField("knownas", value); } }
        public string Address1 { get { return Str("address1"); } set { SetField("address1", value); } }
        public string Address2 { get { return Str("address2"); } set { SetField("address2", value); } }
        public string Address3 { get { return Str("address3"); } set { SetField("address3", value); } }
        public string TownCity { get { return Str("towncity"); } set { SetField("towncity", value); } }
        public string County { get { return Str("county"); } set { SetField("county", value); } }
        public string Postcode { get { return Str("postcode"); } set { SetField("postcode", value); } }
        public string Country { get { return Str("country"); } set { SetField("country", value); } }
        public string Email { get { return Str("email"); } set { SetField("email", value); } }
        public string Telephone { get { return Str("telephone"); } set { SetField("telephone", value); } }
        public string WorkTel { get { return Str("worktel"); } set { SetField("worktel", value); } }
        public string Mobile { get { return Str("mobile"); } set { SetField("mobile", value); } }
        public string Fax { get { return Str("fax"); } set { SetField("fax", value); } }
        public string Webpage { get { return Str("webpage"); } set { SetField("webpage", value); } }
        public string Notes { get { return Str("notes"); } set { SetField("notes", value); } }
        /// <summary>Days until the person's invoices fall due; DBNull when the clinic's default applies.</summary>
        public object InvDueDays { get { return Row == null ? DBNull.Value : Row["inv_due_days"]; } set { SetField("inv_due_days", value is DBNull || value == null ? null : (object)Convert.ToInt32(value)); } }
        /// <summary>The online booking the person came from; per keeps none.</summary>
        public long? BookingID { get { return Row != null && Row.Table.Columns.Contains("booking_id") && !(Row["booking_id"] is DBNull) ? Convert.ToInt64(Row["booking_id"]) : (long?)null; } }
        /// <summary>The text a person search starts from.</summary>
        public string SearchString { get { return Lastname; } }

        // The person's values as the consent panel takes them: the record's row, and the templates'.
        public DataTable ToTV() { return Row == null ? null : Row.Table; }
        public DataTable TVPer { get { return ToTV(); } }
        public DataTable TVPerTemplates { get { return ToTV(); } }

        /// <summary>A record that was never stored keeps nothing: its unsaved row is dropped.</summary>
        public void DeleteIfNew() { if (ID <= 0) Row = null; }

        /// <summary>Saves the record (a new contact as kind C).</summary>
        public bool DBSaveRec(bool Notify)
        {
            if (Row == null) return false;
            return SaveRecord();
        }

        /// <summary>A new patient with this contact's details; its id, or null when none was made.</summary>
        public long? ConvertToPerPat()
        {
            if (!IsLoaded) return null;
            cPer pat = Copy();
            pat.SetField("kind", "P");
            return pat.SaveRecord() ? pat.ID : (long?)null;
        }

        /// <summary>Stores a copy of the record under the given name; this record then is the copy.</summary>
        public bool DBDuplicateRec(bool Ask, string Name)
        {
            if (!IsLoaded) return false;
            cPer dup = Copy();
            if (!dup.SaveRecord()) return false;
            Load(dup.ID);
            return true;
        }

        private cPer Copy()
        {
            cPer c = new cPer();
            c.LoadNewRecordWithDefaults();
            foreach (DataColumn col in Row.Table.Columns)
                if (col.ColumnName != PKField) c.Row[col.ColumnName] = Row[col];
            return c;
        }

        private static long ToId(object Value) { return Value == null || Value is DBNull || Value.ToString() == "" ? 0 : Convert.ToInt64(Value); }
    }
}
