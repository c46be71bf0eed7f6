using System.Collections.Generic;
using System.IO;
using CO_DB;
using DevExpress.XtraScheduler;
using PracticeManager;

namespace ClinicOffice
{
    /// <summary>The members of the Outlook sync window that its form file uses and does not hold.</summary>
    public partial class frmCalendarOutlookSync
    {
        private readonly cConnection cn = cConnection.Default;

        /// <summary>The Outlook exchange's cache of item ids, in the user's ClinicOffice folder.</summary>
        private string XmlCachePath { get { return Files.CompleteUserPath("OutlookSyncCache.xml"); } }

        /// <summary>Statements to run after an import or export; none are queued by this window.</summary>
        private List<string> PostImportSQL { get { return null; } }
        private List<string> PostExportSQL { get { return m_postExportSQL; } }

        /// <summary>
        /// The storage the synchronizers exchange holds the appointments read: one a row of tblApps, its
        /// text the description and, in its notes, the diary id that the import looks for.
        /// </summary>
        private void BindStorage()
        {
            AppointmentMappings m = schedulerStorage1.Appointments.Mappings;
            m.AppointmentId = idx_id < 0 ? "" : tblApps.Columns[idx_id].ColumnName;
            m.Start = "start";
            m.End = "finish";
            m.Subject = "description";
            m.Description = "id";
            m.ResourceId = "staff_id";
            schedulerStorage1.Appointments.DataSource = tblApps;
        }

        /// <summary>An appointment imported for a diary record: the record takes its times and text and is saved.</summary>
        private void SetupImportedApp(Appointment apt, ref SchedulerStorage Storage)
        {
            var app = (cApp)apt.Tag;
            app.SetField("start", apt.Start);
            app.SetField("finish", apt.End);
            app.SetField("description", apt.Subject);
            app.SaveRecord();
        }
    }
}
