using System;
using System.Diagnostics;

namespace ZenleVo
{
    /// <summary>
    /// The program's error log: each entry is a code naming the place, with the message or the
    /// exception that happened there, written to the trace listeners with the time.
    /// </summary>
    public static class ErrorMsgLog
    {
        public static void Add(string Code)
        {
            Add(Code, "");
        }

        public static void Add(string Code, string Message)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " error " + Code + (Message == "" ? "" : ": " + Message));
        }

        public static void Add(string Code, Exception ex)
        {
            Add(Code, ex.ToString());
        }
    }

    /// <summary>Information lines of the program's log (i: information), written to the trace listeners.</summary>
    public static class Log
    {
        public static void i(string Message)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + Message);
        }
    }
}
