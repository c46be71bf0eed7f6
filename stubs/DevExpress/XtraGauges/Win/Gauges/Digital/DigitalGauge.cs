// Stand-in for DevExpress.XtraGauges.Win.Gauges.Digital.DigitalGauge and its background layer
// (DevExpress WinForms suite, not served here): plain components. A digital gauge added to a
// GaugeControl's Gauges shows its Text there, in the colour of its AppearanceOn.ContentBrush.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Drawing;

namespace DevExpress.XtraGauges.Win.Gauges.Digital
{
    public class DigitalGauge : Component, IGauge
    {
        private string m_text = "";
        public GaugeControl Owner { get; set; }
        public string Name { get; set; }
        public Rectangle Bounds { get; set; }
        public int DigitCount { get; set; }
        public List<DigitalBackgroundLayerComponent> BackgroundLayers { get; } = new List<DigitalBackgroundLayerComponent>();
        public DigitalGaugeAppearance AppearanceOn { get; }
        public DisplaySettingsObject DisplaySettings { get; } = new DisplaySettingsObject();

        /// <summary>Where the text stands in the display, and each digit in its cell.</summary>
        public class DisplaySettingsObject
        {
            public DevExpress.Utils.HorzAlignment HorizontalAlignment { get; set; }
            public DigitSettingsObject DigitSettings { get; } = new DigitSettingsObject();
        }

        public class DigitSettingsObject
        {
            public DevExpress.Utils.HorzAlignment DigitHorizontalAlignment { get; set; }
        }

        public DigitalGauge() { AppearanceOn = new DigitalGaugeAppearance(this); }

        public string Text
        {
            get { return m_text; }
            set { m_text = value ?? ""; if (Owner != null) Owner.Text = m_text; }
        }

        public class DigitalGaugeAppearance
        {
            private readonly DigitalGauge m_gauge;
            private SolidBrushObject m_brush;
            internal DigitalGaugeAppearance(DigitalGauge Gauge) { m_gauge = Gauge; }
            public SolidBrushObject ContentBrush
            {
                get { return m_brush; }
                set { m_brush = value; if (value != null && m_gauge.Owner != null) m_gauge.Owner.ForeColor = value.Color; }
            }
        }
    }

    public class DigitalBackgroundLayerComponent : Component
    {
        public string Name { get; set; }
        public LineStyle BorderLineStyle { get; } = new LineStyle();
        public Color BorderColor { get; set; }
        public int ShadowThickness { get; set; }

        public class LineStyle
        {
            public int Thickness { get; set; }
        }
    }
}
