namespace PelroVo
{
    /// <summary>
    /// The vendor's server settings. API_KEY is the licence key for the SMS gateway; none is made for
    /// this build, so it is empty and cTextAnywhereSMS.Set_Key refuses it.
    /// </summary>
    public static class cPhotoServerUtilsStatic
    {
        public static readonly string API_KEY = "";
    }
}
