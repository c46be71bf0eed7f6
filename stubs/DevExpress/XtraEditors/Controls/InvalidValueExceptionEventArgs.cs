// Stand-in for DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs (DevExpress WinForms
// suite, not served here): an edited value that was refused, and what the control does about it.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; }
        public string ErrorText { get; set; }
        public object Value { get; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }
}
