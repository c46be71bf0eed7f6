using System.Windows.Forms;

namespace CoreUtils
{
    /// <summary>Shows the wait cursor until it is disposed.</summary>
    public class WaitCursor : PSCommon.CursorOverride
    {
        public WaitCursor() : base(Cursors.WaitCursor) { }
    }
}
