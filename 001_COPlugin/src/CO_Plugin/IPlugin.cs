namespace CO_Plugin
{
    public interface IPlugin
    {
        /// <summary>
        /// A short name to identify the plugin, displayed in reports etc
        /// </summary>
        string PluginName { get; }

        /// <summary>
        /// Called when the user clicks a link on any page of the Clinical Office Home Page site
        /// </summary>
        bool HandleHomePageClick(string Link);

        /// <summary>
        /// Return true only if this plug-in opened an editor for the record.
        /// </summary>
        bool HandleShowEditor(short RecordType, long Record_ID);
    }
}
