// Stand-in for DevExpress.Utils.ImageCollection (DevExpress WinForms suite, not served here):
// a component that holds a list of images.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public class Images : List<Image>
    {
        private readonly Dictionary<int, string> m_keys = new Dictionary<int, string>();
        /// <summary>Names the image at the index.</summary>
        public void SetKeyName(int index, string name) { m_keys[index] = name; }
    }

    /// <summary>The images of a collection as a form's resources hold them.</summary>
    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }

        public Images Images { get; } = new Images();
        public Size ImageSize { get; set; } = new Size(16, 16);
        public Color TransparentColor { get; set; }
        /// <summary>The images read from a form's resources; none ship with the program.</summary>
        public ImageCollectionStreamer ImageStream { get; set; }
    }
}
