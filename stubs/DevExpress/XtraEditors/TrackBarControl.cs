// Stand-in for DevExpress.XtraEditors.TrackBarControl (DevExpress WinForms suite, not served here):
// a WinForms TrackBar; EditValue is its position (an int) and EditValueChanged follows its moves.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TrackBarControl : TrackBar
    {
        public TrackBarControl()
        {
            Properties = new TrackBarProperties(this);
            ValueChanged += (s, e) => EditValueChanged?.Invoke(this, e);
        }

        public event EventHandler EditValueChanged;

        public TrackBarProperties Properties { get; }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Min(Maximum, Math.Max(Minimum, Convert.ToInt32(value))); }
        }
    }

    public class TrackBarProperties
    {
        private readonly TrackBar bar;

        internal TrackBarProperties(TrackBar bar) { this.bar = bar; }

        public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
    }
}
