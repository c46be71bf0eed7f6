using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ClinicOffice
{
    public static class Program_Settings_v4
    {
        /// <summary>
        /// The program's texts by id. l() puts a control's texts in place, keyed "ControlName.Text".
        /// </summary>
        public static class Loc
        {
            /// <summary>
            /// Numbered ids are kept as their decimal text, so s(207) finds "207".
            /// </summary>
            public static Dictionary<string, string> Strings = new Dictionary<string, string>
            {
                { "180", "E-mail Settings" },
                { "198", "The e-mail settings are not set up, so the check cannot be sent." },
                { "199", "Please enter them in the system options." },
                { "201", "System check" },
                { "207", "{0}: the result is sent to the {1}." },
                { "BU_Bac1_Hea", "Backup" },
                { "BU_Bac1_Mai", "The backup has started." },
                { "Logon_BadUsername", "Please enter a valid user name." },
                { "Logon_BadPassword", "The password is not correct." },
            };

            public static string s(string ID)
            {
                string text;
                // A missing id returns the id itself, so an untranslated text shows its key
                // instead of failing.
                return Strings.TryGetValue(ID, out text) ? text : ID;
            }

            public static string s(int ID)
            {
                return s(ID.ToString());
            }

            /// <summary>
            /// Walks all children depth-first; controls with no "Name.Text" entry keep their text,
            /// and Root's own text is not set.
            /// </summary>
            public static void l(Control Root)
            {
                foreach (Control c in Root.Controls)
                {
                    string text;
                    if (Strings.TryGetValue(c.Name + ".Text", out text))
                        c.Text = text;
                    l(c);
                }
            }
        }

        public class cDefaults
        {
            /// <summary>
            /// Asks whether to use Folder (when Confirm) and makes sure it exists; OK when it is to be used.
            /// </summary>
            public DialogResult RunDirectoryPicker(string Caption, string Prompt, string Folder, bool Confirm, IWin32Window Owner)
            {
                // Without Confirm the folder is used without asking.
                if (Confirm && MessageBox.Show(Owner, Prompt + "\r\n" + Folder, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return DialogResult.Cancel;
                // An existing folder is left as it is.
                Directory.CreateDirectory(Folder);
                return DialogResult.OK;
            }
        }

        public static cDefaults Defaults = new cDefaults();
    }
}
