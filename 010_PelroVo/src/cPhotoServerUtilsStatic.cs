namespace PelroVo
{
    /// <summary>
    /// The vendor's server settings. API_KEY is the SMS gateway's API key (cTextAnywhereSMS.Set_Key);
    /// none is given with this build, so it is empty.
    /// </summary>
    public static class cPhotoServerUtilsStatic
    {
        public static readonly string API_KEY = "";
    }
}
