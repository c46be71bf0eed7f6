namespace ClinicOffice
{
    /// <summary>
    /// A chart saved for a grid's data. The grid frames' chart handlers name it; the charts come in
    /// with the reports issue, which fills this class.
    /// </summary>
    public class cChart
    {
    }
}
