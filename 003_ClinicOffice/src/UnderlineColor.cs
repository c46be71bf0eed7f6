namespace ClinicOffice
{
    /// <summary>
    /// The underline color.
    /// </summary>
    public enum UnderlineColor
    {
        /// <summary>
        /// Black.
        /// </summary>
        Black = 0,

        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Blue.
        /// </summary>
        Blue = 16,

        /// <summary>
        /// Cyan.
        /// </summary>
        Cyan = 32,

        /// <summary>
        /// LimeGreen.
        /// </summary>
        LimeGreen = 48,

        /// <summary>
        /// Magenta.
        /// </summary>
        Magenta = 64,

        /// <summary>
        /// Red.
        /// </summary>
        Red = 80,

        /// <summary>
        /// Yellow.
        /// </summary>
        Yellow = 96,

        /// <summary>
        /// White.
        /// </summary>
        White = 112,

        /// <summary>
        /// DarkBlue.
        /// </summary>
        DarkBlue = 128,

        /// <summary>
        /// DarkCyan
        /// </summary>
        DarkCyan = 144,

        /// <summary>
        /// Green.
        /// </summary>
        Green = 160,

        /// <summary>
        /// DarkMagenta.
        /// </summary>
        DarkMagenta = 176,

        /// <summary>
        /// Brown.
        /// </summary>
        Brown = 192,

        /// <summary>
        /// OliveGreen.
        /// </summary>
        OliveGreen = 208,

        /// <summary>
        /// DarkGray.
        /// </summary>
        DarkGray = 224,

        /// <summary>
        /// Gray.
        /// </summary>
        Gray = 240
    }
}
