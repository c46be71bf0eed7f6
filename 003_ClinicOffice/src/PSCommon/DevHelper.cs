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

        /// <summary>The program's tooltip: its title over its text.</summary>
        public static void GetStandardTooltip(string Title, Image Image, string Text, out DevExpress.Utils.ToolTipControlInfo Info)
        {
            Info = new DevExpress.Utils.ToolTipControlInfo(Title, Title + System.Environment.NewLine + Text);
        }

        /// <summary>Takes the busy mark ("...") off the form's caption.</summary>
        public static void AdjustCaption(System.Windows.Forms.Form Form)
        {
            Form.Text = Form.Text.TrimEnd('.', ' ');
        }
    }
}
