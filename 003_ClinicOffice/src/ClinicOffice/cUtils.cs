using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>Small helpers of the person editors.</summary>
    public static partial class cUtils
    {
        public static void SetClipboardText(string Text)
        {
            // Null or empty text leaves the clipboard as it was, since Clipboard.SetText rejects
            // empty text.
            if (!string.IsNullOrEmpty(Text)) Clipboard.SetText(Text);
        }

        /// <summary>
        /// ASCII digits only; other Unicode digits accepted by char.IsDigit are not.
        /// </summary>
        public static bool IsNum(char Letter) { return Letter >= '0' && Letter <= '9'; }

        /// <summary>Splits a company popup's copied details (one a line) into the seventeen name and address fields.</summary>
        public static void ExtractStringsFrom(string Text, out string title, out string firstName, out string lastName, out string knownAs, out string companyName,
            out string address1, out string address2, out string address3, out string townCity, out string county, out string postcode, out string country,
            out string telephone, out string workTel, out string mobile, out string fax, out string email)
        {
            // Null text is treated as empty, which gives seventeen empty fields.
            string[] p = (Text ?? "").Split('\n');
            // Missing lines give empty strings, and the trailing '\r' of CRLF text is dropped.
            System.Func<int, string> at = i => i < p.Length ? p[i].TrimEnd('\r') : "";
            title = at(0); firstName = at(1); lastName = at(2); knownAs = at(3); companyName = at(4); address1 = at(5); address2 = at(6); address3 = at(7);
            townCity = at(8); county = at(9); postcode = at(10); country = at(11); telephone = at(12); workTel = at(13); mobile = at(14); fax = at(15); email = at(16);
        }
    }
}
