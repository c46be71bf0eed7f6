using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// A patient's clinical record as one HTML page: the cases (table cn_case), newest first, each with its
    /// type, reference, dates, practitioner and notes. Each case links to itself as a widget
    /// ("?widgetID=" its uuid), which the page's viewer pops out. Pictures the page names lie under ImageAbsolutePath.
    /// </summary>
    public partial class cHtml_DB
    {
        public cPer Per { get; }
        public string Html { get; }
        /// <summary>The address of the folder the page's pictures are kept in.</summary>
        public string ImageAbsolutePath { get; }

        public cHtml_DB(cPer Per)
        {
            this.Per = Per;
            ImageAbsolutePath = new Uri(Path.Combine(Path.GetTempPath(), "ClinicOffice_CN", Per.ID.ToString()) + Path.DirectorySeparatorChar).AbsoluteUri;
            DataTable cases = SQL.Table("SELECT c.uuid, c.case_ref, c.case_consec, c.start_date, c.finish_date, c.notes, t.name AS case_type, "
                + "s.name AS practitioner FROM cn_case c LEFT JOIN cn_casetype t ON t.id = c.case_type_id "
                + "LEFT JOIN staff s ON s.id = c.staff_id WHERE c.per_id = {0} ORDER BY c.start_date DESC, c.id DESC", CommandFlags.Parameters, Per.ID);
            var html = new StringBuilder("<html><body><h2>" + Enc(Per.Description) + "</h2>");
            if (cases.Rows.Count == 0)
                html.Append("<p>No clinical notes yet.</p>");
            foreach (DataRow c in cases.Rows)
            {
                html.Append("<div class=\"case\"><h3><a href=\"clinicoffice:case?widgetID=" + c["uuid"] + "\">"
                    + Enc(c["case_type"]) + " - ref " + Enc(c["case_ref"]) + "._" + c["case_consec"] + "</a></h3><p>"
                    + Date(c["start_date"]) + (c["finish_date"] is DBNull ? "" : " to " + Date(c["finish_date"]))
                    + (Convert.ToString(c["practitioner"]) == "" ? "" : ", " + Enc(c["practitioner"])) + "</p>"
                    + "<p>" + Enc(c["notes"]).Replace("\n", "<br/>") + "</p></div>");
            }
            Html = html.Append("</body></html>").ToString();
        }

        private static string Enc(object Value) { return WebUtility.HtmlEncode(Convert.ToString(Value)); }
        private static string Date(object Value) { return Value is DBNull ? "" : ((DateTime)Value).ToString("d MMM yyyy"); }
    }
}
