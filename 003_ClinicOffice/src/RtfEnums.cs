/*
 * Enumerations for rich text colours and underlines; RtfColor and UnderlineStyle use positional
 * values from 0 upward, while UnderlineColor steps its colours by 0x10.
 */
namespace ClinicOffice
{
    public enum RtfColor
    {
        Black,
        Maroon,
        Green,
        Olive,
        Navy,
        Purple,
        Teal,
        Gray,
        Silver,
        Red,
        Lime,
        Yellow,
        Blue,
        Fuchsia,
        Aqua,
        White
    }
    /// <summary>
    /// Black and None share 0x00, so the two can't be told apart once stored; each colour is its
    /// index shifted left four bits, e.g. Red is 5 &lt;&lt; 4 = 0x50.
    /// </summary>
    public enum UnderlineColor
    {
        Black = 0x00,
        None = 0x00,
        Blue = 0x10,
        Cyan = 0x20,
        LimeGreen = 0x30,
        Magenta = 0x40,
        Red = 0x50,
        Yellow = 0x60,
        White = 0x70,
        DarkBlue = 0x80,
        DarkCyan = 0x90,
        Green = 0xA0,
        DarkMagenta = 0xB0,
        Brown = 0xC0,
        OliveGreen = 0xD0,
        DarkGray = 0xE0,
        Gray = 0xF0
    }
    public enum UnderlineStyle
    {
        None,
        Normal,
        Word,
        Double,
        Dotted,
        Dash,
        DashDot,
        DashDotDot,
        Wave,
        Thick,
        HairLine,
        DoubleWave,
        HeavyWave,
        LongDash
    }
}
