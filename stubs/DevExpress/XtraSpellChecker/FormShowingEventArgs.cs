// Stand-in for DevExpress.XtraSpellChecker.FormShowingEventArgs (DevExpress WinForms suite, not
// served here): the project only names the type in a handler.
using System;

namespace DevExpress.XtraSpellChecker
{
    public class FormShowingEventArgs : EventArgs
    {
    }
}
