using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The code half of the list editor (its designer half is frmListEditor.Designer.cs): the rows of one
    /// table in a grid, New and Delete on the grid's menu; the changes are written when it closes.
    /// </summary>
    public partial class frmListEditor
    {
        /// <summary>Which list the editor shows (the consent templates of ucConsentUI's Manage consent templates).</summary>
        public enum eListEditorForm { LE_Default, LE_Consent }

        /// <summary>Gives a new row its first values before it is added.</summary>
        public delegate void del_OnNewRow(object sender, DataRow aRow);

        private del_OnNewRow m_onNewRow;

        public frmListEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edits the table's rows in a dialog of that size, captioned with label; gives whether any
        /// change was written.
        /// </summary>
        public static bool EditTable_Modal(Size size, string table, string label = "", eListEditorForm form_type = eListEditorForm.LE_Default, del_OnNewRow onNewRow = null)
        {
            using (var frm = new frmListEditor())
            {
                frm.Size = size;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.captionBar1.Caption = label;
                frm.m_onNewRow = onNewRow;
                frm.m_recordDesc = table;
                frm.m_sqlSource = "SELECT * FROM " + table + " ORDER BY 1";
                frm.tbl = SQL.Table(frm.m_sqlSource);
                frm.tbl.TableName = table;
                frm.gridControl1.DataSource = frm.tbl;
                frm.ShowDialog();
                return frm.m_changesMade;
            }
        }

        private void miNewRecord_Click(object sender, EventArgs e)
        {
            DataRow row = tbl.NewRow();
            m_onNewRow?.Invoke(this, row);
            tbl.Rows.Add(row);
        }

        private void miDeleteRecord_Click(object sender, EventArgs e)
        {
            DataRow row = gridView1.GetFocusedDataRow();
            if (row != null && cError.ShowQuestion("Delete this " + m_recordDesc + " row?") == DialogResult.Yes)
                row.Delete();
        }

        /// <summary>A value the column's type cannot hold is refused with the type's name.</summary>
        private void view_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            DataColumn col = gridView1.FocusedColumn == null || !tbl.Columns.Contains(gridView1.FocusedColumn.FieldName) ? null : tbl.Columns[gridView1.FocusedColumn.FieldName];
            if (col == null || e.Value == null || e.Value is DBNull || col.DataType == typeof(string) || e.Value.ToString() == "")
                return;
            try { Convert.ChangeType(e.Value, col.DataType); }
            catch (Exception) { e.Valid = false; e.ErrorText = "Please enter a " + col.DataType.Name.ToLowerInvariant() + " value."; }
        }

        private void frmCustomFieldListEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_ignoreSaveChanges || tbl == null || tbl.GetChanges() == null)
                return;
            JalveLor.DBSchema.DataUtils.CommitRowChanges(tbl.Rows, JalveLor.DBSchema.DbAlias.DbCommon);
            m_changesMade = true;
        }
    }
}
