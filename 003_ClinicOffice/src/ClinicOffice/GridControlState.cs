namespace ClinicOffice
{
    /// <summary>A grid's saved state (layout, focused row). The task centre declares one and keeps none.</summary>
    public class GridControlState
    {
    }
}
