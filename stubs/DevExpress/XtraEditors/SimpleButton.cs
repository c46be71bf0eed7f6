// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress WinForms suite, not served here):
// a WinForms Button, with its image in ImageOptions.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        public SimpleButtonImageOptions ImageOptions { get; }

        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }
    }

    /// <summary>The button's image: the ImageIndex of its ImageList.</summary>
    public class SimpleButtonImageOptions
    {
        private readonly Button m_button;
        internal SimpleButtonImageOptions(Button button) { m_button = button; }
        public int ImageIndex { get { return m_button.ImageIndex; } set { m_button.ImageIndex = value; } }
        public ImageList ImageList { get { return m_button.ImageList; } set { m_button.ImageList = value; } }
    }
}
