using System;
using System.Data;
using System.Net;
using System.Text;
using CO_DB;
using ClinicOffice;

namespace cnt
{
    /// <summary>
    /// The HTML of a patient's notes that a filter (ccNoteExprFilter) picks: the patient's own notes
    /// (per.notes) or the flags on the patient (table flag), one a line.
    /// </summary>
    public static class CDoctorNoteEngine
    {
        /// <summary>The notes' HTML, which reads as true when there is any.</summary>
        public struct cNoteHtml
        {
            public string Html;
            public static implicit operator bool(cNoteHtml Notes) { return !string.IsNullOrEmpty(Notes.Html); }
            public override string ToString() { return Html ?? ""; }
        }

        /// <summary>Writes the notes on the page; false when the filter picks none.</summary>
        public static bool GetHTMLForFilterID(cHtml_DB Html, long FilterID, long per_id, bool IncludeRemoved)
        {
            cNoteHtml notes = GetHTMLForFilterID(FilterID, per_id, IncludeRemoved);
            Html.Format(notes.ToString());
            return notes;
        }

        /// <summary>The notes the filter picks for the patient; IncludeRemoved takes removed flags too.</summary>
        public static cNoteHtml GetHTMLForFilterID(long FilterID, long per_id, bool IncludeRemoved)
        {
            var html = new StringBuilder();
            switch ((ccNoteExprFilter)FilterID)
            {
                case ccNoteExprFilter.CLINIC_NOTES:
                    string notes = Convert.ToString(SQL.Scalar("SELECT notes FROM per WHERE id = {0}", CommandFlags.Parameters, per_id));
                    if (!string.IsNullOrWhiteSpace(notes))
                        html.Append(WebUtility.HtmlEncode(notes).Replace("\n", "<br>")).Append("<br>");
                    break;
                case ccNoteExprFilter.NonAlert:
                    AppendFlags(html, per_id, IncludeRemoved, eFlagAlertType.General, eFlagAlertType.atLow);
                    break;
                case ccNoteExprFilter.Warnings:
                    AppendFlags(html, per_id, IncludeRemoved, eFlagAlertType.Admin, eFlagAlertType.Admin);
                    break;
                case ccNoteExprFilter.MedicalWarnings:
                    AppendFlags(html, per_id, IncludeRemoved, eFlagAlertType.Clinical, eFlagAlertType.Clinical);
                    break;
            }
            return new cNoteHtml { Html = html.ToString() };
        }

        private static void AppendFlags(StringBuilder Html, long per_id, bool IncludeRemoved, eFlagAlertType Type1, eFlagAlertType Type2)
        {
            foreach (DataRow r in SQL.Table("SELECT text FROM flag WHERE record_type = {0} AND record_id = {1} AND alert_type IN ({2}, {3}) "
                + "AND (NOT removed OR {4}) ORDER BY id", CommandFlags.Parameters, (int)eRecordType.Patient, per_id, (int)Type1, (int)Type2, IncludeRemoved).Rows)
                Html.Append(WebUtility.HtmlEncode(Convert.ToString(r["text"]))).Append("<br>");
        }
    }
}
