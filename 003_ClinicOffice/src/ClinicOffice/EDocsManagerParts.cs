using System;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>The log-on as the e-docs manager asks of it: the database the jobs belong to.</summary>
    public static class VWLogon
    {
        public static string UserDatabaseID { get { return SQL.Str("SELECT current_database()"); } }
    }

    /// <summary>The program's state as the e-docs sync asks of it (the rest of the class: AccessHelperParts.cs).</summary>
    public static partial class VWGlobals
    {
        /// <summary>The program's own folder for its working files, in the user's application data.</summary>
        public static string AppDataFolder { get { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ClinicOffice"); } }
        /// <summary>Set when the program runs without its menus (a start for one task): no background sync then.</summary>
        public static bool NoMenuLoad { get; set; }
        /// <summary>Set when the program was started without its windows showing: syncs tell nothing.</summary>
        public static bool StartUpSilent { get; set; }

        public static bool IsMdiChildShowing(string FormName)
        {
            return Application.OpenForms[FormName] != null;
        }
    }

    /// <summary>The logged-on user and the program's modules, as the e-docs manager asks of them.</summary>
    public static class LoginInterface
    {
        public enum PluginsEnum { EDSS_AdvancedDocImporting }

        public class cActiveUser { public string UserID { get { return cGlobals.UserName; } } }
        public static cActiveUser ActiveUser { get; } = new cActiveUser();

        /// <summary>The program loads no plug-in modules: none is loaded.</summary>
        public static bool IsPluginLoaded(PluginsEnum Plugin) { return false; }

        /// <summary>The namespace of the forms added at run time (the program's own).</summary>
        public static string GetExtensionNamespace() { return typeof(LoginInterface).Namespace; }
    }

    /// <summary>Whether reports and designed forms are attached to the menus at run time (the program attaches neither).</summary>
    public static class MenuAttacher
    {
        public static bool RunTimeAttachReports { get; set; }
        public static bool RunTimeAttachFormsDesigner { get; set; }
    }

    /// <summary>Opens a person's record.</summary>
    public static class PatientOpener
    {
        public static void ShowPatientRegisterForm(IWin32Window Owner, long PerID)
        {
            ((cController)cGlobals.MainForm.Controller).ShowEditor(eRecordType.Patient, PerID);
        }
    }

    /// <summary>The program's help pages on the desktop's browser (setting HelpUrl; empty: no help pages).</summary>
    public static class DesktopPages
    {
        private static void Open(string Page)
        {
            if (Properties.Settings.Default.HelpUrl != "")
                System.Diagnostics.Process.Start(Properties.Settings.Default.HelpUrl.TrimEnd('/') + "/" + Page);
        }

        public static void Ready_ToSendDocuments() { Open("ready-to-send-documents"); }
        public static void Ready_ToSendDocuments_Video() { Open("ready-to-send-documents-video"); }
    }

    /// <summary>The flat look's colours.</summary>
    public static class FlatUIForm
    {
        public static Color Color_GrayText() { return SystemColors.GrayText; }
    }
}

namespace ClinicOffice.PatientDocs
{
    /// <summary>Opening what an e-docs job brought into a patient's record.</summary>
    public static class EDocs
    {
        /// <summary>Opens the case the record was imported into (the clinical notes of the patient).</summary>
        public static void AfterLookupEDocsItem(long PerID, long? SessID, long DocID, string Type, long? CasID)
        {
            ((cController)cGlobals.MainForm.Controller).ShowEditor(eRecordType.Patient, PerID);
        }
    }
}
