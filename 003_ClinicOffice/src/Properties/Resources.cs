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

        /// <summary>The NHS mark the membership form's question shows; its picture is not in the first commit, so none.</summary>
        internal static Bitmap nhs_small
        {
            get { return (Bitmap)m_resourceManager.GetObject("nhs_small"); }
        }

        internal static Icon Zoom_14x14
        {
            get { return (Icon)m_resourceManager.GetObject("Zoom_14x14"); }
        }
    }
}
