// Stand-in for DevExpress.Utils.CursorHelper (DevExpress WinForms suite, not served here): the
// cursor a link shows.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public static class CursorHelper
    {
        public static Cursor GetDefaultCursor() { return Cursors.Hand; }
    }
}
