using System;
using System.Linq;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice.ReportForms
{
    /// <summary>The form helpers the list editors call: form captions, new list ids, table caches.</summary>
    public static class ag
    {
        public static string GetForm(FormIDs Form)
        {
            return Form == FormIDs.Form_9200 ? "Custom Lists" : Form == FormIDs.Form_1508 ? "Open" : Form == FormIDs.Form_8000 ? "Promotions"
                : Form == FormIDs.Form_1201 ? "Custom Field" : Form == FormIDs.Form_1204 ? "Check box" : Form.ToString();
        }

        /// <summary>The list and field a custom field's list is edited for (frmCustomFieldEditor's Custom lists link).</summary>
        public static string Startup_Custom_Field_List = "", Startup_Custom_Field_Name = "";

        /// <summary>A field name as a column can take it: lower case, letters, digits and underscores only.</summary>
        public static string CleanFieldName(string Name)
        {
            return new string((Name ?? "").ToLowerInvariant().Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
        }

        /// <summary>A clean field name that starts with a letter.</summary>
        public static bool IsValidFieldName(string Name)
        {
            return !string.IsNullOrEmpty(Name) && char.IsLetter(Name[0]) && Name == CleanFieldName(Name);
        }

        /// <summary>The promotions page that frmPromo offers to open in the browser (setting PromoUrl; empty: none).</summary>
        public static string csPromo { get { return Properties.Settings.Default.PromoUrl; } }

        /// <summary>The program's message of that id.</summary>
        public static string GetMessage(MessageIDs Message)
        {
            return Message == MessageIDs.Message_2250 ? "Please choose the staff member(s) the task is for." : Message.ToString();
        }

        /// <summary>The name of the common database's connection (the program's one connection, CO_DB.SQL).</summary>
        public const string csnPSCommon = "PSCommon";

        /// <summary>How long a reminder is snoozed when no time is chosen.</summary>
        public const int DefaultSnoozeMinutes = 15;

        /// <summary>Lists the staff members (id, name) to choose from; with All, a first row "All" of id 0.</summary>
        public static void FillStaffToEdit(DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit Properties, bool All)
        {
            System.Data.DataTable staff = SQL.Table("SELECT id, name FROM staff ORDER BY name");
            if (All) staff.Rows.InsertAt(staff.Rows.Add(0L, "All"), 0);
            Properties.DataSource = staff;
            Properties.ValueMember = "id";
            Properties.DisplayMember = "name";
        }

        /// <summary>A new id for a custom list.</summary>
        public static long NewUID() { return Convert.ToInt64(SQL.Scalar("SELECT nextval(pg_get_serial_sequence('list_form', 'idu'))")); }

        /// <summary>Tables are read from the database each time: there is no cache to open or close.</summary>
        public static void OpenTableCache(string TableName) { }
        public static void CloseTableCache(string TableName) { }
    }

    public enum FormIDs { Form_1201 = 1201, Form_1204 = 1204, Form_1508 = 1508, Form_8000 = 8000, Form_9200 = 9200 }

    /// <summary>The desktop tasks UIShell opens: 85000 the custom lists.</summary>
    public enum AppTaskIDs { Task_85000 = 85000 }

    public enum MessageIDs { Message_2250 = 2250 }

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
        /// <summary>Opens the task's form as a dialog (the custom lists: frmCustomListsEditor) and gives its result.</summary>
        public static DialogResult ShowDesktopForm(AppTaskIDs Task, object Owner, object Args)
        {
            using (var frm = new frmCustomListsEditor())
                return frm.ShowDialog();
        }

        public static void ExecRefresh(Form Sender, object Args)
        {
            cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo("List_Form", 0) }, Sender.Name);
        }
    }
}
