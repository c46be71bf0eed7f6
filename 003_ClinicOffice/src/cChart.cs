using System;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>A chart is about to be, or has been, saved.</summary>
    public delegate void del_cChart_Event(object sender, cChart chart);

    /// <summary>
    /// A chart saved for a grid's data (a row of table chart): its title, the grid it belongs to, the
    /// chart builder's settings (cChartBuilder.SaveSettings) and whether it shows when the grid opens.
    /// </summary>
    public class cChart
    {
        public long ID;
        public string Title = "";
        public string GridName = "";
        public string Settings = "";
        public bool ShowAtStartup;

        /// <summary>The chart with this id; an ArgumentException when there is none.</summary>
        public static cChart Load(long id)
        {
            DataTable tbl = SQL.Table("SELECT id, title, grid_name, settings, show_at_startup FROM chart WHERE id = {0}", CommandFlags.Parameters, id);
            if (tbl.Rows.Count == 0)
                throw new ArgumentException("There is no chart " + id + ".");
            DataRow row = tbl.Rows[0];
            return new cChart
            {
                ID = id,
                Title = Convert.ToString(row["title"]),
                GridName = Convert.ToString(row["grid_name"]),
                Settings = Convert.ToString(row["settings"]),
                ShowAtStartup = (bool)row["show_at_startup"]
            };
        }

        /// <summary>Inserts a new chart (its ID then set) or updates a stored one.</summary>
        public void Save()
        {
            if (ID == 0)
                ID = Convert.ToInt64(SQL.Scalar("INSERT INTO chart (title, grid_name, settings, show_at_startup) VALUES ({0}, {1}, {2}, {3}) RETURNING id",
                    CommandFlags.Parameters, Title ?? "", GridName ?? "", Settings ?? "", ShowAtStartup));
            else
                SQL.Execute("UPDATE chart SET title = {0}, grid_name = {1}, settings = {2}, show_at_startup = {3} WHERE id = {4}",
                    CommandFlags.Parameters, Title ?? "", GridName ?? "", Settings ?? "", ShowAtStartup, ID);
        }

        public void Delete()
        {
            SQL.Execute("DELETE FROM chart WHERE id = {0}", CommandFlags.Parameters, ID);
            ID = 0;
        }
    }
}
