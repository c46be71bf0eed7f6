namespace ClinicOffice
{
    // The member of the consent panel the person editors call (the rest of the panel is its own file,
    // ucConsentUI.cs; see the README).
    public partial class ucConsentUI : DevExpress.XtraEditors.XtraUserControl
    {
        public long PerID { get; private set; }
        public void UpdateFor(long PerID) { this.PerID = PerID; }

        // The contact editor's calls: the panel shows no consent templates here, so
        // the person's values it is given are kept as they are and no template changes.
        private System.Data.DataTable m_data;
        public void SetDataSource(System.Data.DataTable Values) { m_data = Values; }
        public void SaveToData(System.Data.DataTable Values) { }
        public cPerConsentHelper.ConsentType detectGDPRCheckboxChange(long Category) { return cPerConsentHelper.ConsentType.None; }
        public void UpdateControlLayout() { Visible = m_data != null && Controls.Count > 0; }
    }
}
