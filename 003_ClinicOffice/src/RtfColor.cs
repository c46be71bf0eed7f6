namespace ClinicOffice
{
    /// <summary>
    /// The RTF color.
    /// </summary>
    public enum RtfColor
    {
        /// <summary>
        /// Black.
        /// </summary>
        Black = 0,

        /// <summary>
        /// Maroon.
        /// </summary>
        Maroon = 1,

        /// <summary>
        /// Green.
        /// </summary>
        Green = 2,

        /// <summary>
        /// Olive
        /// </summary>
        Olive = 3,

        /// <summary>
        /// Navy.
        /// </summary>
        Navy = 4,

        /// <summary>
        /// Purple.
        /// </summary>
        Purple = 5,

        /// <summary>
        /// Teal.
        /// </summary>
        Teal = 6,

        /// <summary>
        /// Gray.
        /// </summary>
        Gray = 7,
        
        /// <summary>
        /// Silver.
        /// </summary>
        Silver = 8,

        /// <summary>
        /// Red.
        /// </summary>
        Red = 9,

        /// <summary>
        /// Lime.
        /// </summary>
        Lime = 10,

        /// <summary>
        /// Yellow.
        /// </summary>
        Yellow = 11,

        /// <summary>
        /// Blue.
        /// </summary>
        Blue = 12,

        /// <summary>
        /// Fuchsia.
        /// </summary>
        Fuchsia = 13,

        /// <summary>
        /// Aqua.
        /// </summary>
        Aqua = 14,

        /// <summary>
        /// White.
        /// </summary>
        White = 15
    }
}
