namespace ClinicOffice
{
    /// <summary>Specifies the style of underlining. 
    /// </summary>
    public enum UnderlineStyle
    {
        /// <summary>No underlining.
        /// </summary>
        None = 0,

        /// <summary>Normal underlining.
        /// </summary>
        Normal = 1,

        /// <summary>Underline words only; not the spaces between the words.
        /// </summary>
        Word = 2,

        /// <summary>Double-thick underlining.
        /// </summary>
        Double = 3,

        /// <summary>Dotted underlining.
        /// </summary>
        Dotted = 4,

        /// <summary>Broken, or dashed, underlining.
        /// </summary>
        Dash = 5,

        /// <summary>Dash-dot underlining.
        /// </summary>
        DashDot = 6,

        /// <summary>Double dash-dot underlining.
        /// </summary>
        DashDotDot = 7,
        
        /// <summary>Wavy underlining.
        /// </summary>
        Wave = 8,

        /// <summary>Thick, or bold, underlining.
        /// </summary>
        Thick = 9,

        /// <summary>Hairline underlining.
        /// </summary>
        HairLine = 10,

        /// <summary>Double wave underlining.
        /// </summary>
        DoubleWave = 11,

        /// <summary>Heavy wave underlining.
        /// </summary>
        HeavyWave = 12,
        
        /// <summary>Long dash underlining.
        /// </summary>
        LongDash = 13
    }
}
