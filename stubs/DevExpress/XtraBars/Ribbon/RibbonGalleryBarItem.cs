// Stand-in for DevExpress.XtraBars.Ribbon.RibbonGalleryBarItem (DevExpress WinForms suite, not
// served here): a ribbon item that shows a gallery, whose items stand in groups and can be checked.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItem
    {
        public string Caption { get; set; }
        public bool Checked { get; set; }
    }

    public class GalleryItemGroup
    {
        public List<GalleryItem> Items { get; } = new List<GalleryItem>();
    }

    public class RibbonGallery
    {
        public List<GalleryItemGroup> Groups { get; } = new List<GalleryItemGroup>();
    }

    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGallery Gallery { get; } = new RibbonGallery();

        /// <summary>True when an item of the gallery is checked.</summary>
        public bool ItemChecked { get { return Gallery.Groups.SelectMany(g => g.Items).Any(i => i.Checked); } }
    }
}
