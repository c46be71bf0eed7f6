// Stand-in for DevExpress.XtraSpellChecker.SpellChecker (DevExpress WinForms suite, not served here):
// a plain component; the project only holds checkers in fields.
using System.ComponentModel;

namespace DevExpress.XtraSpellChecker
{
    public class SpellChecker : Component
    {
    }
}
