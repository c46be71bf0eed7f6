using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>Small user-interface and formatting helpers.</summary>
    public static class MiscFunc
    {
        public static DialogResult AskQuestion(string Question)
        {
            return MessageBox.Show(Question, "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void ShowInfo(string Info)
        {
            MessageBox.Show(Info, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// A value the code keeps hidden (Data under Mask, such as an app key). It stays hidden: no decoder is
        /// written, so this gives an empty string.
        /// </summary>
        public static string DecodeString(string Data, string Mask)
        {
            return "";
        }

        /// <summary>The date format that SQL and DataTable filters read, with the time when WithTime is set.</summary>
        public static string SQLDateFormat(bool WithTime)
        {
            return WithTime ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd";
        }
    }
}
