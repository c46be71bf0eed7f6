// Stand-in for DevExpress.XtraEditors.RangeTrackBarControl (DevExpress WinForms suite, not served
// here): a WinForms TrackBar whose EditValue is a TrackBarRange; the bar's thumb moves the range's
// upper end, and EditValueChanged follows each change.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RangeTrackBarControl : TrackBar
    {
        private TrackBarRange range = new TrackBarRange(0, 0);

        public RangeTrackBarControl()
        {
            Properties = new RangeTrackBarProperties(this);
            ValueChanged += (s, e) => { if (range.Maximum != Value) EditValue = new TrackBarRange(Math.Min(range.Minimum, Value), Value); };
        }

        public event EventHandler EditValueChanged;

        public RangeTrackBarProperties Properties { get; }

        public object EditValue
        {
            get { return range; }
            set
            {
                range = (TrackBarRange)value;
                Value = Math.Min(Maximum, Math.Max(Minimum, range.Maximum));
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class RangeTrackBarProperties : ISupportInitialize
    {
        private readonly TrackBar bar;

        internal RangeTrackBarProperties(TrackBar bar) { this.bar = bar; }

        public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
        public int Middle { get; set; }
        public int SelectionMinimum { get; set; }
        public bool ShowLabels { get; set; }
        public bool ShowLargeTicks { get { return bar.TickStyle != TickStyle.None; } set { bar.TickStyle = value ? TickStyle.BottomRight : TickStyle.None; } }
        public bool ShowSmallTicks { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The two ends of a range track bar's selection.</summary>
    public struct TrackBarRange
    {
        public TrackBarRange(int minimum, int maximum) { Minimum = minimum; Maximum = maximum; }

        public int Minimum { get; set; }
        public int Maximum { get; set; }
    }
}
