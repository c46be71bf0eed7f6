// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnView (DevExpress WinForms suite, not served
// here): a view of rows and columns, with its focused row.
namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class ColumnView : BaseView
    {
        public abstract int FocusedRowHandle { get; set; }
        public abstract int GetRowHandle(int dataSourceIndex);
        public abstract DevExpress.XtraGrid.Columns.GridColumnCollection Columns { get; }
        /// <summary>Ends the edit of the focused cell, keeping its value.</summary>
        public abstract void CloseEditor();
        /// <summary>The data row of the focused row; null when none is focused.</summary>
        public abstract System.Data.DataRow GetFocusedDataRow();
        /// <summary>The focused row's object (a DataRowView for a table); null when none is focused.</summary>
        public abstract object GetFocusedRow();
    }
}
