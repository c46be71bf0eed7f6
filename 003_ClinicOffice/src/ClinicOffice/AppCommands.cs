using System;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The commands the person editors give the program: each opens the screen of the program that
    /// does the work (an editor through the main form's controller, the diary, the account), or
    /// does it on the database.
    /// </summary>
    public static class AppCommands
    {
        private static cController Controller { get { return cGlobals.MainForm == null ? null : (cController)cGlobals.MainForm.Controller; } }

        /// <summary>Shows the appointment in the diary, on its day.</summary>
        public static void GotoDiaryRecord(long AppID)
        {
            object start = SQL.Scalar("SELECT start FROM appointment WHERE id = {0}", CommandFlags.Parameters, AppID);
            cGlobals.MainForm?.GetDiaryFrame()?.SelectAppointment(AppID, start as DateTime?);
        }

        /// <summary>Shows the diary at the date.</summary>
        public static void GotoDiaryPageAtDate(DateTime Date, PSPlusOrMinus Direction)
        {
            cGlobals.MainForm?.GetDiaryFrame()?.SelectAppointment(0, Date);
        }

        public static void OpenFormForQuickSelfPayment(long PerID) { Controller?.ShowEditor(eRecordType.Payment, "per_id=" + PerID); }
        public static void OpenFormForSelfPayment(long PerID) { Controller?.ShowEditor(eRecordType.Payment, "per_id=" + PerID); }

        /// <summary>Opens a new invoice, payment, credit or quote to the person.</summary>
        public static void StartEntryOfAccTransaction(cAccDocRec.cAccDocType Type, object Doc, long PerID, long CompanyID, cCommandLine CommandLine)
        {
            eRecordType rt = Type == cAccDocRec.cAccDocType.kPayment ? eRecordType.Payment : Type == cAccDocRec.cAccDocType.kCreditNote ? eRecordType.Credit
                : Type == cAccDocRec.cAccDocType.kQuote ? eRecordType.Quote : eRecordType.Invoice;
            Controller?.ShowEditor(rt, "per_id=" + PerID);
        }

        /// <summary>The person's invoices and payments.</summary>
        public static void ViewPatientAccounts(long PerID, pView View) { frmAccBalance.ShowDialogFrmAccBalance((int)PerID, false); }
        /// <summary>The account's charges (the patient editor's unbilled charges link).</summary>
        public static void ViewPatientFinances(long PerID)
        {
            using (frmCharges frm = new frmCharges())
            {
                frm.SetupForAccount(PerID, false);
                frm.ShowDialog();
            }
        }

        /// <summary>Marks the patients deleted, after a question unless Silent.</summary>
        public static void ShredPatients(IntPtr Owner, long[] PerIDs, bool Silent)
        {
            if (!Silent && cError.ShowQuestion("Delete the selected patient records?", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            foreach (long id in PerIDs)
                SQL.Execute("UPDATE per SET deleted = true WHERE id = {0}", CommandFlags.Parameters, id);
        }

        /// <summary>Saves a copy of the patient under a new code; true when one was made.</summary>
        public static bool DuplicatePatient(long PerID)
        {
            cPer per = new cPer(PerID);
            if (!per.IsLoaded) return false;
            per.ID = 0;
            per.Code = cDDECacheController.PatRecordingStatusTable.GetDefaultCode().Code;
            per.SaveRecord();
            return true;
        }

        /// <summary>Merging is done from the patients list (ucGridPatients); here nothing is merged.</summary>
        public static bool MergePatient(Form Owner, long PerID) { return false; }

        /// <summary>The program keeps no roles or online logins to assign.</summary>
        public static void AssignPatientRoles(Form Owner, long PerID) { }
        public static void ManageOnlineLogin(IntPtr Owner, long PerID) { }
    }

    public enum PSPlusOrMinus { Minus, Plus }

    /// <summary>The views of a person's accounts.</summary>
    public enum pView { AllDocs, AllOfPatient, CompanyInvoicesToStaff }

    /// <summary>An accounts document's kinds and states.</summary>
    public class cAccDocRec
    {
        public enum cAccDocType { kInvoice, kPayment, kCreditNote, kQuote }
        public enum cAccDocStatus { kPending, kFinal }
    }

    /// <summary>A command given with a new document.</summary>
    public class cCommandLine
    {
        public string Command;
        public cCommandLine(string Command) { this.Command = Command; }
    }

    public static class cAppObjects { public const string kCmdSetDoc = "SetDoc"; }
}
