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

        public object EditValue { get { return Checked; } set { Checked = value is bool && (bool)value; } }

        protected override void OnCheckedChanged(System.EventArgs e)
        {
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

        public void BeginInit() { }
        public void EndInit() { }
    }
}
