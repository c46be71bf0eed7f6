using System.Drawing;

namespace NordeZa.Common.Methods
{
    /// <summary>
    /// Colours as the look-up tables store them: an ARGB number, or a name or #RRGGBB.
    /// </summary>
    public static class ToColor
    {
        /// <summary>The stored colour; Default when the text is empty or no colour.</summary>
        public static Color GetColor(string Value, Color Default)
        {
            if (string.IsNullOrWhiteSpace(Value))
                return Default;
            if (int.TryParse(Value, out int argb))
                return Color.FromArgb(argb);
            try
            {
                Color c = ColorTranslator.FromHtml(Value.Trim());
                return c.IsEmpty ? Default : c;
            }
            catch (System.Exception)
            {
                return Default;
            }
        }
    }
}
