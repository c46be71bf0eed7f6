namespace ClinicOffice
{
    /// <summary>
    /// A plug-in's own panel beside a person's journal. The journal sidebar only holds one (its
    /// PluginAuxPerSidebar); no plug-in here supplies one.
    /// </summary>
    public class ucAuxPerSidebar : DevExpress.XtraEditors.XtraUserControl
    {
    }
}
