using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    /// <summary>
    /// The editors' grid view: a right click on a row builds its popup menu, which AfterBuildGridPopupMenu
    /// may add to before it shows; the menu keeps the row it was opened on (GetPopupContextRow).
    /// </summary>
    public class MyGridView : GridView
    {
        public delegate void delAfterBuildGridPopupMenu(object sender, PopupMenu popup);
        public event delAfterBuildGridPopupMenu AfterBuildGridPopupMenu;

        public MyGridView()
        {
            MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowGridPopupMenu(e.Location); };
        }

        /// <summary>Empties the grid of its rows.</summary>
        public void ClearDocument() { if (GridControl != null) GridControl.DataSource = null; }

        public PopupMenu ShowGridPopupMenu(System.Drawing.Point Location)
        {
            PopupMenu popup = new PopupMenu();
            object row = GetRow(FocusedRowHandle);
            popup.SetPopupContextRow(row is System.Data.DataRowView v ? v.Row : row);
            AfterBuildGridPopupMenu?.Invoke(this, popup);
            if (GridControl != null && popup.ItemLinks.Count > 0) popup.ShowPopup(GridControl.PointToScreen(Location));
            return popup;
        }
    }
}
