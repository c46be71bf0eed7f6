using System;
using System.Collections.Generic;

namespace CO_Plugin
{
    /// <summary>
    /// The plug-ins the host has installed, by kind ("Video", ...). Existing makes a new instance of
    /// the kind's plug-in for the caller, so each caller's event handlers and token stay its own;
    /// null when no plug-in of that kind is installed.
    /// </summary>
    public static class Plugins
    {
        private static readonly Dictionary<string, Func<object>> m_installed = new Dictionary<string, Func<object>>();

        public static void Install(string Kind, Func<object> Create) { m_installed[Kind] = Create; }

        public static object Existing(string Kind) { return m_installed.TryGetValue(Kind, out Func<object> Create) ? Create() : null; }
    }
}
