using System;
using System.Globalization;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// Helpers the mail screens share: text clean-up, the program-wide settings kept in the options
    /// table by name, and the yes/no question.
    /// </summary>
    public static class AppGlobal
    {
        /// <summary>The text without surrounding blanks and line breaks; "" for null.</summary>
        public static string CleanString(string Value)
        {
            return (Value ?? "").Trim(' ', '\t', '\r', '\n');
        }

        /// <summary>Each word starting with a capital: "front desk" gives "Front Desk".</summary>
        public static string ToProper(string Value)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Value ?? "");
        }

        public static string GetField(string Name)
        {
            return SQL.Str("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, Name);
        }

        public static void SetField(string Name, string Value)
        {
            SQL.Execute("INSERT INTO options (name, value) VALUES ({0}, {1}) ON CONFLICT (name) DO UPDATE SET value = {1}", CommandFlags.Parameters, Name, Value);
        }

        /// <summary>The option as a number; 0 when it is missing or not a number.</summary>
        public static int GetIntField(string Name)
        {
            int value;
            return int.TryParse(GetField(Name), out value) ? value : 0;
        }

        public static void SetIntField(string Name, int Value)
        {
            SetField(Name, Value.ToString());
        }

        public static bool GetBooleanField(string Name)
        {
            return GetField(Name) == "1";
        }

        public static void SetBooleanField(string Name, bool Value)
        {
            SetField(Name, Value ? "1" : "0");
        }

        /// <summary>Keeps the form's size and place for the next time it opens, under its name.</summary>
        public static void PS_SaveFormSettings(Form Frm)
        {
            if (Frm.WindowState == FormWindowState.Normal)
                SetField("FormBounds_" + Frm.Name, string.Join(",", Frm.Left, Frm.Top, Frm.Width, Frm.Height));
        }

        /// <summary>Shows a warning with an OK button. HelpTopic, when given, names the help page.</summary>
        public static void XShowWarningDialog(string Message, string Title, IWin32Window Owner, string HelpTopic)
        {
            MessageBox.Show(Owner, Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Shows a warning; YesNo asks it with Yes and No, else with OK. The answer is returned.</summary>
        public static DialogResult XShowWarningDialog(string Message, bool YesNo)
        {
            return XShowWarningDialog(Message, YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK);
        }

        public static DialogResult XShowWarningDialog(string Message, MessageBoxButtons Buttons)
        {
            return MessageBox.Show(Message, GlobalSettings.ApplicationTitle, Buttons, MessageBoxIcon.Warning);
        }

        /// <summary>Runs the SQL as one transaction; false, after showing the error, when it fails.</summary>
        public static bool PS_ExecuteTransSql(string Sql)
        {
            try
            {
                SQL.Execute(Sql);
                return true;
            }
            catch (Exception ex)
            {
                XShowWarningDialog(ex.Message, false);
                return false;
            }
        }

        /// <summary>True for the sample database that comes with the program (its name starts with "demo").</summary>
        public static bool IsDemoDB(string Name)
        {
            return (Name ?? "").StartsWith("demo", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The folder the user picks; "" when the dialog is cancelled.</summary>
        public static string PS_BrowseForFolder(IWin32Window Owner)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                return dlg.ShowDialog(Owner) == DialogResult.OK ? dlg.SelectedPath : "";
        }

        /// <summary>The form's caption, as the code set it, is kept: language.localizeform leaves it alone.</summary>
        public static void PS_LockWindowTitle(Form Frm)
        {
            language.LockedTitles.GetValue(Frm, f => new object());
        }

        /// <summary>Asks Question with Yes and No; true for Yes. DefaultYes makes Yes the default button.</summary>
        public static bool BoolYesNoDlg(string Question, IWin32Window Owner, bool DefaultYes, string Title)
        {
            return MessageBox.Show(Owner, Question, Title ?? GlobalSettings.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                DefaultYes ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
    }
}
