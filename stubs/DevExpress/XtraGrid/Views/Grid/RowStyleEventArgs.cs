// Stand-in for DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs (DevExpress WinForms suite, not
// served here): a row about to be painted, whose Appearance a handler may change.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        /// <summary>Whether the handler's appearance outranks the selected row's; the stand-in always applies it.</summary>
        public bool HighPriority { get; set; }
    }
}
