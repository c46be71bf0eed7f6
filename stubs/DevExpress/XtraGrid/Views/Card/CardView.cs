// Stand-in for DevExpress.XtraGrid.Views.Card.CardView and its caption events (DevExpress WinForms
// suite, not served here): the card layout of a grid's rows; this stand-in shows them as the grid
// view does, and the card-drawing events are never raised.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        public int FocusedCardTopFieldIndex { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public int RowCount { get { return DataRowCount; } }
        /// <summary>Whether the handle is a card's: a row of the data.</summary>
        public bool IsCardRow(int RowHandle) { return RowHandle >= 0 && RowHandle < DataRowCount; }
        public event CardCaptionCustomDrawEventHandler CustomDrawCardCaption;
        public event RowCellCustomDrawEventHandler CustomDrawCardField;
        public event RowCellCustomDrawEventHandler CustomDrawCardFieldValue;
        public event RowCellCustomDrawEventHandler CustomDrawCardFieldCaption;
        public event CardCaptionImageEventHandler CustomCardCaptionImage;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        /// <summary>Selects the card (its row) alone and focuses it.</summary>
        public void SelectCard(int RowHandle)
        {
            ClearSelection();
            SelectRow(RowHandle);
            FocusedRowHandle = RowHandle;
        }

        public new ViewInfo.CardHitInfo CalcHitInfo(Point pt)
        {
            var hit = base.CalcHitInfo(pt);
            return new ViewInfo.CardHitInfo { Column = hit.Column, RowHandle = hit.RowHandle, HitPoint = pt };
        }
    }

    public delegate void CardCaptionCustomDrawEventHandler(object sender, CardCaptionCustomDrawEventArgs e);

    public class CardCaptionCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; set; }
        public string CardCaptionText { get; set; }
        public Rectangle CardCaptionBounds { get; set; }
    }

    public delegate void CardCaptionImageEventHandler(object sender, CardCaptionImageEventArgs e);

    public class CardCaptionImageEventArgs : EventArgs
    {
        public int RowHandle { get; set; }
        public Image Image { get; set; }
        /// <summary>The card's data row.</summary>
        public System.Data.DataRow Row { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public object Value { get; set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; set; }
    }
}
