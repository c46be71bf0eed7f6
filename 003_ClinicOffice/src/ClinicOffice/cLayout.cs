namespace ClinicOffice
{
    /// <summary>A stored screen layout; cLayoutHelper can place its image on a layout.</summary>
    public class cLayout
    {
    }
}
