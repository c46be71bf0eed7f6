using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClinicOffice
{
    [Flags]
    public enum eSAOOptions { None = 0 }

    /// <summary>
    /// Questions and notices the user may answer once for good: a remembered answer is given without asking.
    /// </summary>
    public static class SuppressionDialog
    {
        public static Dictionary<string, bool> RememberedAnswers = new Dictionary<string, bool>();

        /// <summary>
        /// Asks Question (id ID). On yes the user picks the zip file to write, returned in ZipFile.
        /// </summary>
        public static bool OpenQuestion(string ID, string Question, bool DefaultAnswer, bool CanRemember, ref string ExtraErrorMsg, out string ZipFile, eSAOOptions Options)
        {
            ZipFile = null;
            bool yes;
            if (!RememberedAnswers.TryGetValue(ID, out yes))
            {
                yes = MessageBox.Show(Question + ExtraErrorMsg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    DefaultAnswer ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }
            if (yes)
            {
                using (var f = new SaveFileDialog { Filter = "Zip files (*.zip)|*.zip", OverwritePrompt = false })
                {
                    if (f.ShowDialog() != DialogResult.OK)
                        return false;
                    ZipFile = f.FileName;
                }
            }
            return yes;
        }

        public static void ShowFileAlreadyExists(string FileName)
        {
            MessageBox.Show(FileName + " already exists.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Shows the notice whose header and text are the localised strings HeaderID and MainID.
        /// </summary>
        public static void ShowGeneralInformation(string HeaderID, string MainID)
        {
            if (!RememberedAnswers.ContainsKey(MainID))
                MessageBox.Show(Program_Settings_v4.Loc.s(MainID), Program_Settings_v4.Loc.s(HeaderID), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
