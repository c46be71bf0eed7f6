namespace ClinicOffice
{
    /// <summary>A panel an editor docks at its side (journal, SMS chat); it shows the editor's record.</summary>
    public class ucDockSidebar : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>Reads the record's items again.</summary>
        public virtual void RefreshView() { }
    }
}
