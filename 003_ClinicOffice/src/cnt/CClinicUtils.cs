using System;
using System.Data;
using System.Net;
using System.Text;
using CO_DB;

namespace cnt
{
    /// <summary>Patient summaries for the clinic's screens.</summary>
    public static class CClinicUtils
    {
        /// <summary>The patient's appointments, newest first: when, type, practitioner and status.</summary>
        public static string GetPatientSummaryHtml(long per_id)
        {
            // The LEFT JOINs keep appointments that have no type, practitioner or status.
            DataTable apps = SQL.Table("SELECT a.start, t.name AS apptype, s.name AS staff, st.name AS status FROM appointment a "
                + "LEFT JOIN apptype t ON t.id = a.apptype_id LEFT JOIN staff s ON s.id = a.staff_id "
                + "LEFT JOIN appstatus st ON st.id = a.appstatus_id WHERE a.per_id = {0} ORDER BY a.start DESC", CommandFlags.Parameters, per_id);
            var html = new StringBuilder();
            foreach (DataRow r in apps.Rows)
            {
                // Day and month names follow the current culture. A null start would throw on the
                // cast.
                html.Append(((DateTime)r["start"]).ToString("ddd d MMM yyyy HH:mm"));
                foreach (string col in new[] { "apptype", "staff", "status" })
                    if (Convert.ToString(r[col]) != "")
                        html.Append(", ").Append(WebUtility.HtmlEncode(Convert.ToString(r[col])));
                // Each appointment ends with a break. A patient with none gives an empty string.
                html.Append("<br>");
            }
            return html.ToString();
        }
    }
}
