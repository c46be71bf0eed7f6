using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    // The classes the booking rule (cPCRule_AppBooking) works through: the patient, appointment,
    // clinic and contact it reads, the message log and outbox it writes, and the contact setups.

    public static class myGlobals
    {
        public static int g_CurrentLanguageIndex = 0;
        public static int getInt32(DataRow Row, string Column) { return Row[Column] is DBNull ? 0 : Convert.ToInt32(Row[Column]); }
    }

    public enum eLoadOptions { Normal, FullWithCompanyJoin }

    /// <summary>Records the rule engine loads by a key and hands on as a list.</summary>
    public class cDBBase
    {
        protected static DataRow First(DataTable Table) { return Table.Rows.Count == 0 ? null : Table.Rows[0]; }
        protected static string Text(DataRow Row, string Column) { return Row == null || Row[Column] is DBNull ? "" : Convert.ToString(Row[Column]); }
    }

    /// <summary>A person (table per): a patient or a contact, with what a message to them needs.</summary>
    public partial class cPerson : cDBBase
    {
        public long per_id;
        public string title = "", firstname = "", lastname = "", mobile = "", email = "", dnu_status = "";
        public bool deleted;
        public long respparty_id, familyhead_id;

        public void LoadBy_PersonID(long PerID)
        {
            DataRow row = First(SQL.Table("SELECT * FROM per WHERE id = {0}", CommandFlags.Parameters, PerID));
            if (row == null) return;
            per_id = PerID;
            title = Text(row, "title"); firstname = Text(row, "firstname"); lastname = Text(row, "lastname");
            mobile = Text(row, "mobile"); email = Text(row, "email"); dnu_status = Text(row, "dnu_status");
            deleted = Convert.ToBoolean(row["deleted"]);
            respparty_id = row["respparty_id"] is DBNull ? 0 : Convert.ToInt64(row["respparty_id"]);
            familyhead_id = row["familyhead_id"] is DBNull ? 0 : Convert.ToInt64(row["familyhead_id"]);
        }

        public string FullName { get { return ZenleVo.cString.ConcatNames(title, firstname, lastname); } }

        public static string PerCode(long PerID) { return SQL.Str("SELECT code FROM per WHERE id = {0}", CommandFlags.Parameters, PerID); }

        /// <summary>The person's title and name, as notes show who they are.</summary>
        public static string GetNotesTitleWithName(long PerID)
        {
            return SQL.Str("SELECT trim(trim(title || ' ' || firstname) || ' ' || lastname) FROM per WHERE id = {0}", CommandFlags.Parameters, PerID);
        }
    }

    /// <summary>A patient: one with a responsible party is a child, whose messages go to that contact.</summary>
    public class cPatient : cPerson
    {
        public static cPatient CreateNew_By_PatientID(int PerID, eLoadOptions Options)
        {
            var pat = new cPatient();
            pat.LoadBy_PersonID(PerID);
            return pat;
        }

        /// <summary>The patient may be contacted: not deleted and not marked "do not use".</summary>
        public bool ContactFlag() { return per_id > 0 && !deleted && dnu_status == ""; }

        public int Hlink_PatType { get { return respparty_id > 0 ? clsType.PATIENT_CHILD : clsType.PATIENT_REGULAR; } }
        public long guardian_con_id { get { return respparty_id; } }

        /// <summary>The head of the family, else the guardian.</summary>
        public cContact GetFirstContactElseGuardian()
        {
            var contact = new cContact();
            contact.LoadBy_ID(familyhead_id > 0 ? familyhead_id : respparty_id);
            return contact;
        }
    }

    /// <summary>A patient's contact (guardian): the person record it stands for.</summary>
    public class cContact : cPerson
    {
        public long con_per_id { get { return per_id; } }
        public void LoadBy_ID(long ID) { if (ID > 0) LoadBy_PersonID(ID); }
    }

    /// <summary>An appointment as the rule reads it.</summary>
    public partial class cAppointment : cDBBase
    {
        /// <summary>The appointment as the charges screen reads it (cDiaryHelper.FindNewestCurrentAppointment).</summary>
        public long app_id;
        public long? app_patient_per_id, app_staff_id, app_clinic_id;
        public int aid;
        public int ClinicID;
        public string time = "";

        public void LoadBy_aid(int ID)
        {
            DataRow row = First(SQL.Table("SELECT * FROM appointment WHERE id = {0}", CommandFlags.Parameters, (long)ID));
            if (row == null) return;
            aid = ID;
            ClinicID = Convert.ToInt32(row["clinic_id"]);
            time = Convert.ToDateTime(row["start"]).ToString("HH:mm");
        }

        /// <summary>The texts of the flags set on the appointment, comma separated.</summary>
        public string Get_FlagListString()
        {
            DataTable flags = SQL.Table("SELECT text FROM flag WHERE record_type = {0} AND record_id = {1} AND NOT removed ORDER BY id",
                                        CommandFlags.Parameters, (int)eRecordType.Appointment, (long)aid);
            return string.Join(", ", flags.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])));
        }

        /// <summary>Adds the patient's next appointment (from now) to the merge values.</summary>
        public static string MergeFirstNextApptInformation(string PerID, string Values)
        {
            object next = SQL.Scalar("SELECT min(start) FROM appointment WHERE per_id = {0} AND start >= now()", CommandFlags.Parameters, Convert.ToInt64(PerID));
            return cDBUtil.DBSelectSQLPart(ref Values, "NextAppt", next is DateTime ? ((DateTime)next).ToString("g") : "");
        }
    }

    /// <summary>An appointment type, found by the booking's type key.</summary>
    public class cAppointmentType : cDBBase
    {
        /// <summary>The type's id column in the diary's appointment rows (the Outlook sync reads it).</summary>
        public static class _ { public static class Col { public const string ID = "apptype_id"; } }

        public string appt_type = "";

        public List<cDBBase> LoadMeBy_bookingColour_guid(string Guid)
        {
            return SQL.Table("SELECT name FROM apptype WHERE id::text = {0}", CommandFlags.Parameters, Guid ?? "").Rows.Cast<DataRow>()
                      .Select(r => (cDBBase)new cAppointmentType { appt_type = Convert.ToString(r["name"]) }).ToList();
        }
    }

    public partial class cClinic
    {
        public int ClinicID;
        public string clinic_name = "";
        public void LoadBy_ClinicID(int ID)
        {
            ClinicID = ID;
            clinic_name = SQL.Str("SELECT name FROM clinic WHERE id = {0}", CommandFlags.Parameters, (long)ID) ?? "";
        }
    }

    public static partial class cDBUtil
    {
        /// <summary>Adds "Name=Value" to the merge values (one a line) and gives them.</summary>
        public static string DBSelectSQLPart(ref string Selector, string Name, string Value)
        {
            Selector = (Selector ?? "") + Name + "=" + (Value ?? "").Replace("\n", " ") + "\n";
            return Selector;
        }

        public static bool IsEmpty(long Value) { return Value <= 0; }
    }

    /// <summary>The merge values of a rule's message ("Name=Value" a line) and the merging of a template.</summary>
    public static class cTransLogMergeTemplateFields
    {
        public static string MergePatientInformation(cPerson Patient, string Values)
        {
            cDBUtil.DBSelectSQLPart(ref Values, "Title", Patient.title);
            cDBUtil.DBSelectSQLPart(ref Values, "FirstName", Patient.firstname);
            cDBUtil.DBSelectSQLPart(ref Values, "LastName", Patient.lastname);
            return cDBUtil.DBSelectSQLPart(ref Values, "PatientName", Patient.FullName);
        }

        public static string MergeContactInformation(cContact Contact, string Values)
        {
            cDBUtil.DBSelectSQLPart(ref Values, "ContactFirstName", Contact.firstname);
            return cDBUtil.DBSelectSQLPart(ref Values, "ContactName", Contact.FullName);
        }

        /// <summary>The practice's name (the first clinic).</summary>
        public static string MergeCompanyInformation(string Values)
        {
            return cDBUtil.DBSelectSQLPart(ref Values, "CompanyName", SQL.Str("SELECT name FROM clinic ORDER BY id LIMIT 1") ?? "");
        }

        /// <summary>The program has no patient portal to link to: the link code is left out.</summary>
        public static string HandleLinkCodeTranslation(string Values, string Link) { return Values.Replace(Link, ""); }

        // The program keeps no allergies, BMI, smoking, problems or medication lists: those merge values stay empty.
        public static string MergeLinkedAllergyCodeInformation(string Values, string PerID) { return Values; }
        public static string MergeLinkedBmiInformation(string Values, string PerID) { return Values; }
        public static string MergeLinkedSmokingInformation(string Values, string PerID) { return Values; }
        public static string MergeLinkedProblemInformation(string Values, string PerID) { return Values; }
        public static string MergeLinkedMedicationInformation(string Values, string PerID) { return Values; }

        /// <summary>Puts each value in place of its [Name] in the template.</summary>
        public static string Merge(string Template, string Values)
        {
            foreach (string line in (Values ?? "").Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    Template = Template.Replace("[" + line.Substring(0, eq) + "]", line.Substring(eq + 1));
            }
            return Template;
        }
    }

    /// <summary>A message's log entry (table translog), found by its name.</summary>
    public class cTransLog : cDBBase
    {
        public long id;
        public string log_filename = "";
        public string text = "";

        public void LoadMe_By_LogFilename(string FileName)
        {
            DataRow row = First(SQL.Table("SELECT * FROM translog WHERE log_filename = {0} ORDER BY id DESC LIMIT 1", CommandFlags.Parameters, FileName));
            if (row == null) return;
            id = Convert.ToInt64(row["id"]);
            log_filename = FileName;
            text = Text(row, "text");
        }

        /// <summary>The entry keeps no yes/no values besides its text.</summary>
        public void _LoadMe_RelatedBooleanValues() { }
    }

    /// <summary>Messages waiting to be sent: the SMS history's rows with status Outbox.</summary>
    public static class cOutboxHelper
    {
        public const string OUTBOX = "Outbox";

        public static void AddToOutbox(cClinic From, cPerson To, string LogFilename, string[] Attachments)
        {
            string text = SQL.Str("SELECT text FROM translog WHERE log_filename = {0} ORDER BY id DESC LIMIT 1", CommandFlags.Parameters, LogFilename) ?? "";
            SQL.Execute("INSERT INTO smshistory (per_id, per_name, per_mobile, msg, msg_status, msg_ref) VALUES ({0}, {1}, {2}, {3}, {4}, {5})",
                        CommandFlags.Parameters, To.per_id, To.FullName, To.mobile, text, OUTBOX, LogFilename);
        }
    }

    public static class defContactPatientInfo
    {
        public const string DESCRIPTION_DISPLAY_TEXT = "HOW";
        public const string TO_ATTACHMENTS_DISPLAY_TEXT = "ATTACHMENTS";
        public const string DEFAULT_PATIENT_TEMPLATE = "Dear [FirstName], your appointment at [AppSelector_Clinic] on [AppSelector_Date] at [AppSelector_Time] with [AppSelector_Practitioner] is booked.";
        public const string DEFAULT_PRACTITIONER_TEMPLATE = "Dear [ContactFirstName], [PatientName]'s appointment at [AppSelector_Clinic] on [AppSelector_Date] at [AppSelector_Time] with [AppSelector_Practitioner] is booked.";
    }

    /// <summary>
    /// How a rule contacts the patient (or the practitioner / the patient's contact): the message's
    /// template with [merge] fields; kept in the rule's pr_parameter_BINARY, one setup a line.
    /// </summary>
    public class cContactPatientInfo
    {
        // The choices made in frmContactPatient (channels, messages, letter report), handed to its
        // Send methods as one object.
        public eReminderPref ReminderPref;
        public bool SendSMS;
        public string SMSMessage = "";
        public eSMSPref SMSPref;
        public bool SendEmail;
        public string EmailSubject = "";
        public string EmailBody = "";
        public bool SendLetter;
        public long LetterTemplateID;

        public const string PATIENT = "patient", PRACTITIONER = "practitioner";
        public string Kind;
        public string template = "";
        public bool participant_only;

        public static cContactPatientInfo Load(byte[] Binary, string Kind)
        {
            var info = new cContactPatientInfo { Kind = Kind };
            foreach (string line in Encoding.UTF8.GetString(Binary ?? new byte[0]).Split('\n'))
                if (line.StartsWith(Kind + "="))
                    info.template = line.Substring(Kind.Length + 1).Replace("\\n", "\n");
            return info;
        }

        public static bool IsStored(byte[] Binary, string Kind)
        {
            return Encoding.UTF8.GetString(Binary ?? new byte[0]).Split('\n').Any(l => l.StartsWith(Kind + "="));
        }

        /// <summary>Writes this setup into the binary, in place of the one stored of its kind (one not set up is left out).</summary>
        public void StoreInto(ref byte[] Binary)
        {
            var lines = Encoding.UTF8.GetString(Binary ?? new byte[0]).Split('\n').Where(l => l != "" && !l.StartsWith(Kind + "=")).ToList();
            if (!string.IsNullOrEmpty(template))
                lines.Add(Kind + "=" + template.Replace("\r", "").Replace("\n", "\\n"));
            Binary = Encoding.UTF8.GetBytes(string.Join("\n", lines));
        }

        public string GenerateDescriptionText(bool Long)
        {
            return template == "" ? "Not set up: the default message is sent" : "By text message: " + template;
        }

        public string GenerateToAttachmentsText() { return "No attachments"; }

        /// <summary>Merges the values into the logged message and the outbox rows made from it.</summary>
        public void SendCommunication_Of_AddressTypeValues(cTransLog Log, cClinic From, string Values)
        {
            string text = cTransLogMergeTemplateFields.Merge(Log.text, Values);
            SQL.Execute("UPDATE translog SET text = {0} WHERE id = {1}", CommandFlags.Parameters, text, Log.id);
            SQL.Execute("UPDATE smshistory SET msg = {0} WHERE msg_ref = {1} AND msg_status = {2}", CommandFlags.Parameters, text, Log.log_filename, cOutboxHelper.OUTBOX);
        }
    }

    /// <summary>Loads, gives defaults to, and edits a rule's contact setups.</summary>
    public class cCOTransLogHelper
    {
        public cCOTransLogHelper(int LanguageIndex) { }

        public cContactPatientInfo LoadContactPatientsInfo(ref string Parameter, ref byte[] Binary) { return cContactPatientInfo.Load(Binary, cContactPatientInfo.PATIENT); }
        public cContactPatientInfo LoadContactPractitionerInfo(ref string Parameter, ref byte[] Binary) { return cContactPatientInfo.Load(Binary, cContactPatientInfo.PRACTITIONER); }

        public cContactPatientInfo LoadContactPatientsInfo_OrGiveDefault(ref string Parameter, ref byte[] Binary)
        {
            return OrDefault(ref Binary, cContactPatientInfo.PATIENT, defContactPatientInfo.DEFAULT_PATIENT_TEMPLATE);
        }

        public cContactPatientInfo LoadContactPractitionerInfo_OrGiveDefault(ref string Parameter, ref byte[] Binary)
        {
            return OrDefault(ref Binary, cContactPatientInfo.PRACTITIONER, defContactPatientInfo.DEFAULT_PRACTITIONER_TEMPLATE);
        }

        private static cContactPatientInfo OrDefault(ref byte[] Binary, string Kind, string Template)
        {
            if (cContactPatientInfo.IsStored(Binary, Kind))
                return cContactPatientInfo.Load(Binary, Kind);
            var info = new cContactPatientInfo { Kind = Kind, template = Template };
            info.StoreInto(ref Binary);
            return info;
        }

        public static void Edit_ContactPatientsInfo(ref cContactPatientInfo Info, string RuleName) { Edit(Info, "Contact the patient - " + RuleName); }
        public static void Edit_ContactPractitionerInfo(ref cContactPatientInfo Info, string RuleName) { Edit(Info, "Contact the practitioner - " + RuleName); }

        /// <summary>The message's template, edited as the text message of the contact dialog (OK keeps it).</summary>
        private static void Edit(cContactPatientInfo Info, string Caption)
        {
            using (var frm = new frmContactPatient { Title = Caption })
            {
                frm.SendSMS = true;
                frm.SMSMessage = Info.template;
                if (frm.ShowDialog() == DialogResult.OK)
                    Info.template = frm.SMSMessage;
            }
        }
    }

    /// <summary>The names of the records of an id list, for the rule's summary.</summary>
    public static class cSelectionAnalOne
    {
        public static string GetClinicStringListFromServer_OfIndexCSV(string IDs) { return cPCRuleBase.GetTextFromIDs("clinic_ids", IDs, null); }
        public static string GetApptTypeStringListServerFromServer_OfIndexCSV(string IDs) { return cPCRuleBase.GetTextFromIDs("apptype_ids", IDs, null); }
        public static string GetApptStatusStringListFromServer_OfIndexCSV(string IDs) { return cPCRuleBase.GetTextFromIDs("appstatus_ids", IDs, null); }
        public static string GetStaffStringListFromServer_OfIndexCSV(string IDs) { return cPCRuleBase.GetTextFromIDs("staff_ids", IDs, null); }
        public static string GetRoomStringListFromServer_OfIndexCSV(string IDs) { return cPCRuleBase.GetTextFromIDs("room_ids", IDs, null); }
        public static string GetPatStatusStringListFromServer_OfIndexCSV(string IDs) { return cPCRuleBase.GetTextFromIDs("patstatus_ids", IDs, null); }
        public static string GetPatCatStringListFromServer_OfIndexCSV(string IDs) { return cPCRuleBase.GetTextFromIDs("patcat_ids", IDs, null); }
        /// <summary>The flags' ids as they are: flags have no list of names.</summary>
        public static string GetStatusStringListFromServer_OfIndexCSV(string IDs) { return IDs; }
    }

    /// <summary>The window a rule runs in: what it is doing, row by row.</summary>
    public class frmPCRuleProcess : Form
    {
        private readonly Label lbStatus = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Bottom };

        public frmPCRuleProcess()
        {
            Text = "Running rule";
            Size = new System.Drawing.Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lbStatus);
            Controls.Add(progress);
        }

        public void SetStatus(string Status) { lbStatus.Text = Status; lbStatus.Refresh(); }

        /// <summary>Hands each row to the rule, showing the progress.</summary>
        public void Process(cPCRuleBase Rule, DataTable Rows)
        {
            Text = "Running rule - " + Rule.Name;
            progress.Maximum = Rows.Rows.Count;
            Show();
            foreach (DataRow row in Rows.Rows)
            {
                Rule.ProcessRow(this, row);
                progress.Value++;
            }
            Close();
        }
    }
}
