using System;
using System.Threading;

namespace PSCommon
{
    /// <summary>Runs a piece of work on its own thread and hands the outcome back to the calling thread.</summary>
    public static class Robust
    {
        /// <summary>What the work gave: the exception it ended with, or null.</summary>
        public class Result
        {
            public object ReturnValue { get; set; }
        }

        public static void ExecThread(DOC Doc, string Title, string ProcessText, string ErrorText, Action<DOC> Work, Action<Result> Done)
        {
            SynchronizationContext caller = SynchronizationContext.Current;
            new Thread(() =>
            {
                var result = new Result();
                try { Work(Doc); }
                catch (Exception ex) { result.ReturnValue = ex; }
                if (caller != null) caller.Post(_ => Done(result), null); else Done(result);
            }) { IsBackground = true, Name = Title }.Start();
        }
    }
}
