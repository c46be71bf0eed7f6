using DevExpress.XtraGrid.Views.Grid;

namespace DraraTix
{
    /// <summary>
    /// Keeps a grid view's state across a reload of its rows: the focused row, found again by the value
    /// of its key field.
    /// </summary>
    public class GridControlState
    {
        private readonly GridView m_view;
        private object m_focusedKey;

        public GridControlState(GridView View) { m_view = View; }

        public void SaveViewInfo(string KeyField)
        {
            m_focusedKey = m_view.FocusedRowHandle >= 0 ? m_view.GetRowCellValue(m_view.FocusedRowHandle, KeyField) : null;
        }

        public void LoadViewInfo(string KeyField)
        {
            for (int i = 0; m_focusedKey != null && m_view.GetDataRow(i) != null; i++)
                if (Equals(m_view.GetRowCellValue(i, KeyField), m_focusedKey)) { m_view.FocusedRowHandle = i; return; }
        }
    }
}
