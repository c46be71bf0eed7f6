namespace ClinicOffice
{
    // The members of the documents tab the person editors call (its own files, ucDocsAndFiles.cs and
    // .Designer.cs, are not in the build yet; see the README).
    public partial class ucDocsAndFiles : DevExpress.XtraEditors.XtraUserControl
    {
        public void DoRefreshView() { Refresh(); }
        /// <summary>A new record has no documents yet.</summary>
        public void PostNewRecord() { DoRefreshView(); }
        public void SelectAllFolders() { }
    }
}
