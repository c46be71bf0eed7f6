// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress WinForms suite, not served here):
// a WinForms CheckBox whose EditValue is its check; its Properties act on the check box itself.
// Check edits of one radio group index on one parent act as radio buttons: checking one unchecks
// the others.
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new CheckEditProperties(this); }

        public CheckEditProperties Properties { get; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
        /// <summary>Whether a layout control sizes the box to its caption; the box keeps its own size.</summary>
        public bool AutoSizeInLayoutControl { get; set; }

        public object EditValue { get { return Checked; } set { Checked = value is bool && (bool)value; } }

        /// <summary>Raised as the check changes, with the new value; a handler that cancels it puts the old one back.</summary>
        public event Controls.ChangingEventHandler EditValueChanging;
        private bool m_reverting;

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            if (m_reverting) return;
            var changing = new Controls.ChangingEventArgs(!Checked, Checked);
            EditValueChanging?.Invoke(this, changing);
            if (changing.Cancel)
            {
                m_reverting = true;
                Checked = !Checked;
                m_reverting = false;
                return;
            }
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (CheckEdit other in Parent.Controls.OfType<CheckEdit>())
                    if (other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                        other.Checked = false;
            base.OnCheckedChanged(e);
        }
    }

    public class CheckEditProperties : ISupportInitialize
    {
        private readonly CheckBox box;

        internal CheckEditProperties(CheckBox box) { this.box = box; }

        public string Caption { get { return box.Text; } set { box.Text = value; } }
        public Controls.CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public Controls.CheckBoxOptions CheckBoxOptions { get; } = new Controls.CheckBoxOptions();
        /// <summary>Far puts the box at the right of the caption.</summary>
        public DevExpress.Utils.HorzAlignment GlyphAlignment
        {
            get { return box.CheckAlign == System.Drawing.ContentAlignment.MiddleRight ? DevExpress.Utils.HorzAlignment.Far : DevExpress.Utils.HorzAlignment.Near; }
            set { box.CheckAlign = value == DevExpress.Utils.HorzAlignment.Far ? System.Drawing.ContentAlignment.MiddleRight : System.Drawing.ContentAlignment.MiddleLeft; }
        }
        /// <summary>A read-only box does not change when clicked.</summary>
        public bool ReadOnly { get { return !box.AutoCheck; } set { box.AutoCheck = !value; } }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public void BeginInit() { }
        public void EndInit() { }
    }
}
