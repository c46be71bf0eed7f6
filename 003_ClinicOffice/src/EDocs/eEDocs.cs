namespace ClinicOffice
{
    /// <summary>The kind of document an e-doc job carries (cEDocs_DocMeta.DocType).</summary>
    public enum eEDocs_DocType
    {
        Letter,
        Form
    }

    /// <summary>Where a returned e-document is filed; the places frmSaveDocsToPer offers.</summary>
    public enum eEDocs_SaveLocation
    {
        Undefined = 0,
        PatientDocs = 1,
        PatientCN_Pt = 2,
        PatientCN_Case = 3,
        PatientCN_Sess = 4
    }
}
