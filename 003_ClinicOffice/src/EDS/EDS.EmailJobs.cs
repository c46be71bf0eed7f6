namespace ClinicOffice
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using CO_DB;

    /// <summary>
    /// The e-doc service's mail jobs (table eds_emailjoboutbox), as the e-mail outbox lists and works them: a job waits
    /// (Locked 0) until a computer sends it; the computer writes its name (AuHostName) and Locked 1 while it sends, removes
    /// the job once it is sent, and leaves it with Locked 2 and the error when it is not. Retry All (the query
    /// EDS_EmailJobOutbox_RetryAll) sets every job waiting again.
    /// </summary>
    public static partial class EDS
    {
        public static DataTable GetEmailJobOutbox()
        {
            return SQL.Table("SELECT emailjobid AS \"EmailJobID\", createdon AS \"CreatedOn\", mailfrom AS \"MailFrom\", mailto AS \"MailTo\", " +
                "subject AS \"Subject\", auhostname AS \"AuHostName\", locked AS \"Locked\", lasterror AS \"LastError\" FROM eds_emailjoboutbox ORDER BY emailjobid");
        }

        public static bool DeleteEmailJob(long EmailJobID, out string ErrorMsg)
        {
            ErrorMsg = "";
            if (SQL.Execute("DELETE FROM eds_emailjoboutbox WHERE emailjobid = {0}", CommandFlags.Parameters, EmailJobID) == 1)
                return true;
            ErrorMsg = "the job " + EmailJobID + " is no longer in the outbox";
            return false;
        }

        /// <summary>Sends the job now, whatever its state.</summary>
        public static void RetryEmailJob(long EmailJobID)
        {
            DataTable job = SQL.Table("UPDATE eds_emailjoboutbox SET locked = 1, auhostname = {0} WHERE emailjobid = {1} " +
                "RETURNING emailjobid, mailfrom, mailto, subject, body", CommandFlags.Parameters, SystemInformation.ComputerName, EmailJobID);
            foreach (DataRow row in job.Rows)
                SendEmailJob(row);
        }

        /// <summary>Sends every waiting job.</summary>
        public static void STATIC_SendAllFromOutbox()
        {
            DataTable jobs = SQL.Table("UPDATE eds_emailjoboutbox SET locked = 1, auhostname = {0} WHERE locked = 0 " +
                "RETURNING emailjobid, mailfrom, mailto, subject, body", CommandFlags.Parameters, SystemInformation.ComputerName);
            foreach (DataRow row in jobs.Rows)
                SendEmailJob(row);
        }

        private static void SendEmailJob(DataRow Job)
        {
            try
            {
                COLib.cEmail.SendEmailToOne(Convert.ToString(Job["body"]), Convert.ToString(Job["mailfrom"]), Convert.ToString(Job["mailto"]), Convert.ToString(Job["subject"]));
                SQL.Execute("DELETE FROM eds_emailjoboutbox WHERE emailjobid = {0}", CommandFlags.Parameters, Job["emailjobid"]);
            }
            catch (Exception ex)
            {
                SQL.Execute("UPDATE eds_emailjoboutbox SET locked = 2, lasterror = {0} WHERE emailjobid = {1}", CommandFlags.Parameters, ex.Message, Job["emailjobid"]);
            }
        }
    }
}
