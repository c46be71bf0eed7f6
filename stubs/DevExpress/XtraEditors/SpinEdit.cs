// Stand-in for DevExpress.XtraEditors.SpinEdit (DevExpress WinForms suite, not served here):
// a WinForms NumericUpDown; EditValue is its value and Properties act on it.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit() { Properties = new SpinEditProperties(this); }

        public SpinEditProperties Properties { get; }

        private readonly ToolTip m_toolTip = new ToolTip();
        public string ToolTip { get { return m_toolTip.GetToolTip(this); } set { m_toolTip.SetToolTip(this, value); } }

        /// <summary>True when no number is typed in.</summary>
        public bool IsEmpty() { return Text.Trim() == ""; }

        /// <summary>Raised when the value changes.</summary>
        public event EventHandler EditValueChanged { add { ValueChanged += value; } remove { ValueChanged -= value; } }

        public object EditValue
        {
            get { return Value; }
            set
            {
                // No value (null, DBNull) leaves the edit blank.
                if (value == null || value is DBNull) { Text = ""; return; }
                Value = Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(value)));
            }
        }
    }

    public class SpinEditProperties : ISupportInitialize
    {
        private readonly NumericUpDown spin;

        internal SpinEditProperties(NumericUpDown spin) { this.spin = spin; }

        /// <summary>False allows whole numbers only.</summary>
        public bool IsFloatValue { get { return spin.DecimalPlaces > 0; } set { spin.DecimalPlaces = value ? 2 : 0; } }
        public decimal MinValue { get { return spin.Minimum; } set { spin.Minimum = value; } }
        public decimal MaxValue { get { return spin.Maximum; } set { spin.Maximum = value; } }
        public DevExpress.XtraEditors.Repository.MaskProperties Mask { get; } = new DevExpress.XtraEditors.Repository.MaskProperties();
        public DevExpress.Utils.FormatInfo EditFormat { get; } = new DevExpress.Utils.FormatInfo();
        /// <summary>Kept: the wheel and typed length are left to the spin box.</summary>
        public bool AllowMouseWheel { get; set; } = true;
        public int MaxLength { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>A grid column's whole-number editor.</summary>
    public class RepositoryItemSpinEdit : RepositoryItem, System.ComponentModel.ISupportInitialize
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public bool IsFloatValue { get; set; } = true;
        public decimal MaxValue { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
