using System;
using System.Data;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// The program's look-up box: a drop-down list of a table's rows (Properties.DataSource), showing
    /// DisplayMember and holding ValueMember as its EditValue. A choice raises OnSelectionChanged.
    /// </summary>
    public partial class MyGridLookupEdit : DevExpress.XtraEditors.GridLookUpEdit
    {
        /// <summary>A choice in the list; ID is the chosen value.</summary>
        public delegate void SelectionChangedHandler(object sender, EventArgs e, object ID);

        public event SelectionChangedHandler OnSelectionChanged;

        public MyGridLookupEdit()
        {
            SelectionChangeCommitted += (s, e) => OnSelectionChanged?.Invoke(this, EventArgs.Empty, EditValue);
        }

        /// <summary>The row of the value shown; null when none is chosen.</summary>
        public DataRow GetDisplayedRow()
        {
            return SelectedItem is DataRowView v ? v.Row : null;
        }

        /// <summary>The chosen row's id; 0 when none is chosen. Setting it chooses that row.</summary>
        public long SelectedID
        {
            get { return StringIDToLong(); }
            set { EditValue = value; }
        }

        public long ID { get { return SelectedID; } }

        /// <summary>The drop-down's grid view (its rows are the lookup's).</summary>
        public DevExpress.XtraGrid.Views.Grid.GridView View { get { return Properties.View; } }

        /// <summary>The text shown for the chosen row.</summary>
        public string GetTextValue() { return Text; }

        /// <summary>The value as a record id; 0 when none is chosen.</summary>
        public long StringIDToLong()
        {
            return EditValue == null || EditValue is DBNull ? 0 : Convert.ToInt64(EditValue);
        }
    }
}
