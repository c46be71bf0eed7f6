// Stand-in for DevExpress.XtraSpellChecker.BeforeCheckEventArgs (DevExpress WinForms suite, not
// served here): the project only names the type in a handler.
using System;

namespace DevExpress.XtraSpellChecker
{
    public class BeforeCheckEventArgs : EventArgs
    {
    }
}
