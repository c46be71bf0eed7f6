// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress WinForms suite, not served here):
// a WinForms Button; an image index picks its image from an ImageCollection.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        private DevExpress.Utils.ImageCollection m_images;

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
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }
}
