namespace ClinicOffice
{
    /// <summary>
    /// The forms a frame opens on through DraraTix.Frame.Open.
    /// </summary>
    public enum Forms { DatasheetMenu, ImportExport }
}
