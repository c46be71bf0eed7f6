using System.Drawing;

namespace ClinicOffice
{
    /// <summary>
    /// A look-up entry's colours (cItemGridLookupHelper paints a cell whose value is one):
    /// its back, fore and border colours.
    /// </summary>
    public class cColour
    {
        public Color BackColour { get; set; } = Color.White;
        public Color ForeColour { get; set; } = Color.Black;
        public Color BorderColour { get; set; } = Color.Black;
    }
}
