using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// A clinical or admin form: the rows of its table (the one record RecordID where it is positive) in an
    /// editable grid, written back to the table on SaveChanges.
    /// </summary>
    public class ucClinicalForm : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly DataGridView m_grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private DataTable m_tbl;
        private string m_key;
        private long m_recordID;

        public string TableName { get; }
        public IClinicalFrameHost Host { get; set; }
        public long PerID { get; set; }
        /// <summary>True to ask before leaving a modified form (OnBeforeLeave).</summary>
        public bool BeforeLeave { get; set; }
        public bool IsModified { get; set; }
        public bool IsCustomizing { get; set; }

        /// <summary>
        /// The form of the table, or null where there is no name or no such table.
        /// </summary>
        public static ucClinicalForm LoadForm(string TableName)
        {
            if (string.IsNullOrEmpty(TableName) || SQL.Scalar("SELECT to_regclass({0})::text", CommandFlags.Parameters, TableName.ToLower()) is DBNull)
                return null;
            return new ucClinicalForm(TableName.ToLower());
        }

        private ucClinicalForm(string TableName)
        {
            this.TableName = TableName;
            m_key = SQL.Str("SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey) WHERE i.indrelid = {0}::regclass AND i.indisprimary", CommandFlags.Parameters, TableName);
            m_grid.CellValueChanged += (s, e) => IsModified = true;
            Controls.Add(m_grid);
            RecordID = -1;
        }

        /// <summary>Setting it loads the form's rows.</summary>
        public long RecordID
        {
            get { return m_recordID; }
            set
            {
                m_recordID = value;
                m_tbl = SQL.Table("SELECT * FROM " + TableName + (value > 0 ? " WHERE " + m_key + " = {0}" : "") + " ORDER BY 1", CommandFlags.Parameters, value);
                m_grid.DataSource = m_tbl;
                if (m_key != "")
                    m_grid.Columns[m_key].ReadOnly = true;
                IsModified = false;
            }
        }

        /// <summary>
        /// Writes the changed values to the table; false, after telling the user, when the database refuses one.
        /// </summary>
        public bool SaveChanges()
        {
            m_grid.EndEdit();
            m_grid.BindingContext?[m_tbl].EndCurrentEdit();
            try
            {
                foreach (DataRow r in m_tbl.Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Modified))
                    foreach (DataColumn c in m_tbl.Columns)
                        if (!Equals(r[c, DataRowVersion.Original], r[c]))
                            SQL.Execute("UPDATE " + TableName + " SET \"" + c.ColumnName + "\" = {0} WHERE " + m_key + " = {1}", CommandFlags.Parameters, r[c], r[m_key]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Save changes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            m_tbl.AcceptChanges();
            IsModified = false;
            return true;
        }

        /// <summary>
        /// Whether the form may be left: asked when BeforeLeave is set and the form is modified.
        /// </summary>
        public bool OnBeforeLeave()
        {
            return !BeforeLeave || !IsModified ||
                   MessageBox.Show("Save the changes to this form?", TableName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void ExitFormCustomizing()
        {
            IsCustomizing = false;
        }

        /// <summary>Prints the form as it shows on the screen.</summary>
        public void PrintScreen()
        {
            using (var bmp = new Bitmap(Width, Height))
            using (var doc = new PrintDocument())
            using (var dlg = new PrintDialog { Document = doc })
            {
                DrawToBitmap(bmp, ClientRectangle);
                doc.PrintPage += (s, e) => e.Graphics.DrawImage(bmp, e.MarginBounds.Location);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    doc.Print();
            }
        }
    }
}
