using System.Collections.Generic;
using System.Linq;
using CO_Plugin;

namespace ClinicOffice
{
    /// <summary>The installed plug-ins that open linked records, by key.</summary>
    public static class cPluginRepository
    {
        private static readonly Dictionary<string, INoteLinkablePlugin> m_linkPlugins = new Dictionary<string, INoteLinkablePlugin>();

        public static void Register(string Key, INoteLinkablePlugin Plugin) { m_linkPlugins[Key] = Plugin; }

        /// <summary>The plug-ins that open a link to a record of this type (and contact type).</summary>
        public static List<KeyValuePair<string, INoteLinkablePlugin>> GetPluginsThatSupportLinks(string TypeName, int ContactType)
        {
            return m_linkPlugins.Where(p => p.Value.SupportsLink(TypeName, ContactType)).ToList();
        }
    }
}
