namespace ClinicOffice
{
    using System;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using CO_DB;

    /// <summary>
    /// The e-docs jobs as the e-docs manager works them: each job (table eds_job) is a patient's documents sent
    /// through the e-doc server (settings EDocsServerAddress, EDocsWebcode, EDocsCustRef; no address: the server
    /// is off). A job waits for the patient (PendingAwaitingEDocs) until the server reports it further; a sync
    /// reads the statuses of the database's jobs from the server into the table.
    /// </summary>
    public static partial class EDS
    {
        /// <summary>The services that make a new job from one of a patient's archived notes.</summary>
        public static class eJobID
        {
            public const int SendJobFromArchivedNote_GeneralLetter = 1;
            public const int SendJobFromArchivedNote_MedicalLegalLetter = 2;
            public const int SendJobFromArchivedNote_StandardTemplate = 3;
            public const int SendJobFromArchivedNote_Dextercare = 4;
            public const int SendJobFromArchivedNote_GeneralPsychotherapyNote = 5;
        }

        /// <summary>Copies what the server says of a job into the job's row.</summary>
        public class RowCopier
        {
            public void Copy(JobInfo Info, DataRow Row)
            {
                Row["Status"] = Info.JobStatus.ToString();
            }
        }

        /// <summary>Only one sync with the server at a time.</summary>
        public static readonly ZenleVo.AppHelpers.cSemaphore SyncSemaphore = new ZenleVo.AppHelpers.cSemaphore();

        private static Properties.Settings Settings { get { return Properties.Settings.Default; } }

        public static bool EDocsServer_Enabled()
        {
            return !string.IsNullOrEmpty(Settings.EDocsServerAddress);
        }

        public static EDocsServerClient GetEDocsServerClient()
        {
            return new EDocsServerClient(new BasicHttpBinding(), new EndpointAddress(Settings.EDocsServerAddress));
        }

        /// <summary>The database's jobs (one patient's, when given), newest first, with the patient's name.</summary>
        public static Task<DataTable> async_GetDocs(string DatabaseID, long? PerID)
        {
            return Task.Run(() => SQL.Table("SELECT j.docid AS \"DocID\", j.alertnid AS \"AlertNID\", j.per_id AS \"PerID\", " +
                "trim(p.firstname || ' ' || p.lastname) AS \"Patient\", j.jobname AS \"JobName\", j.description AS \"Description\", " +
                "j.status AS \"Status\", j.created_on AS \"CreatedOn\" FROM eds_job j JOIN per p ON p.id = j.per_id " +
                "WHERE CAST({0} AS bigint) IS NULL OR j.per_id = {0} ORDER BY j.docid DESC", CommandFlags.Parameters, (object)PerID ?? DBNull.Value));
        }

        /// <summary>The statuses the last sync stored are in the table already; the copier brings a later one in.</summary>
        public static void SyncDocsJobTable(DataTable Table, long? PerID, out RowCopier Copier)
        {
            Copier = new RowCopier();
        }

        /// <summary>A new job for the patient (of the service, when given); false with the reason when there is no patient.</summary>
        private static DialogResult NewJob(IWin32Window Owner, long? PerID, string JobName, out int? JobCode)
        {
            JobCode = null;
            if (PerID == null)
            {
                MessageBox.Show(Owner, "Please choose the patient the e-docs are for.", "New e-docs", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return DialogResult.Cancel;
            }
            JobCode = Convert.ToInt32(SQL.Scalar("WITH n AS (INSERT INTO eds_notificationcenter (message) VALUES ('New e-docs: ' || {1}) RETURNING id) " +
                "INSERT INTO eds_job (per_id, jobname, alertnid) SELECT {0}, {1}, id FROM n RETURNING docid", CommandFlags.Parameters, PerID.Value, JobName));
            return DialogResult.OK;
        }

        public static DialogResult ShowEDocsSetupManager(IWin32Window Owner, long? PerID, object Template, out int? JobCode, out int? NavSessID, int? ServiceJobCode)
        {
            NavSessID = null;
            return NewJob(Owner, PerID, ServiceJobCode == null ? "E-docs" : "Service " + ServiceJobCode, out JobCode);
        }

        public static bool NewJobFromArchivedNote(IWin32Window Owner, long? PerID, int JobCode, out int? NewJobCode, out int? NavSessID)
        {
            NavSessID = null;
            string[] names = { "", "General letter", "Medical legal letter", "Standard template", "Dextercare", "General psychotherapy note" };
            return NewJob(Owner, PerID, names[JobCode], out NewJobCode) == DialogResult.OK;
        }

        /// <summary>The New menu: a job from one of the archived-note kinds, or a plain one.</summary>
        public static ToolStripDropDown NewJob_GetSubMenuForServices(long? PerID, Action<object, int?> OnNew, string FormsNamespace, string Unused = null, string TableName = null)
        {
            var menu = new ToolStripDropDownMenu();
            menu.Items.Add("E-docs", null, (s, e) => OnNew(s, null));
            string[] names = { "General letter", "Medical legal letter", "Standard template", "Dextercare", "General psychotherapy note" };
            for (int i = 0; i < names.Length; i++)
            {
                int code = i + 1;
                menu.Items.Add("From archived note: " + names[i], null, (s, e) => OnNew(s, code));
            }
            return menu;
        }

        /// <summary>Removes the job from the server (when it is on) and from the table.</summary>
        public static bool DeleteJob(int JobCode, out string ErrorMsg)
        {
            ErrorMsg = "";
            if (EDocsServer_Enabled())
                using (EDocsServerClient client = GetEDocsServerClient())
                {
                    ResultResponse res = client.DeleteJob(Settings.EDocsWebcode, Settings.EDocsCustRef, JobCode);
                    if (!res.Success)
                    {
                        ErrorMsg = res.ErrorMsg;
                        return false;
                    }
                }
            SQL.Execute("DELETE FROM eds_job WHERE docid = {0}", CommandFlags.Parameters, JobCode);
            return true;
        }

        /// <summary>Reads the statuses of the database's jobs from the server into the table; tells when it cannot.</summary>
        public static bool SyncEDocsWithEDocsServer()
        {
            string error = Sync();
            if (error != null)
                MessageBox.Show("Could not synchronise with the e-docs server: " + error, "E-Docs", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return error == null;
        }

        public static void SyncEDocsWithEDocsServerForAutomation(bool Unused1, bool Unused2)
        {
            Sync();
        }

        private static string Sync()
        {
            try
            {
                GetAllJobInfosResponse res;
                using (EDocsServerClient client = GetEDocsServerClient())
                    res = client.GetAllJobInfos(Settings.EDocsWebcode, Settings.EDocsCustRef, VWLogon.UserDatabaseID);
                if (!res.Success) return res.ErrorMsg;
                var copier = new RowCopier();
                DataTable jobs = SQL.Table("SELECT docid, status FROM eds_job");
                foreach (JobInfo info in res.Jobs ?? new JobInfo[0])
                    foreach (DataRow row in jobs.Select("docid = " + info.JobCode))
                    {
                        copier.Copy(info, row);
                        SQL.Execute("UPDATE eds_job SET status = {0} WHERE docid = {1}", CommandFlags.Parameters, row["Status"], info.JobCode);
                    }
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
