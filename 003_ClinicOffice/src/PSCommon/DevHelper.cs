using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace PSCommon
{
    /// <summary>Grid helpers: a view's column by its field name, and a font with a style added.</summary>
    public static class DevHelper
    {
        public static GridColumn GetGridViewColumn(GridView View, string FieldName)
        {
            return View.Columns.ColumnByFieldName(FieldName);
        }

        public static Font AdjustFontStyle(Font Font, FontStyle Style)
        {
            return new Font(Font, Font.Style | Style);
        }
    }
}
