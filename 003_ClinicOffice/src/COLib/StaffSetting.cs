using System;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace COLib
{
    /// <summary>
    /// The logged-on staff member's grid layouts, kept in staff_setting: each column's field, whether it
    /// shows and where ("field:visible:index;...").
    /// </summary>
    public class StaffSetting
    {
        public static readonly StaffSetting staffsetting = new StaffSetting();

        /// <summary>Stores the view's column layout under Name.</summary>
        public void SaveLayout(string Name, ColumnView View)
        {
            if (Staff.Current == null)
                return;
            Staff.Current.SetUserSetting(Name, string.Join(";", View.Columns.Cast<GridColumn>()
                .Select(c => c.FieldName + ":" + (c.Visible ? 1 : 0) + ":" + c.VisibleIndex)), eSettingType.ST_STRING);
        }

        /// <summary>Restores (Read) or stores the layout of the grid's main view, under Name and the view's name.</summary>
        public void ReadWriteGridControl(string Name, GridControl Grid, bool Read)
        {
            var view = Grid.MainView as ColumnView;
            if (view == null || Staff.Current == null)
                return;
            if (!Read)
            {
                SaveLayout(Name + ":" + view.Name, view);
                return;
            }
            string layout = Staff.Current.GetUserSetting(Name + ":" + view.Name);
            foreach (string[] col in (layout ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Split(':')))
            {
                GridColumn column = view.Columns.Cast<GridColumn>().FirstOrDefault(c => c.FieldName == col[0]);
                if (column == null || col.Length < 3)
                    continue;
                column.Visible = col[1] == "1";
                if (column.Visible)
                    column.VisibleIndex = Convert.ToInt32(col[2]);
            }
        }
    }
}
