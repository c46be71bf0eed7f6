namespace ClinicOffice
{
    /// <summary>The sounds the e-mail frame plays when mail is stored or sent.</summary>
    public static class BuiltInSounds
    {
        public static void PlaySend() { System.Media.SystemSounds.Asterisk.Play(); }
        public static void PlayDownload() { System.Media.SystemSounds.Beep.Play(); }
    }
}
