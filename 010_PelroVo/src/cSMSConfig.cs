namespace PelroVo
{
    /// <summary>
    /// An SMS account's settings that callers read through ISMSService.Config.
    /// </summary>
    public class cSMSConfig
    {
        /// <summary>
        /// The account's locale name; cSMSController writes dates with a comma after the month for "uk-GB".
        /// </summary>
        public string LocaleSt { get; set; }
    }
}
