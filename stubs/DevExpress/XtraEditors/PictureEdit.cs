// Stand-in for DevExpress.XtraEditors.PictureEdit (DevExpress WinForms suite, not served here): a
// picture box whose EditValue is its image; a new image raises ImageChanged.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : PictureBox
    {
        public event EventHandler ImageChanged;

        public PictureEdit() { SizeMode = PictureBoxSizeMode.Zoom; BorderStyle = BorderStyle.FixedSingle; }

        public new Image Image
        {
            get { return base.Image; }
            set { base.Image = value; ImageChanged?.Invoke(this, EventArgs.Empty); }
        }
        public object EditValue { get { return Image; } set { Image = value as Image; } }
    }
}
