using System.Drawing;
using System.Windows.Forms;

namespace Helper
{
    /// <summary>
    /// The look the split-invoice dialog takes from its helper layer (the first commit names it
    /// and has no file): where its windows open, and the colours of a required field before and after a
    /// value above zero is entered.
    /// </summary>
    public class Settings
    {
        public static Settings Instance { get; } = new Settings();

        public Color RequiredColor { get; set; } = Color.MistyRose;
        public Color PositiveColor { get; set; } = Color.Honeydew;

        /// <summary>A dialog opens over the window that shows it.</summary>
        public void ApplyWindowLayout(Form Window)
        {
            Window.StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>The money edit's format.</summary>
    public static class CurrencyEdit
    {
        public const string CurrencyFormatString = "0.00";
    }
}
