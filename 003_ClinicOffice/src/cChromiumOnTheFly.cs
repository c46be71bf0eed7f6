/*
 * Static gateway for a Chromium browser layer whose members, as shown, do no work: Initialize
 * reports success unconditionally, the type lookups, resolver and browser factory return null, and
 * Shutdown and ClearCookies return at once.
 */
using System;
using System.Reflection;

namespace ClinicOffice
{
    public static class cChromiumOnTheFly
    {
        private static Assembly asm_cef_dll;
        private static Assembly asm_cef_core_dll;
        private static Assembly asm_cef_winforms_dll;
        private static bool m_isInitialized;
        
        /// <summary>
        /// Returns true unconditionally, so the CEF auth helper's constructor goes on to wire its
        /// event.
        /// </summary>
        public static bool Initialize()
        {
            return true;
        }

        public static void Shutdown()
        {
        }

        private static Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return null;
        }

        public static Type Get_ChromiumWebBrowser_Type()
        {
            return null;
        }

        public static Type Get_AddressChangedEventArgs_Type()
        {
            return null;
        }

        public static object CreateChromiumBrowser()
        {
            return null;
        }

        public static void ClearCookies()
        {
        }
    }
}
