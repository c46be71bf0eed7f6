namespace ClinicOffice
{
    /// <summary>A stored screen layout; cLayoutHelper can place its image on a layout.</summary>
    public class cLayout
    {
        /// <summary>The layout's file name, or its XML itself.</summary>
        public string XMLRawFileNameOrString = "";
    }
}
