using System;

namespace Elevate.Web
{
    /// <summary>
    /// Links that messages to patients carry to the practice's web pages.
    /// </summary>
    public static class EmailLinks
    {
        /// <summary>
        /// The web pages' base address, ending in '/'; set by the host (empty: no site set up).
        /// </summary>
        public static string BaseUrl { get; set; } = "";

        public static string ApptAccept(long app_id)
        {
            return BaseUrl + "appt/accept?id=" + app_id;
        }

        /// <summary>
        /// The time goes into the link, so each link built is a new one.
        /// </summary>
        public static string OnlineForm(Guid form_guid, DateTime when)
        {
            return BaseUrl + "form?id=" + form_guid.ToString("N") + "&t=" + when.ToString("yyyyMMddHHmmss");
        }
    }
}
