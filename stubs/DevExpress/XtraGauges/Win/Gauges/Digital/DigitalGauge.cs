// Stand-in for DevExpress.XtraGauges.Win.Gauges.Digital.DigitalGauge and its background layer
// (DevExpress WinForms suite, not served here): plain components.
using System.ComponentModel;

namespace DevExpress.XtraGauges.Win.Gauges.Digital
{
    public class DigitalGauge : Component
    {
    }

    public class DigitalBackgroundLayerComponent : Component
    {
    }
}
