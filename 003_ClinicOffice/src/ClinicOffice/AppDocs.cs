namespace ClinicOffice
{
    /// <summary>The texts the editors show: the patient memo's text is the option Docs.MemoPatient.</summary>
    public static class AppDocs
    {
        public static string MemoPatient { get { return COLib.LogOn.Clinic_Options.getString("Docs", "MemoPatient"); } }
    }
}
