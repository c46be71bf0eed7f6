namespace ClinicOffice.Common
{
    /// <summary>A chart is about to be, or has been, saved.</summary>
    public delegate void del_cChart_Event(object sender, cChart chart);
}
