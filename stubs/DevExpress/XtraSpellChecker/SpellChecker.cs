// Stand-in for DevExpress.XtraSpellChecker.SpellChecker (DevExpress WinForms suite, not served here):
// a plain component; the project only holds checkers in fields.
using System.ComponentModel;

namespace DevExpress.XtraSpellChecker
{
    public class SpellChecker : Component
    {
        public SpellChecker() { }
        public SpellChecker(IContainer container) { container?.Add(this); }
        /// <summary>The control whose editors are checked (none: nothing is checked).</summary>
        public System.Windows.Forms.Control ParentContainer { get; set; }
    }
}
