namespace ClinicOffice
{
    /// <summary>The user's display preferences; It is the one instance.</summary>
    public class IZalvaDor
    {
        public static IZalvaDor It { get; } = new IZalvaDor();

        /// <summary>Whether tool tips show their title line.</summary>
        public bool ShowToolTipTitles { get; set; } = true;
    }
}
