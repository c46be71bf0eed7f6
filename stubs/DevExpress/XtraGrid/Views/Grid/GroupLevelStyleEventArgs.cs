// Stand-in for DevExpress.XtraGrid.Views.Grid.GroupLevelStyleEventArgs (DevExpress WinForms suite,
// not served here): the look of one grouping level.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GroupLevelStyleEventArgs : EventArgs
    {
        public GroupLevelStyleEventArgs(int level, AppearanceObject style) { Level = level; LevelAppearance = style; }
        public int Level { get; }
        public AppearanceObject LevelAppearance { get; }
    }
}
