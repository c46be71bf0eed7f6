using System;
using System.Collections.Generic;

namespace ClinicOffice
{
    /// <summary>A plug-in that a report embeds: the plug-in object while it is loaded.</summary>
    public class cPluginDescriptor
    {
        public long ReportID;
        public object Plugin;
    }

    /// <summary>A plug-in shown inside another window, shut down when the window goes.</summary>
    public interface IPEmbedded : IDisposable
    {
        void Shutdown();
    }

    /// <summary>The plug-ins the reports embed, by report.</summary>
    public static class PIS
    {
        public static readonly List<cPluginDescriptor> Embedded = new List<cPluginDescriptor>();

        /// <summary>The plug-in the report embeds; null when it embeds none.</summary>
        public static cPluginDescriptor GetPD_By_ReportID(long ReportID)
        {
            return Embedded.Find(pd => pd.ReportID == ReportID && pd.Plugin != null);
        }
    }

    /// <summary>The plug-in manager: a loaded plug-in as the type the caller uses.</summary>
    public static class PM
    {
        public static object PluginToType(object Plugin) { return Plugin; }
    }
}
