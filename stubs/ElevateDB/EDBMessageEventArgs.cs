// Stand-in for the outside ElevateDB data provider's EDBMessageEventArgs (no registry here serves
// ElevateDB): the message that a database command (repair, optimise) logs as it runs.
using System;

namespace Elevate.ElevateDB.Data
{
    public class EDBMessageEventArgs : EventArgs
    {
        public EDBMessageEventArgs(string Message)
        {
            this.Message = Message;
        }

        /// <summary>The text of the logged message.</summary>
        public string Message { get; private set; }
    }
}
