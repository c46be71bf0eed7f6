// The project's generated settings class (Visual Studio Settings.settings), with the one setting
// the web reference uses. A host program overrides it in its .config under
// applicationSettings/ZalvaDor.Properties.Settings; code (a test) may set Settings.Default[name].
namespace ZalvaDor.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>The Healthcode web-service address; empty until the host's config gives it.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ZalvaDor_uk_co_healthcode_HCWebServices
        {
            get { return ((string)(this["ZalvaDor_uk_co_healthcode_HCWebServices"])); }
        }
    }
}
