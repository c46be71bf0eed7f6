using System;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// The edit in which a person is looked up: a text edit. Typing a person's code or name (first and
    /// last) and leaving the edit sets the person when one person has it.
    /// </summary>
    public partial class MyPerLookupEdit : TextEdit
    {
        private long? m_personID;

        /// <summary>Raised when another person is set.</summary>
        public event Action<object, long?> OnPerChanged;

        /// <summary>The person (table per) shown, by name; null when none.</summary>
        public long? PerID { get { return PersonID; } set { PersonID = value; } }
        /// <summary>True when a person is set.</summary>
        public bool ValueIsValid => PersonID != null;
        public void SetPer_ID(long? ID) { PersonID = ID; }

        public long? PersonID
        {
            get { return m_personID; }
            set
            {
                if (value == 0) value = null;
                bool changed = value != m_personID;
                m_personID = value;
                Text = value == null ? "" : SQL.Str("SELECT trim(title || ' ' || firstname || ' ' || lastname) FROM per WHERE id = {0}", CommandFlags.Parameters, value.Value);
                if (changed) OnPerChanged?.Invoke(this, value);
            }
        }

        /// <summary>The person's id as the edit's value (null when none; as text once a ResultDataset is set); setting it sets the person.</summary>
        public new object EditValue
        {
            get { return ResultDataset != null ? (object)PersonID?.ToString() : PersonID; }
            set { PersonID = value == null || value is DBNull ? (long?)null : Convert.ToInt64(value); }
        }

        /// <summary>The person's id; 0 when none is set.</summary>
        public long SelectedID => PersonID ?? 0;

        /// <summary>The clinic whose patients are looked up; 0 for every clinic.</summary>
        public long ClinicId { get; set; }

        /// <summary>The person's id; 0 when none is set.</summary>
        public long StringIDToLong() { return PersonID ?? 0; }
        /// <summary>The person's id, 0 for none.</summary>
        public long Person_ID { get { return PersonID ?? 0; } set { PersonID = value > 0 ? value : (long?)null; } }
        public void SetAndShowStringID(long PerID) { PersonID = PerID; }
        /// <summary>The hint shown over the edit.</summary>
        public string ToolTip { get; set; } = "";

        /// <summary>The caption of a menu item that makes the person the active patient.</summary>
        public string SetActivePatientText { get { return "Set as Active Patient"; } }

        /// <summary>The hint names the active patient (the main window's), if there is one.</summary>
        public void UpdateActivePatientState()
        {
            frmMain main = cGlobals.MainForm;
            ToolTip = main != null && main.ActivePatientID != null ? "Active patient: " + main.ActivePatientName : "";
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            var found = SQL.Table("SELECT id FROM per WHERE NOT deleted AND (code = {0} OR trim(firstname || ' ' || lastname) ILIKE {0}) AND ({1} = 0 OR clinic_id = {1}) LIMIT 2",
                CommandFlags.Parameters, Text.Trim(), ClinicId);
            if (found.Rows.Count == 1) PersonID = Convert.ToInt64(found.Rows[0][0]);
        }
    }
}
