// Stand-in for DevExpress.XtraGauges.Base.IGauge (DevExpress WinForms suite, not served here): a gauge
// that a GaugeControl holds in its Gauges.
namespace DevExpress.XtraGauges.Base
{
    public interface IGauge
    {
        DevExpress.XtraGauges.Win.GaugeControl Owner { get; set; }
    }
}
