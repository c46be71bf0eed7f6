// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress WinForms suite, not served here):
// a WinForms Button, with its image in ImageOptions, or picked by an image index from an
// ImageCollection.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        private DevExpress.Utils.ImageCollection m_images;

        public SimpleButtonImageOptions ImageOptions { get; }
        /// <summary>Whether the focus rectangle is hidden (WinForms buttons draw it only when keys are used).</summary>
        public bool HideFocusRect { get; set; }

        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }

        public new DevExpress.Utils.ImageCollection ImageList
        {
            get { return m_images; }
            set { m_images = value; ShowIndexedImage(); }
        }

        public new int ImageIndex
        {
            get { return base.ImageIndex; }
            set { base.ImageIndex = value; ShowIndexedImage(); }
        }

        private void ShowIndexedImage()
        {
            if (m_images != null && base.ImageIndex >= 0 && base.ImageIndex < m_images.Images.Count)
                Image = m_images.Images[base.ImageIndex];
        }

        public ImageLocation ImageLocation { get; set; }
        private readonly ToolTip m_toolTip = new ToolTip();
        public string ToolTip { get { return m_toolTip.GetToolTip(this); } set { m_toolTip.SetToolTip(this, value); } }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }

    public enum ImageAlignToText { None, LeftCenter, RightCenter, TopCenter, BottomCenter }

    /// <summary>The button's image: the ImageIndex of its ImageList, or the image itself.</summary>
    public class SimpleButtonImageOptions
    {
        private readonly Button m_button;
        internal SimpleButtonImageOptions(Button button) { m_button = button; }
        private int m_imageIndex = -1;
        private ImageList m_imageList;
        /// <summary>An index the list does not hold shows no image (the button itself would fail to draw).</summary>
        public int ImageIndex { get { return m_imageIndex; } set { m_imageIndex = value; Apply(); } }
        public ImageList ImageList { get { return m_imageList; } set { m_imageList = value; Apply(); } }
        private void Apply()
        {
            m_button.ImageList = m_imageList;
            m_button.ImageIndex = m_imageList != null && m_imageIndex < m_imageList.Images.Count ? m_imageIndex : -1;
        }
        public System.Drawing.Image Image { get { return m_button.Image; } set { m_button.Image = value; } }
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public System.Drawing.Size SvgImageSize { get; set; }
    }
}
