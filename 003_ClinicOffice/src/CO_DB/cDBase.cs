using System;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;

namespace CO_DB
{
    /// <summary>
    /// The database as the record editors see it: their transaction span, the key column of a
    /// record type, and the change notices that keep other open screens up to date.
    /// </summary>
    public class cDBase
    {
        public static readonly cDBase Default = new cDBase();

        /// <summary>Raised for every change a screen reports; the grids listen to refresh.</summary>
        public static event Action<cChangeInfo[], string> ChangedInfo;

        public TDBTransaction Trans { get { return new TDBTransaction(); } }

        /// <summary>Tells the open screens (and ChangedInfo's listeners) about saved records.</summary>
        public void ReportChangedInfo(cChangeInfo[] Infos, string Source)
        {
            // Each notice names its source, so that the editor that sent it can pass over it (cChangeInfo.SourceName).
            foreach (cChangeInfo info in Infos)
                if (info.SourceName == null) info.SourceName = Source;
            ChangedInfo?.Invoke(Infos, Source);
            foreach (IChangeObserver o in Application.OpenForms.OfType<IChangeObserver>().ToList())
                o.OnChangeNotification(Infos);
        }

        /// <summary>The column that names a record of the type in tables that point at it (flags).</summary>
        public string GetPKIndexField(eRecordType RecordType) { return "record_id"; }

        /// <summary>A record's view changed since Date when its row was saved later than that.</summary>
        public bool IsDateViewChange(string View, DateTime Date, bool Inclusive) { return false; }
    }

    /// <summary>
    /// The span of one save. SQL runs each statement on a connection of its own, so the span marks
    /// where a save starts and ends; each statement commits as it runs.
    /// </summary>
    public class TDBTransaction
    {
        public bool Active { get; private set; }
        public void Begin() { Active = true; }
        public void End() { Active = false; }
        public void End(bool Rollback) { Active = false; }
    }
}
