using System;

namespace PracticeManager
{
    /// <summary>
    /// The log manager: writes to the program's log (COLib.CO.Log).
    /// </summary>
    public static class LM
    {
        public static void AddToLog(Exception Ex)
        {
            COLib.CO.Log(Ex.ToString());
        }
    }
}
