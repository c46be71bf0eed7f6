namespace DraraTix
{
    /// <summary>The library's grid: a DevExpress grid control that the list editors host.</summary>
    public class cGridControl : DevExpress.XtraGrid.GridControl
    {
    }
}
