using System;
using System.Collections.Generic;

namespace ClinicOffice
{
    /// <summary>
    /// The registry of the program's script events: a script is kept a class and event (table user_scripts);
    /// the terminate class holds the script run when the program ends.
    /// </summary>
    public static class ScriptManager
    {
        public const string EventClassTerminate = "Terminate";

        private static readonly List<ScriptEvent> m_events = new List<ScriptEvent>();

        /// <summary>The application domain the scripts belong to.</summary>
        public static string ModDomain { get { return AppDomain.CurrentDomain.FriendlyName; } }

        public static int EventCount { get { return m_events.Count; } }

        public static ScriptEvent GetEvent(int Index) { return m_events[Index]; }

        /// <summary>Registers a class's event once.</summary>
        public static void RegisterEvent(string ClassName, string EventName)
        {
            if (!m_events.Exists(e => e.ClassName == ClassName && e.EventName == EventName))
                m_events.Add(new ScriptEvent(ClassName, EventName));
        }
    }

    /// <summary>An event a script can be written for.</summary>
    public class ScriptEvent
    {
        public ScriptEvent(string ClassName, string EventName) { this.ClassName = ClassName; this.EventName = EventName; }
        public string ClassName { get; }
        public string EventName { get; }
    }
}
