using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    public partial class frmEmailAccounts
    {
        /// <summary>
        /// The small images the accounts list and the warning show, by name. The images are blank
        /// placeholders until the program's image sets are added.
        /// </summary>
        private static class Bitmap
        {
            public enum eImageList
            {
                Exclamation16,
                EmailAccount16
            }

            private static ImageList m_imageList16;

            public static ImageList ImageList16
            {
                get
                {
                    if (m_imageList16 == null)
                    {
                        m_imageList16 = new ImageList { ImageSize = new Size(16, 16) };
                        foreach (string name in System.Enum.GetNames(typeof(eImageList)))
                            m_imageList16.Images.Add(name, new System.Drawing.Bitmap(16, 16));
                    }
                    return m_imageList16;
                }
            }
        }
    }
}
