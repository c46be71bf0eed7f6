using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZenleVo
{
    /// <summary>
    /// The small icons of file types for a list view: one image an extension, the icon the system
    /// gives a file of that type where the file is at hand, else the plain document icon.
    /// </summary>
    public class SysImageListHelper
    {
        private readonly ImageList m_images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public SysImageListHelper(ListView View)
        {
            View.SmallImageList = m_images;
        }

        public SysImageListHelper(TreeView View)
        {
            View.ImageList = m_images;
        }

        /// <summary>The index of the icon of a file, or of a folder (Attributes Directory).</summary>
        public int GetImageListIndex(string Path, FileAttributes Attributes, bool Selected)
        {
            if ((Attributes & FileAttributes.Directory) == 0)
                return GetImageIndex(Path);
            if (!m_images.Images.ContainsKey("\\folder"))
                m_images.Images.Add("\\folder", SystemIcons.Application.ToBitmap());
            return m_images.Images.IndexOfKey("\\folder");
        }

        /// <summary>The index of the file's icon in the list view's small images.</summary>
        public int GetImageIndex(string FileName)
        {
            string ext = Path.GetExtension(FileName ?? "").ToLowerInvariant();
            if (!m_images.Images.ContainsKey(ext))
            {
                Icon icon = null;
                try { if (File.Exists(FileName)) icon = Icon.ExtractAssociatedIcon(FileName); } catch (System.Exception) { }
                m_images.Images.Add(ext, (icon ?? SystemIcons.WinLogo).ToBitmap());
            }
            return m_images.Images.IndexOfKey(ext);
        }
    }
}
