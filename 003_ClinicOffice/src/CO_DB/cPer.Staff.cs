using System;
using ClinicOffice;

namespace CO_DB
{
    // A staff member's person as the staff editor names its values (c_firstname, c_a_addr1...), each a
    // column of per; and what the editor's statements write to the staff row beside it. A new cPer()
    // gets its empty row on the first value set.
    public partial class cPer
    {
        /// <summary>
        /// Wraps the lookup's row as the person's row.
        /// </summary>
        public cPer(cLookupData Data) : this(Data.Row) { }

        /// <summary>The index of the sex in the editor's list: 0 not given, 1 male, 2 female.</summary>
        public int sex { get { return Array.IndexOf(Sexes, Str("sex")) < 0 ? 0 : Array.IndexOf(Sexes, Str("sex")); } set { Set("sex", Sexes[value < 0 ? 0 : value]); } }
        /// <summary>
        /// The order is the editor's list. A stored value not in it reads as 0, a negative index
        /// stores an empty value, and an index above 2 throws.
        /// </summary>
        private static readonly string[] Sexes = { "", "M", "F" };

        public string c_title { get { return Str("title"); } set { Set("title", value); } }
        public string c_firstname { get { return Str("firstname"); } set { Set("firstname", value); } }
        public string c_middlename { get { return Str("middlename"); } set { Set("middlename", value); } }
        public string c_lastname { get { return Str("lastname"); } set { Set("lastname", value); } }
        public string known_as { get { return Str("knownas"); } set { Set("knownas", value); } }
        public string c_company { get { return Str("company"); } set { Set("company", value); } }
        public string c_a_addr1 { get { return Str("address1"); } set { Set("address1", value); } }
        public string c_a_addr2 { get { return Str("address2"); } set { Set("address2", value); } }
        public string c_a_addr3 { get { return Str("address3"); } set { Set("address3", value); } }
        public string c_a_towncity { get { return Str("towncity"); } set { Set("towncity", value); } }
        public string c_a_county { get { return Str("county"); } set { Set("county", value); } }
        public string c_a_country { get { return Str("country"); } set { Set("country", value); } }
        public string c_a_postcode { get { return Str("postcode"); } set { Set("postcode", value); } }
        public string c_home_tel { get { return Str("telephone"); } set { Set("telephone", value); } }
        public string work_tel { get { return Str("worktel"); } set { Set("worktel", value); } }
        public string mobile1 { get { return Str("mobile"); } set { Set("mobile", value); } }
        public string c_fax { get { return Str("fax"); } set { Set("fax", value); } }
        public string email { get { return Str("email"); } set { Set("email", value); } }
        public string webpage { get { return Str("webpage"); } set { Set("webpage", value); } }
        public string note { get { return Str("notes"); } set { Set("notes", value); } }
        /// <summary>
        /// False when there is no row yet or the value is NULL.
        /// </summary>
        public bool IsPractitioner { get { return Row != null && Row["is_practitioner"] is bool b && b; } set { Set("is_practitioner", value); } }
        /// <summary>
        /// null when there is no row yet or the value is NULL, so the editor can show no choice.
        /// </summary>
        public bool? online_booking { get { return Row == null || Row["online_booking"] is DBNull ? (bool?)null : (bool)Row["online_booking"]; } set { Set("online_booking", value); } }
        public int? pref_app_length { get { return Int("pref_app_length"); } set { Set("pref_app_length", value); } }
        public int? diary_interval { get { return Int("diary_interval"); } set { Set("diary_interval", value); } }
        public int? clinic_id { get { return Int("clinic_id"); } set { Set("clinic_id", value); } }
        /// <summary>
        /// The per row's own id. It can be set before any value; Set keeps it.
        /// </summary>
        public long per_id { get { return ID; } set { ID = value; } }

        // Written to the staff row by the editor's statements.
        public string Username = "";
        public bool archive;
        public long od_timestamp;
        public Guid c_uid;

        /// <summary>
        /// null with no row as well as for NULL.
        /// </summary>
        private int? Int(string Field) { return Row == null || Row[Field] is DBNull ? (int?)null : Convert.ToInt32(Row[Field]); }

        /// <summary>
        /// Every setter goes through here, so the first value set on a new cPer() makes the row.
        /// </summary>
        private void Set(string Field, object Value)
        {
            if (Row == null)
            {
                // The ID is held across the call so an id set before the first value is kept on
                // the new row.
                long id = ID;
                LoadNewRecordWithDefaults();
                ID = id;
            }
            SetField(Field, Value);
        }
    }
}
