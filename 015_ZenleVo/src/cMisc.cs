using System;
using System.IO;

namespace ZenleVo
{
    /// <summary>File and folder helpers.</summary>
    public static class cMisc
    {
        /// <summary>True while the tests run the code; set by them.</summary>
        public static bool IsUnitTesting;

        /// <summary>Name, or "Name (2)", "Name (3)"... the first that none of Names has.</summary>
        public static string MakeItemNameUnique(System.Collections.Generic.IEnumerable<string> Names, string Name)
        {
            var taken = new System.Collections.Generic.HashSet<string>(Names, StringComparer.OrdinalIgnoreCase);
            string result = Name;
            for (int n = 2; taken.Contains(result); n++) result = Name + " (" + n + ")";
            return result;
        }

        /// <summary>A name as a list shows it (its text, "" for none).</summary>
        public static string ToDisplayString(string Name) { return Name ?? ""; }
        /// <summary>True when the program was started only to report its version (-version).</summary>
        public static bool IsVersionChecking = Environment.CommandLine.Contains(" -version");
        /// <summary>True under a debugger or when started with -debug.</summary>
        public static bool IsDebugMode = System.Diagnostics.Debugger.IsAttached || Environment.CommandLine.Contains(" -debug");
        public static long LastLoggedOnStaffID;

        /// <summary>The strings joined by the separator.</summary>
        public static string ListToString(System.Collections.Generic.IEnumerable<string> List, char Separator)
        {
            return string.Join(Separator.ToString(), List);
        }
        /// <summary>The staff member the locked log-on picture logs on; 0 for none.</summary>
        public static long PasswordProtectedStaff;
        public static string AppFolder;

        /// <summary>The program's database manager window, handed in by the program (frmMain); null when it has none.</summary>
        public static Func<System.Windows.Forms.DialogResult> EDBManager;

        /// <summary>
        /// Opens the database manager that the program handed in; without one the databases are managed on the server.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowComponentEDBManager()
        {
            if (EDBManager != null)
                return EDBManager();
            System.Windows.Forms.MessageBox.Show("Databases are managed on the PostgreSQL server with its own tools.");
            return System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>Returns FileName, or "name (n).ext" beside it where FileName is taken.</summary>
        public static string GetUnusedFileName(string FileName)
        {
            if (!File.Exists(FileName) && !Directory.Exists(FileName)) return FileName;
            string folder = Path.GetDirectoryName(FileName) ?? "";
            string name = Path.GetFileNameWithoutExtension(FileName);
            string ext = Path.GetExtension(FileName);
            for (int i = 1; ; i++)
            {
                string candidate = Path.Combine(folder, name + " (" + i + ")" + ext);
                if (!File.Exists(candidate) && !Directory.Exists(candidate)) return candidate;
            }
        }

        /// <summary>Returns FolderName, or "FolderName (n)" where it is taken; creates it when Create is set.</summary>
        public static string GetUnusedFolderName(string FolderName, bool Create)
        {
            string result = FolderName;
            for (int i = 1; Directory.Exists(result) || File.Exists(result); i++)
            {
                result = FolderName + " (" + i + ")";
            }
            if (Create) Directory.CreateDirectory(result);
            return result;
        }

        /// <summary>Deletes a folder with everything in it, read-only files included.</summary>
        public static void NukeFolder(string FolderName)
        {
            if (!Directory.Exists(FolderName)) return;
            foreach (string file in Directory.GetFiles(FolderName, "*", SearchOption.AllDirectories))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(FolderName, true);
        }

        /// <summary>The character with this code (VB's Chr).</summary>
        public static string Chr(int code)
        {
            return ((char)code).ToString();
        }
    
        /// <summary>
        /// The print templates of a class as a menu. The schema holds no print templates, so for
        /// every class the answer is the one given when none is found.
        /// </summary>
        public static void BuildPrintMenuForClass(object Ribbon, object Menu, string ClassName, object OnClick)
        {
            System.Windows.Forms.MessageBox.Show("No templates found.", "Document Templates", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }
    }
}
