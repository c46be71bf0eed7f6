using System.Data;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// Picks a contact (a person) for an editor: the search form over people's names, postcode and e-mail; the
    /// first person it finds gives the selected name, e-mail address and postcode.
    /// </summary>
    public static class CalendarUtils
    {
        public static string CalendarCtrlSelectedName = "";
        public static string CalendarCtrlSelectedEmailAddress = "";
        public static string CalendarCtrlSelectedPostcode = "";

        /// <summary>Searches by name and e-mail; OK when a person was found.</summary>
        public static DialogResult CallContactForm(Control Editor)
        {
            return Pick(Editor, "\"lastname\",\"email\"");
        }

        /// <summary>Searches by postcode; OK when a person was found.</summary>
        public static DialogResult CallContactSearchForm(Control Editor)
        {
            return Pick(Editor, "\"postcode\"");
        }

        static DialogResult Pick(Control Editor, string Favourites)
        {
            const string people = "select firstname, lastname, postcode, email, trim(firstname || ' ' || lastname) as name from per where kind = 'P'";
            using (var search = new frmSearch())
            {
                search.BaseTableName = "per";
                search.SetCaption("Find a contact");
                var fields = new DataTable();
                foreach (string col in new[] { "firstname", "lastname", "postcode", "email" })
                {
                    DataColumn f = fields.Columns.Add("\"" + col + "\"", typeof(string));
                    f.ExtendedProperties["Caption"] = col;
                    f.ExtendedProperties["IsEnumeration"] = false;
                    f.ExtendedProperties["IsReference"] = false;
                    f.ExtendedProperties["OnlyShowPersonColumnsInSearch"] = false;
                }
                search.AddFields(fields, Favourites);
                if (search.ShowDialog(Editor.FindForm()) != DialogResult.OK)
                    return DialogResult.Cancel;
                string where = search.WhereSQL;
                DataRow row = SQL.Row("select * from (" + people + ") as p" + (string.IsNullOrEmpty(where) ? "" : " where " + where) + " order by lastname limit 1", SQL.Return.No);
                if (row["name"] == System.DBNull.Value)
                    return DialogResult.Cancel;
                CalendarCtrlSelectedName = (string)row["name"];
                CalendarCtrlSelectedEmailAddress = (string)row["email"];
                CalendarCtrlSelectedPostcode = (string)row["postcode"];
                return DialogResult.OK;
            }
        }
    }
}
