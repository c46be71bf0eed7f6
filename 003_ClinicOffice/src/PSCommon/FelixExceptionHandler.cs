using System;
using System.Windows.Forms;

namespace PSCommon
{
    /// <summary>
    /// Handles an exception that a screen caught: it goes to the program's exception handler, which
    /// shows it and offers the error report (frmErrorSend).
    /// </summary>
    public static class FelixExceptionHandler
    {
        public static void HandleGeneralException(Control Owner, Exception Ex)
        {
            if (ClinicOffice.Program.ExceptionHandler != null)
                ClinicOffice.Program.ExceptionHandler.HandleException(Ex);
            else
                MessageBox.Show(Owner, Ex.Message, ClinicOffice.cErrors.CO_ERROR_DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
