// Stand-in for DevExpress.XtraEditors.ProgressBarControl (DevExpress WinForms suite, not served
// here): a WinForms ProgressBar; Position is its value, Properties hold its range and step.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Position is clamped into Minimum..Maximum. ShowTitle is only stored here, whereas DevExpress
    /// draws the position text on the bar.
    /// </summary>
    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new ProgressBarProperties(this); }

        public ProgressBarProperties Properties { get; }

        public int Position
        {
            get { return Value; }
            set { Value = Math.Min(Maximum, Math.Max(Minimum, value)); }
        }
    }

    public class ProgressBarProperties : ISupportInitialize
    {
        private readonly ProgressBar bar;

        internal ProgressBarProperties(ProgressBar bar) { this.bar = bar; }

        public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
        public int Step { get { return bar.Step; } set { bar.Step = value; } }
        public bool ShowTitle { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
