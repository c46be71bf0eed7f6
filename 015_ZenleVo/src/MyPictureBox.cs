using System.Windows.Forms;

namespace ZenleVo
{
    /// <summary>A picture box used as a small clickable icon (options, new, refresh, close).</summary>
    public class MyPictureBox : PictureBox
    {
        public MyPictureBox()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
            Cursor = Cursors.Hand;
        }
    }
}
