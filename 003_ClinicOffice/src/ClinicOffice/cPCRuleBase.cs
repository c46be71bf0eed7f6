using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>How often an automatic rule runs (the editor's interval combo, in its order).</summary>
    public enum APCRuleInterval { ITYPE_MINUTES = 0, ITYPE_HOURS = 1, ITYPE_DAYS = 2 }

    /// <summary>
    /// When a rule runs by itself (the editor's radio group): never, automatically (on the days
    /// ticked), or only on the named computer.
    /// </summary>
    public enum APCRuleAutomaticRun { AUTORUN_NONE = 0, AUTORUN_SOMEWHERE = 1, AUTORUN_WITH_CHECK = 1, AUTORUN_ON_COMPUTER = 2 }

    /// <summary>
    /// Marks a setting of a rule: its place in the rule's text (Index), the text with a link whose
    /// [VALUE] shows the setting, and its group (0: when the rule fires, 1: which records it picks).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HTMLAttribute : Attribute
    {
        public int Index;
        public string Text;
        public int Group;
        public HTMLAttribute(int Index, string Text, int Group = -1) { this.Index = Index; this.Text = Text; this.Group = Group; }
    }

    /// <summary>The values a rule's id lists and the patient kinds take.</summary>
    public static class clsType
    {
        public const int NEW_TYPE_SELECT_ALL_CLINIC = -1;
        public const int NEW_TYPE_SELECT_ALL_TYPES = -2;
        public const int NEW_TYPE_SELECT_ALL_PAT_STATUSES = -3;
        public const int NEW_TYPE_SELECT_ALL_PAT_CATS = -4;
        public const int PATIENT_REGULAR = 0;
        public const int PATIENT_CHILD = 1;
        public const int PATIENT_FOSTER_CHILD = 2;
        public const int PATIENT_PARTICIPANT = 3;
    }

    public static class defSQL
    {
        public const string DEFAULT_ASC = "ASC";
        public const string DEFAULT_DESC = "DESC";
    }

    /// <summary>A rule's summary table: one row a line (name, text, order).</summary>
    public static class cPCRuleTable
    {
        public static void AddDescriptionRow(this DataTable Table, string Name, string Value, long Order)
        {
            if (Table.Columns.Count == 0)
            {
                Table.Columns.Add("RuleTable_name", typeof(string));
                Table.Columns.Add("RuleTable_val", typeof(string));
                Table.Columns.Add("RuleTable_val1_NUM", typeof(long));
            }
            Table.Rows.Add(Name, Value, Order);
        }

        /// <summary>Puts the rows in the order of the column (a stable sort: rows of one order keep theirs).</summary>
        public static void SortColumn(this DataTable Table, string Column, string Direction)
        {
            var rows = Table.Rows.Cast<DataRow>().Select((r, i) => new { r, i })
                            .OrderBy(x => Convert.ToInt64(x.r[Column]) * (Direction == defSQL.DEFAULT_DESC ? -1 : 1)).ThenBy(x => x.i)
                            .Select(x => x.r.ItemArray).ToList();
            Table.Rows.Clear();
            foreach (object[] values in rows)
                Table.Rows.Add(values);
        }
    }

    /// <summary>Why the rule's settings failed the check, and the editor's field to put right.</summary>
    public class cPCRuleError
    {
        public string msg;
        public cPCRuleErrorControl ctrl;
    }

    /// <summary>The editor's field (by name) that an error names; Focus puts the cursor there.</summary>
    public class cPCRuleErrorControl
    {
        public string Name;
        public void Focus()
        {
            Form form = Form.ActiveForm;
            Control c = form == null ? null : form.Controls.Find(Name, true).FirstOrDefault();
            if (c != null) c.Focus();
        }
    }

    /// <summary>
    /// A Patient Care Centre rule: its settings are the fields marked with HTMLAttribute, stored as
    /// text in its cPcrule record; it picks the records it acts on (for a booking rule, the
    /// appointments booked) and hands each to ProcessRow through frmPCRuleProcess, then shows its
    /// reminder (frmToastRuleReminder).
    /// </summary>
    [Serializable]
    public abstract class cPCRuleBase
    {
        /// <summary>The lists an id setting (a field named ..._ids) is picked from: table and name column.</summary>
        private static readonly Dictionary<string, string[]> IdLists = new Dictionary<string, string[]>
        {
            { "clinic_ids", new[] { "SELECT id, name FROM clinic", "a.clinic_id" } },
            { "appstatus_ids", new[] { "SELECT id, name FROM appstatus", "coalesce(a.appstatus_id, 1)" } },
            { "apptype_ids", new[] { "SELECT id, name FROM apptype", "a.apptype_id" } },
            { "staff_ids", new[] { "SELECT id, name FROM staff", "a.staff_id" } },
            { "room_ids", new[] { "SELECT id, name FROM room", "a.room_id" } },
            { "patstatus_ids", new[] { "SELECT id, name FROM listentry WHERE list = 'PatStatus'", "p.status_id" } },
            { "patcat_ids", new[] { "SELECT id, name FROM listentry WHERE list = 'PatCategory'", "p.category_id" } },
            { "pat_staff_ids", new[] { "SELECT id, name FROM staff", "p.staff_id" } },
        };

        /// <summary>The rule's text links its settings as "pcrule:field" (or "pcrule:menu-Field-a,b").</summary>
        public const string LINK_SCHEME = "pcrule";

        private cPcrule m_pcrule;
        private cPCRuleError m_lastError;
        private long m_onlyAppID;
        private frmPCRuleProcess m_process;
        private int m_contacted;

        public string pr_parameter = "";
        public byte[] pr_parameter_BINARY;
        public string rule_name { get { return m_pcrule.name; } }
        public string Name { get { return m_pcrule.name; } set { m_pcrule.name = value; } }
        public string Description { get { return m_pcrule.description; } set { m_pcrule.description = value; } }

        /// <summary>The list the rules are shown in; it is told when a setting changes.</summary>
        protected readonly cPCRuleView gridViewRules = new cPCRuleView();
        /// <summary>Raised when a setting changes through its link, so that the rule's text is shown again.</summary>
        public event EventHandler Changed;

        /// <summary>The rule of the record's kind (a new record gives a new booking rule).</summary>
        public static cPCRuleBase CreateRule(cPcrule aPcrule)
        {
            switch (aPcrule.rule_type)
            {
                case "AppBooking": return cPCRule_AppBooking.CreateFromPcrule(aPcrule);
                default: throw new ArgumentException("Unknown rule type: " + aPcrule.rule_type);
            }
        }

        /// <summary>Reads the record's settings into the rule's fields (a setting not stored keeps its default).</summary>
        public static void PopulateFromDBRecord(cPCRuleBase Rule, cPcrule aPcrule)
        {
            Rule.m_pcrule = aPcrule;
            Rule.pr_parameter = aPcrule.pr_parameter ?? "";
            Rule.pr_parameter_BINARY = aPcrule.pr_parameter_BINARY;
            foreach (string line in Rule.pr_parameter.Split('\n'))
            {
                int eq = line.IndexOf('=');
                FieldInfo fld = eq < 0 ? null : GetSettingFields(Rule.GetType()).FirstOrDefault(f => f.Name == line.Substring(0, eq));
                if (fld != null)
                    fld.SetValue(Rule, Convert.ChangeType(line.Substring(eq + 1), fld.FieldType));
            }
        }

        /// <summary>The fields marked with HTMLAttribute, in their order.</summary>
        public static List<FieldInfo> GetSettingFields(Type RuleType)
        {
            return RuleType.GetFields(BindingFlags.Public | BindingFlags.Instance)
                           .Where(f => f.GetCustomAttribute<HTMLAttribute>() != null)
                           .OrderBy(f => f.GetCustomAttribute<HTMLAttribute>().Index).ToList();
        }

        public object GetReflectValue(FieldInfo Field) { return Field.GetValue(this); }

        // ------------------------------------------------------------- the per-claim rule's grid
        /// <summary>Whether the grid shows its bottom panel under the rows.</summary>
        public virtual bool CanShowBottomPanel { get { return false; } }

        /// <summary>Hands the rule to the grid: in edit mode (or with no claim yet) its claim carries this rule.</summary>
        public virtual void SetupVGrid(ucPCRuleEditorVGrid Grid)
        {
            if (Grid.ClaimPayload == null)
                Grid.ClaimPayload = new cSubmitClaimPayloadXML();
            if (Grid.AllowEdit || Grid.ClaimPayload.PerClaimRule == null)
                Grid.ClaimPayload.PerClaimRule = this;
        }

        /// <summary>The per-claim rule's fields that a claim must show.</summary>
        public static FieldInfo[] GetCriteriaFields() { return GetClaimFields(false); }

        /// <summary>The per-claim rule's fields that a claim then gets.</summary>
        public static FieldInfo[] GetActionFields() { return GetClaimFields(true); }

        private static FieldInfo[] GetClaimFields(bool Action)
        {
            return typeof(cPCRule_PerClaim).GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.GetCustomAttribute<ColumnAttribute>() != null && f.GetCustomAttribute<ColumnAttribute>().Action == Action).ToArray();
        }

        // ------------------------------------------------------------- when it runs
        public APCRuleInterval getIntervalType() { return (APCRuleInterval)m_pcrule.interval_type; }
        public void setIntervalType(APCRuleInterval Value) { m_pcrule.interval_type = (int)Value; }
        public int getInterval() { return m_pcrule.run_interval; }
        public void setInterval(int Value) { m_pcrule.run_interval = Value; }
        public DateTime getTime() { return m_pcrule.run_time; }
        public void setTime(DateTime Value) { m_pcrule.run_time = Value; }
        public DateTime? getNextRun() { return m_pcrule.next_run; }
        public int getAutomaticRunType() { return m_pcrule.auto_run_type; }
        public void setAutomaticRunType(int Value) { m_pcrule.auto_run_type = Value; }
        public int getOnlyDays() { return m_pcrule.only_days; }
        public void setOnlyDays(int Value) { m_pcrule.only_days = Value; }
        public string getAutomaticRunComputer() { return m_pcrule.computer; }
        public void setAutomaticRunComputer(string Value) { m_pcrule.computer = Value ?? ""; }
        public long getStaffId() { return m_pcrule.staff_id; }
        public void setStaffId(long Value) { m_pcrule.staff_id = Value; }
        public string getStaffName()
        {
            return SQL.Str("SELECT name FROM staff WHERE id = {0}", CommandFlags.Parameters, m_pcrule.staff_id) ?? "";
        }

        public cPCRuleError getLastError() { return m_lastError; }

        /// <summary>A rule needs a name and a member of staff it runs for; an automatic one on a computer needs the computer.</summary>
        public virtual bool Check()
        {
            if (string.IsNullOrWhiteSpace(Name))
                return Fail("Please enter a name for the rule.", "edName");
            if (m_pcrule.staff_id <= 0 || getStaffName() == "")
                return Fail("Please choose the member of staff the rule runs for.", "edStaff");
            if (m_pcrule.auto_run_type == (int)APCRuleAutomaticRun.AUTORUN_ON_COMPUTER && m_pcrule.computer == "")
                return Fail("Please enter the computer the rule runs on.", "edComputer");
            m_lastError = null;
            return true;
        }

        private bool Fail(string Message, string Control)
        {
            m_lastError = new cPCRuleError { msg = Message, ctrl = new cPCRuleErrorControl { Name = Control } };
            return false;
        }

        /// <summary>Writes the settings and the contact setups into the record and stores it.</summary>
        public cPcrule saveRule()
        {
            var text = new StringBuilder();
            foreach (FieldInfo fld in GetSettingFields(GetType()))
                text.Append(fld.Name).Append('=').Append(Convert.ToString(fld.GetValue(this))).Append('\n');
            m_pcrule.pr_parameter = pr_parameter = text.ToString();
            foreach (FieldInfo fld in GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(cContactPatientInfo)))
                ((cContactPatientInfo)fld.GetValue(this))?.StoreInto(ref pr_parameter_BINARY);
            m_pcrule.pr_parameter_BINARY = pr_parameter_BINARY;
            if (m_pcrule.next_run == null)
                m_pcrule.next_run = m_pcrule.run_time;
            m_pcrule.Save();
            return m_pcrule;
        }

        public bool deleteRule()
        {
            if (m_pcrule.pr_id <= 0)
                return true;
            if (MessageBox.Show("Delete the rule '" + Name + "'?", "Delete rule", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return false;
            m_pcrule.Delete();
            return true;
        }

        // ------------------------------------------------------------- its text
        /// <summary>The rule's text: each setting's sentence with its value as a link, then the summary.</summary>
        public string GenerateHTML()
        {
            var html = new StringBuilder("<html><body style='font-family:Tahoma;font-size:10pt'>");
            foreach (FieldInfo fld in GetSettingFields(GetType()))
            {
                string text = fld.GetCustomAttribute<HTMLAttribute>().Text;
                html.Append(text.Replace("href='", "href='" + LINK_SCHEME + ":").Replace("[VALUE]", System.Net.WebUtility.HtmlEncode(DisplayValue(fld)))).Append("<br>");
            }
            html.Append("<hr><table>");
            foreach (DataRow row in GenerateTable().Rows)
                html.Append("<tr><td><b>").Append(row["RuleTable_name"]).Append("</b></td><td>").Append(System.Net.WebUtility.HtmlEncode(Convert.ToString(row["RuleTable_val"]))).Append("</td></tr>");
            return html.Append("</table></body></html>").ToString();
        }

        private string DisplayValue(FieldInfo Field)
        {
            object value = Field.GetValue(this);
            if (value is bool)
                return (bool)value ? "Yes" : "No";
            if (IdLists.ContainsKey(Field.Name))
                return GetTextFromIDs(Field.Name, Convert.ToString(value), null);
            return Convert.ToString(value) == "" ? "(none)" : Convert.ToString(value);
        }

        /// <summary>The names of the ids of the setting's list, or "All" when it picks every one.</summary>
        public static string GetTextFromIDs(string FieldName, string IDs, object ClaimPayload)
        {
            string[] list;
            if (!IdLists.TryGetValue(FieldName, out list))
                return IDs;
            List<long> ids = ParseIDs(IDs);
            if (ids.Count == 0)
                return "All";
            var names = SQL.Table("SELECT name FROM (" + list[0] + ") l WHERE id = ANY({0}) ORDER BY name", CommandFlags.Parameters, ids.ToArray());
            return string.Join(", ", names.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])));
        }

        /// <summary>The ids of the list; a list that picks every record ("0" or a negative value) gives none.</summary>
        public static List<long> ParseIDs(string IDs)
        {
            var ids = new List<long>();
            foreach (string s in (IDs ?? "").Split(','))
            {
                long id;
                if (long.TryParse(s.Trim(), out id) && id > 0)
                    ids.Add(id);
            }
            return ids;
        }

        /// <summary>The summary of the rule, one row a line; a rule adds its own rows.</summary>
        public virtual DataTable GenerateTable()
        {
            var table = new DataTable();
            table.AddDescriptionRow("NAME", Name, 0);
            table.AddDescriptionRow("RUNS FOR", getStaffName(), 10);
            return table;
        }

        /// <summary>
        /// A click on a setting's link: a "menu-Field-a,b,c" link offers its choices, an id list its
        /// records to tick, a yes/no setting turns over.
        /// </summary>
        public virtual void HandleHTMLLink(string href)
        {
            if (href.StartsWith("menu-"))
            {
                string[] parts = href.Split(new[] { '-' }, 3);
                FieldInfo fld = GetType().GetField(parts[1]);
                var menu = new ContextMenuStrip();
                foreach (string choice in parts[2].Split(','))
                    menu.Items.Add(choice == "" ? "(none)" : choice, null, (s, e) => { fld.SetValue(this, choice); updateRow(); });
                menu.Show(Cursor.Position);
                return;
            }
            FieldInfo field = GetType().GetField(href);
            if (field == null)
                return;
            if (field.FieldType == typeof(bool))
                field.SetValue(this, !(bool)field.GetValue(this));
            else if (IdLists.ContainsKey(href))
            {
                DataTable list = SQL.Table(IdLists[href][0] + " ORDER BY name");
                var names = list.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["name"])).ToList();
                List<long> ids = ParseIDs(Convert.ToString(field.GetValue(this)));
                var selected = list.Rows.Cast<DataRow>().Where(r => ids.Count == 0 || ids.Contains(Convert.ToInt64(r["id"]))).Select(r => Convert.ToString(r["name"]));
                string picked = frmQuickCheckListBoxSelector.Execute("Select", field.GetCustomAttribute<HTMLAttribute>().Text.Split(':')[0], string.Join("|", names), string.Join("|", selected));
                var pickedNames = picked.Split('|').ToList();
                var pickedIDs = list.Rows.Cast<DataRow>().Where(r => pickedNames.Contains(Convert.ToString(r["name"]))).Select(r => Convert.ToString(r["id"])).ToList();
                // Every record ticked (or none) is the "all" value the field started with.
                field.SetValue(this, pickedIDs.Count == 0 || pickedIDs.Count == list.Rows.Count ? Convert.ToString(GetType().GetField(href).GetValue(Activator.CreateInstance(GetType()))) : string.Join(",", pickedIDs));
            }
            updateRow();
        }

        /// <summary>Tells the list and the editor that the rule's settings changed.</summary>
        protected void updateRow()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The rules' list keeps what it shows; the rule's record is stored when its editor saves it.</summary>
        protected void gridControl_save_RefreshDataSource()
        {
        }

        // ------------------------------------------------------------- running it
        /// <summary>Makes sure the record holds the contact setups before rows are processed.</summary>
        public virtual void PrepareForProcessing() { }

        public abstract void ProcessRow(frmPCRuleProcess frm, DataRow row);

        /// <summary>The rows the rule acts on: for a booking rule, the appointments booked within its tolerance that its settings pick.</summary>
        public virtual DataTable GetRows()
        {
            var where = new StringBuilder("a.per_id IS NOT NULL AND NOT p.deleted");
            var values = new List<object>();
            FieldInfo tolerance = GetType().GetField("Tolerance");
            int days = tolerance == null ? 0 : Convert.ToInt32(tolerance.GetValue(this));
            values.Add(DateTime.Today.AddDays(-days));
            where.Append(" AND a.created >= {0}");
            FieldInfo passed = GetType().GetField("send_if_appt_is_passed");
            if (passed != null && !(bool)passed.GetValue(this))
                where.Append(" AND a.start >= now()");
            foreach (FieldInfo fld in GetSettingFields(GetType()).Where(f => IdLists.ContainsKey(f.Name)))
            {
                List<long> ids = ParseIDs(Convert.ToString(fld.GetValue(this)));
                if (ids.Count == 0) continue;
                values.Add(ids.ToArray());
                where.Append(" AND ").Append(IdLists[fld.Name][1]).Append(" = ANY({" + (values.Count - 1) + "})");
            }
            if (m_onlyAppID > 0)
            {
                values.Add(m_onlyAppID);
                where.Append(" AND a.id = {" + (values.Count - 1) + "}");
            }
            return SQL.Table("SELECT a.id AS aid, a.per_id, a.clinic_id AS \"ClinicID\", to_char(a.start, 'DD/MM/YYYY') AS date, coalesce(a.apptype_id::text, '') AS booking_colour_guid, " +
                             "coalesce(s.name, '') AS practitioner_name, coalesce(r.name, '') AS room_name FROM appointment a JOIN per p ON p.id = a.per_id " +
                             "LEFT JOIN staff s ON s.id = a.staff_id LEFT JOIN room r ON r.id = a.room_id WHERE " + where + " ORDER BY a.start",
                             CommandFlags.Parameters, values.ToArray());
        }

        /// <summary>
        /// Runs the rule on this computer: the rows it picks go through frmPCRuleProcess, and its
        /// reminder tells what was done. A run by hand that finds nothing says so.
        /// </summary>
        public void runRule(bool Manual, string Computer)
        {
            DataTable rows = GetRows();
            if (rows.Rows.Count == 0)
            {
                if (Manual)
                    MessageBox.Show("No appointments match the rule '" + Name + "'.", "Run rule");
                return;
            }
            PrepareForProcessing();
            m_contacted = 0;
            using (m_process = new frmPCRuleProcess())
                m_process.Process(this, rows);
            m_process = null;
            var toast = new frmToastRuleReminder(m_pcrule);
            toast.SetResult(m_contacted + " message(s) put in the outbox (" + rows.Rows.Count + " appointment(s)).");
            toast.Show();
            if (!Manual)
            {
                m_pcrule.next_run = DateTime.Now;
                m_pcrule.Save();
            }
        }

        /// <summary>
        /// An appointment was booked: each automatic booking rule that runs on this computer runs
        /// for it.
        /// </summary>
        public static void AppointmentBooked(long AppID)
        {
            foreach (cPcrule rec in cPcrule.LoadAll("AppBooking"))
            {
                if (rec.auto_run_type == (int)APCRuleAutomaticRun.AUTORUN_NONE ||
                    (rec.auto_run_type == (int)APCRuleAutomaticRun.AUTORUN_ON_COMPUTER && !string.Equals(rec.computer, Environment.MachineName, StringComparison.OrdinalIgnoreCase)))
                    continue;
                cPCRuleBase rule = CreateRule(rec);
                rule.m_onlyAppID = AppID;
                rule.runRule(false, Environment.MachineName);
            }
        }

        /// <summary>Shows what the run is doing.</summary>
        protected void ChangeStatus(string Status, long PerID)
        {
            m_process?.SetStatus(Status + " (" + PerID + ")");
        }

        /// <summary>
        /// Writes the log entry of the message to the patient (or, for a contact, to the patient's
        /// contact) of the appointment, from the rule's stored contact setup, and gives its name.
        /// </summary>
        protected void CreateTransLogRec_AndAttachmentFile_AndEmails(cPatient cpat, int aid, bool ForContact, out string result_filename)
        {
            cContactPatientInfo info = cContactPatientInfo.Load(pr_parameter_BINARY, ForContact ? cContactPatientInfo.PRACTITIONER : cContactPatientInfo.PATIENT);
            result_filename = "pcrule_" + m_pcrule.pr_id + "_" + aid + "_" + cpat.per_id + (ForContact ? "_contact" : "") + ".txt";
            SQL.Execute("INSERT INTO translog (staff_id, text, record_id, kind, log_filename) VALUES ({0}, {1}, {2}, {3}, {4})", CommandFlags.Parameters,
                        m_pcrule.staff_id > 0 ? (object)m_pcrule.staff_id : DBNull.Value, info.template, cpat.per_id, (int)eRecordType.PCRule, result_filename);
            m_contacted++;
        }
    }

    /// <summary>The list of rules as a rule sees it: told to show its rows again.</summary>
    public class cPCRuleView
    {
        public event EventHandler Refreshed;
        public void RefreshData() { Refreshed?.Invoke(this, EventArgs.Empty); }
    }
}
