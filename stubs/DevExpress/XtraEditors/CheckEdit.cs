// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress WinForms suite, not served here):
// a WinForms CheckBox; its Properties act on the check box itself.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new CheckEditProperties(this); }

        public CheckEditProperties Properties { get; }

        /// <summary>A radio-style edit unchecks the others of its RadioGroupIndex in the same parent.</summary>
        protected override void OnCheckedChanged(System.EventArgs e)
        {
            if (Checked && Properties.CheckStyle == DevExpress.XtraEditors.Controls.CheckStyles.Radio && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckEdit other && other.Properties.CheckStyle == DevExpress.XtraEditors.Controls.CheckStyles.Radio
                        && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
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

        public void BeginInit() { }
        public void EndInit() { }
    }
}
