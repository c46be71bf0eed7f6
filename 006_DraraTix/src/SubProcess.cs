using System;
using System.Collections.Generic;
using System.Threading;

namespace DraraTixUserControl
{
    /// <summary>
    /// Work queued to run on the user interface thread once the current event is done (a page that has just
    /// rendered, say). The same work queued again under the same id before it ran runs once.
    /// </summary>
    public static class SubProcess
    {
        /// <summary>What a control's DispatchUniqueAction does when its action is still running.</summary>
        public enum eSubProcessLogic { WaitIfRunning, SkipIfRunning }

        private static readonly HashSet<KeyValuePair<Action, Guid>> s_queued = new HashSet<KeyValuePair<Action, Guid>>();

        public static void AddProcess(Action Work)
        {
            AddProcess(Work, Guid.NewGuid());
        }

        public static void AddProcess(Action Work, Guid ID)
        {
            var key = new KeyValuePair<Action, Guid>(Work, ID);
            SynchronizationContext ui = SynchronizationContext.Current;
            if (ui == null)
            {
                Work();
                return;
            }
            lock (s_queued)
                if (!s_queued.Add(key))
                    return;
            ui.Post(_ =>
            {
                lock (s_queued)
                    s_queued.Remove(key);
                Work();
            }, null);
        }
    }
}
