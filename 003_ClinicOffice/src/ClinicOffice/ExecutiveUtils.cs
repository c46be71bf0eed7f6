using CO_DB;

namespace ClinicOffice
{
    /// <summary>Messages to a person from the editors: a text message through the SMS screen.</summary>
    public static class ExecutiveUtils
    {
        public static void _SMS_Contact(cPer Per) { ObvaNex.frmSendSMS.Execute(Per.RecordID); }

        /// <summary>The program sends no WhatsApp messages: a text message is sent instead.</summary>
        public static void _WhatsApp_ContactOrLog(cPer Per) { _SMS_Contact(Per); }

        /// <summary>A recall is a message to the patient to book again.</summary>
        public static void _RecallInducedMsg(cPer Per) { _SMS_Contact(Per); }
    }

    /// <summary>Appointment reminders are sent to each patient's mobile as the SMS screen has it: nothing to update per record.</summary>
    public static class MsgApptRem
    {
        public static void UpdateOnRecordBasis(cPer Per) { }
    }

    public static class cPronounUtils
    {
        public static string ValueFromSex(char Sex) { return Sex == 'M' ? "he" : Sex == 'F' ? "she" : "they"; }
    }

    public static class cDocEvents { public const int kQUERY_CHANGED_NOTIFICATION = 1; }

    public static class cDBTables { public const string kPatients = "per"; }

    /// <summary>Errors kept in the program's log (the trace output).</summary>
    public static class cDebug
    {
        public static void WriteToLogFile(string Where, System.Exception Err) { System.Diagnostics.Trace.WriteLine(Where + ": " + Err); }
    }

    /// <summary>The custom fields' lists (table listentry, by list name).</summary>
    public static class FieldsListNames { public const string PatNameFields = "PatNameFields"; }

    public static class CustomFieldDefs
    {
        public static bool HasAnyEntries(string ListName)
        {
            return SQL.Table("SELECT 1 FROM listentry WHERE list = {0} LIMIT 1", CommandFlags.Parameters, ListName).Rows.Count > 0;
        }
    }
}
