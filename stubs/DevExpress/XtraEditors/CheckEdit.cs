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
    }

    public class CheckEditProperties : ISupportInitialize
    {
        private readonly CheckBox box;

        internal CheckEditProperties(CheckBox box) { this.box = box; }

        public string Caption { get { return box.Text; } set { box.Text = value; } }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
