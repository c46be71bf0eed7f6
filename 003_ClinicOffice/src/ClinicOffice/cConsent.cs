using System;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>The kind of person a consent is asked of.</summary>
    public enum PerCons { Patient, Contact }

    /// <summary>How strongly a missing or expired consent is pointed out; None has no expiry.</summary>
    public enum WarningLevel { None, Warning, Required }

    /// <summary>A consent (a row of the table consent) as the consent mini editor reads and writes it.</summary>
    public class cConsent : cDBBaseRec
    {
        public cConsent(cQADotNetHelper Dataface) : base("consent")
        {
            LoadNewRecordWithDefaults();
        }

        public override eRecordType RecordType { get { return eRecordType.Consent; } }

        public void ReadKey(long id) { Load(id); }

        public string Name { get { return Str("name"); } set { SetField("name", value); } }
        public PerCons PerType { get { return (PerCons)Long("pertype"); } set { SetField("pertype", (int)value); } }
        public WarningLevel WarningLevel { get { return (WarningLevel)Long("warninglevel"); } set { SetField("warninglevel", (int)value); } }
        public string Notes { get { return Str("notes"); } set { SetField("notes", value); } }
        public bool Locked { get { return Row != null && Row["locked"] is bool b && b; } }

        /// <summary>The days a given consent lasts; null when it does not expire.</summary>
        public long? getDurationInDays() { return Row["duration_days"] is DBNull ? (long?)null : Long("duration_days"); }
        public void setDurationInDays(long? Days) { SetField("duration_days", Days.HasValue ? (object)(int)Days.Value : null); }

        /// <summary>A consent needs a name; the message says what is wrong.</summary>
        public void assertValidState()
        {
            if (Name.Trim() == "")
                throw new InvalidOperationException("Please enter a name for the consent.");
        }

        public void SaveToDb()
        {
            SaveRecord();
            cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo(TableName, ID) { Change = cChangeInfo.ChangeType.ctChanged, Type = eChangeType.Updated_ClinicConsent } }, TableName);
        }
    }
}
