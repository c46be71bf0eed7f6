namespace ClinicOffice
{
    /// <summary>The diary's range control: the strip of days above the diary (MySchedulerRangeControlClient draws it).</summary>
    public class MyRangeControl : DevExpress.XtraEditors.RangeControl
    {
    }
}
