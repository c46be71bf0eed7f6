using System;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice.ReportForms
{
    /// <summary>The form helpers the list editors call: form captions, new list ids, table caches.</summary>
    public static class ag
    {
        public static string GetForm(FormIDs Form) { return Form == FormIDs.Form_9200 ? "Custom Lists" : Form.ToString(); }

        /// <summary>A new id for a custom list.</summary>
        public static long NewUID() { return Convert.ToInt64(SQL.Scalar("SELECT nextval(pg_get_serial_sequence('list_form', 'idu'))")); }

        /// <summary>Tables are read from the database each time: there is no cache to open or close.</summary>
        public static void OpenTableCache(string TableName) { }
        public static void CloseTableCache(string TableName) { }
    }

    public enum FormIDs { Form_9200 = 9200 }

    /// <summary>The lists are read from the database as they are used, so there are no enums to fetch again.</summary>
    public static class uf2
    {
        public static bool ReFetchEnums(Form Owner) { return false; }
    }

    public enum MsgBoxAlertIDs { idAlert_Restart }

    public static class StandardAlerts
    {
        public static void WarnUserToLogOut(Form Owner, MsgBoxAlertIDs Alert)
        {
            cError.ShowWarning("Please log out and in again for the change to take effect.", Owner.Text);
        }
    }

    /// <summary>Tells the program's open windows that the custom lists changed.</summary>
    public static class UIShell
    {
        public static void ExecRefresh(Form Sender, object Args)
        {
            cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo("List_Form", 0) }, Sender.Name);
        }
    }
}
