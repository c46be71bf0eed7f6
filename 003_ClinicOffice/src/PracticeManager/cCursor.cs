using System;
using System.Windows.Forms;

namespace PracticeManager
{
    /// <summary>
    /// Shows the wait cursor from its creation until it is disposed.
    /// </summary>
    public sealed class cCursor : IDisposable
    {
        private readonly Cursor m_previous = Cursor.Current;

        public cCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_previous;
        }
    }
}
