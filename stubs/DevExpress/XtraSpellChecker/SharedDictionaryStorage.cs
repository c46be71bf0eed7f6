// Stand-in for DevExpress.XtraSpellChecker.SharedDictionaryStorage (DevExpress WinForms suite, not
// served here): a plain component; the project only holds one in a field.
using System.ComponentModel;

namespace DevExpress.XtraSpellChecker
{
    public class SharedDictionaryStorage : Component
    {
    }
}
