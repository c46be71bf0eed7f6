// Stand-in for DevExpress.XtraEditors.TextEdit (DevExpress WinForms suite, not served here):
// a WinForms TextBox; its Properties act on the text box itself.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new TextEditProperties(this); }

        public TextEditProperties Properties { get; }
    }

    public class TextEditProperties : ISupportInitialize
    {
        private readonly TextBox box;

        internal TextEditProperties(TextBox box) { this.box = box; }

        public char PasswordChar { get { return box.PasswordChar; } set { box.PasswordChar = value; } }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
