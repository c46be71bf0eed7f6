// Stand-in for DevExpress.XtraSpellChecker.HunspellDictionary (DevExpress WinForms suite, not served
// here): the project only names the type.
namespace DevExpress.XtraSpellChecker
{
    public class HunspellDictionary
    {
    }
}
