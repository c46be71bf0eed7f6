namespace ObvaNex
{
    /// <summary>Links from the program to the vendor's web pages.</summary>
    public static class CInfoMater
    {
        /// <summary>Opens the address in the system's web browser.</summary>
        public static void NavigateToWebsite(string Url)
        {
            System.Diagnostics.Process.Start(Url);
        }
    }
}
