/*
 * Start overloads begin working status from a message, optional maximum, control or show-form
 * flag, returning an IDisposable.
 */
using System;

namespace CO_Plugin
{
    public interface IWorking
    {
        IDisposable Start(string Msg);
        IDisposable Start(string Msg, System.Windows.Forms.Control WorkingControl);
        IDisposable Start(string Msg, int Max);
        /// <summary>
        /// A call with only Msg and a control binds to the overload above.
        /// </summary>
        IDisposable Start(string Msg, System.Windows.Forms.Control WorkingControl, bool? ShowWorkingForm = null);
        IDisposable Start(string Msg, int Max, System.Windows.Forms.Control WorkingControl, bool? ShowWorkingForm = null);

        void Finish();
        void Clear();
        void Step();
    }
}
