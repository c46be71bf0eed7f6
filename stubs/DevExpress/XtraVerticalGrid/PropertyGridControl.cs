// Stand-in for DevExpress.XtraVerticalGrid.PropertyGridControl (DevExpress WinForms suite, not served
// here): a vertical grid with one row a public property of SelectedObject; an edit writes the property
// (through its type converter) and raises CellValueChanged. Its editors are always shown, so
// ShowingEditor and CustomDrawRowValueCell are kept for their handlers and not raised.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridControl : VGridControl
    {
        private object m_selectedObject;

        public event CancelEventHandler ShowingEditor;
        public event CustomDrawRowValueCellEventHandler CustomDrawRowValueCell;
        public new event CellValueChangedEventHandler CellValueChanged;

        public object SelectedObject
        {
            get { return m_selectedObject; }
            set
            {
                m_selectedObject = value;
                BeginInit();
                Rows.Clear();
                if (value != null)
                    foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(value).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable))
                    {
                        var row = new EditorRow { Name = p.Name };
                        row.Properties.Caption = p.Name;
                        row.Properties.FieldName = p.Name;
                        row.Properties.ReadOnly = p.IsReadOnly || !p.Converter.CanConvertFrom(typeof(string));
                        row.Properties.Value = p.Converter.ConvertToString(p.GetValue(value));
                        Rows.Add(row);
                    }
                EndInit();
            }
        }

        /// <summary>Widens the caption column to the longest caption.</summary>
        public void BestFit()
        {
            using (var g = CreateGraphics())
                RowHeaderWidth = Math.Max(80, Rows.Select(r => (int)g.MeasureString(r.Properties.Caption, Font).Width + 12).DefaultIfEmpty(0).Max());
            RowsChanged();
        }

        public void SetCellValue(BaseRow Row, int RecordIndex, object Value)
        {
            Row.Properties.Value = Value;
            Write(Row, Value);
        }

        protected override void OnRowValueChanged(BaseRow row, object value)
        {
            Write(row, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, value));
        }

        private void Write(BaseRow row, object value)
        {
            PropertyDescriptor p = m_selectedObject == null ? null : TypeDescriptor.GetProperties(m_selectedObject)[row.Properties.FieldName];
            if (p == null || p.IsReadOnly) return;
            p.SetValue(m_selectedObject, value is string s ? p.Converter.ConvertFromString(s) : Convert.ChangeType(value, p.PropertyType));
        }
    }
}
