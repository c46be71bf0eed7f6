using System;
using System.Windows.Forms;

namespace PSCommon
{
    /// <summary>Shows a cursor until it is disposed, then puts the one before it back.</summary>
    public class CursorOverride : IDisposable
    {
        private readonly Cursor m_previous;

        public CursorOverride(Cursor Cursor)
        {
            m_previous = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursor;
        }

        public void Dispose() { System.Windows.Forms.Cursor.Current = m_previous; }
    }
}
