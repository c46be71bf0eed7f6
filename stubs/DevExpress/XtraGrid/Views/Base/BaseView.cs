// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView and its event arguments (DevExpress WinForms
// suite, not served here): the view of a GridControl's data.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }

        /// <summary>Takes the grid's DataSource into the view.</summary>
        internal abstract void Bind();
        /// <summary>Reads the rows again from the data source.</summary>
        public abstract void RefreshData();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, AppearanceObject appearance, Rectangle bounds, object info)
        { Cache = cache; RowHandle = rowHandle; Appearance = appearance; Bounds = bounds; Info = info; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Info { get; }
        public bool Handled { get; set; }
        public ObjectPainter Painter { get; } = new ObjectPainter();
    }

    /// <summary>Draws a grid element; a group row's caption is its GroupText.</summary>
    public class ObjectPainter
    {
        public void DrawObject(object info) { }
    }
}
