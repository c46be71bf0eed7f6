using System;
using System.Windows.Forms;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace ClinicOffice
{
    public static class cDatabaseList
    {
        /// <summary>
        /// Lists the server's databases in the combo box and selects SelectDB, or the program's database when it is null.
        /// A failed connection leaves the list empty; ShowErrors tells the user why. Returns whether it connected.
        /// </summary>
        public static bool Fill(this ComboBox Combo, string SelectDB, bool ShowErrors, bool SelectCurrent)
        {
            Combo.Items.Clear();
            try
            {
                using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
                using (var cmd = new PgSqlCommand("SELECT datname FROM pg_database WHERE NOT datistemplate ORDER BY datname", conn))
                {
                    conn.Open();
                    using (var rdr = cmd.ExecuteReader())
                        while (rdr.Read())
                            Combo.Items.Add(rdr.GetString(0));
                }
            }
            catch (Exception E)
            {
                if (ShowErrors)
                    MessageBox.Show(E.Message, cGlobals.PROP_APP_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            string select = SelectDB ?? (SelectCurrent ? cGlobals.DBName : null);
            if (select != null)
                Combo.SelectedItem = select;
            return true;
        }
    }
}
