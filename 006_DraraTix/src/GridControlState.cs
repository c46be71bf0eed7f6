using DevExpress.XtraGrid.Views.Grid;

namespace DraraTix
{
    /// <summary>
    /// Keeps a grid view's state across a reload of its rows: the focused row, found again by the value
    /// of its key field or by its place; and the columns' layout in the registry.
    /// </summary>
    public class GridControlState
    {
        private readonly GridView m_view;
        private object m_focusedKey;
        private int m_focusedHandle;

        public GridControlState(GridView View) { m_view = View; }

        /// <summary>The focused row's value of the field, or Default where there is none.</summary>
        public object NzGridValue(string FieldName, object Default)
        {
            object v = m_view.FocusedRowHandle >= 0 && m_view.GetDataRow(m_view.FocusedRowHandle)?.Table.Columns.Contains(FieldName) == true
                ? m_view.GetRowCellValue(m_view.FocusedRowHandle, FieldName) : null;
            return v == null || v is System.DBNull ? Default : v;
        }

        /// <summary>Shows only the view's own columns: an id column (its name ending in "id" or "pk") is hidden.</summary>
        public void Initialize()
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in m_view.Columns)
                if (c.FieldName.EndsWith("id") || c.FieldName.EndsWith("pk"))
                    c.Visible = false;
        }

        /// <summary>Widens the columns to fill the grid.</summary>
        public void FitToWindow()
        {
            if (m_view.GridControl != null)
                m_view.GridControl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Saves the view's layout (each column's field, visibility, place and width) as XML, in a file of the
        /// user's local data named after the grid and the control that holds it.
        /// </summary>
        public void SaveXml_v2()
        {
            var grid = m_view.GridControl;
            string folder = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "ClinicOffice", "Grids");
            System.IO.Directory.CreateDirectory(folder);
            var xml = new System.Xml.Linq.XElement("layout");
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in m_view.Columns)
                xml.Add(new System.Xml.Linq.XElement("column", new System.Xml.Linq.XAttribute("field", c.FieldName ?? ""),
                    new System.Xml.Linq.XAttribute("visible", c.Visible), new System.Xml.Linq.XAttribute("index", c.VisibleIndex), new System.Xml.Linq.XAttribute("width", c.Width)));
            xml.Save(System.IO.Path.Combine(folder, (grid?.Parent?.Name ?? "") + "_" + (grid?.Name ?? "grid") + ".xml"));
        }

        public void SaveViewInfo(string KeyField)
        {
            m_focusedKey = m_view.FocusedRowHandle >= 0 ? m_view.GetRowCellValue(m_view.FocusedRowHandle, KeyField) : null;
        }

        /// <summary>Before the view gets a new table: keeps the focused row's place.</summary>
        public void SetLocalDataSource(System.Data.DataTable Table)
        {
            m_focusedHandle = m_view.FocusedRowHandle;
        }

        /// <summary>After the view got its table: focuses the row at the place kept (the last one where there are fewer).</summary>
        public void Fixup()
        {
            ApplyLayout();
            if (m_view.DataRowCount > 0)
                m_view.FocusedRowHandle = System.Math.Max(0, System.Math.Min(m_focusedHandle, m_view.DataRowCount - 1));
        }

        /// <summary>Keeps the columns' order, widths and visibility under the program's key in the user's registry.</summary>
        public void SaveStateToRegistry(string Key)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\" + System.Windows.Forms.Application.ProductName + @"\" + Key))
                key.SetValue("Layout", Save());
        }

        /// <summary>The columns' order, widths and visibility as text.</summary>
        public string Save()
        {
            var layout = new System.Text.StringBuilder();
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in m_view.Columns)
                layout.Append(c.FieldName).Append(':').Append(c.VisibleIndex).Append(':').Append(c.Width).Append(':').Append(c.Visible).Append(';');
            return layout.ToString();
        }

        /// <summary>Takes a layout Save gave; it is put on the columns once the view has them (Fixup).</summary>
        public void Restore(string Layout) { m_layout = Layout; }

        private string m_key;
        private string m_layout;

        /// <summary>Reads the columns' layout kept under the key; it is put on the columns once the view has its table.</summary>
        public void ReadStateFromRegistry(string Key)
        {
            m_key = Key;
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\" + System.Windows.Forms.Application.ProductName + @"\" + Key))
                m_layout = key?.GetValue("Layout") as string;
        }

        /// <summary>Keeps the columns' layout under the key it was read from.</summary>
        public void SaveLayoutToRegistry()
        {
            if (m_key != null) SaveStateToRegistry(m_key);
        }

        private void ApplyLayout()
        {
            foreach (string col in (m_layout ?? "").Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = col.Split(':');
                DevExpress.XtraGrid.Columns.GridColumn c = p.Length == 4 ? m_view.Columns.ColumnByFieldName(p[0]) : null;
                if (c == null) continue;
                c.Visible = bool.Parse(p[3]);
                c.VisibleIndex = int.Parse(p[1]);
                c.Width = int.Parse(p[2]);
            }
            m_layout = null;
        }

        public void LoadViewInfo(string KeyField)
        {
            for (int i = 0; m_focusedKey != null && m_view.GetDataRow(i) != null; i++)
                if (Equals(m_view.GetRowCellValue(i, KeyField), m_focusedKey)) { m_view.FocusedRowHandle = i; return; }
        }
    }
}
