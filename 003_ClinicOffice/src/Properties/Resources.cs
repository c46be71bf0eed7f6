using System.Drawing;
using System.Resources;

namespace ClinicOffice.Properties
{
    /// <summary>
    /// The program's shared pictures (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager m_resourceManager = new ResourceManager("ClinicOffice.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap layout
        {
            get { return (Bitmap)m_resourceManager.GetObject("layout"); }
        }

        internal static Bitmap data
        {
            get { return (Bitmap)m_resourceManager.GetObject("data"); }
        }

        internal static Bitmap deletered
        {
            get { return (Bitmap)m_resourceManager.GetObject("deletered"); }
        }

        internal static Icon Zoom_14x14
        {
            get { return (Icon)m_resourceManager.GetObject("Zoom_14x14"); }
        }
    }
}
