using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PSCommon
{
    /// <summary>
    /// The program's shared document state that frmTandC reads and writes: whether this is an OEM
    /// build, the help, the program's registry values, and the request to stop the running program.
    /// The abbreviations lookup (ucAbbrLookup) also reads the user's preferences, its please-wait
    /// notice, the content web service, the bullet texts and the data folder here, and hands the
    /// program's one DOC (Current) to the security and thread helpers.
    /// </summary>
    public partial class DOC
    {
        public static readonly DOC Current = new DOC();

        private DOC() { }

        /// <summary>True in a build sold under a partner's name; this build is not one.</summary>
        public static bool OEM = false;

        /// <summary>Set when the user declines an agreement: the program is to stop.</summary>
        public static bool StopIfRunning = false;

        public static readonly cHelp hlp = new cHelp();
        public static readonly cAppRegistry App_Reg = new cAppRegistry();

        /// <summary>The program's help: topics are pages in the Help folder beside the program.</summary>
        public class cHelp
        {
            /// <summary>Opens a help topic ("page.htm#anchor") in the default browser.</summary>
            public void ShowAndGoTopic(string Topic)
            {
                string page = Topic.Split('#')[0];
                string file = Path.Combine(Path.Combine(Application.StartupPath, "Help"), page);
                if (!File.Exists(file))
                    throw new FileNotFoundException("The help topic " + page + " is not installed.", file);
                Process.Start(new Uri(file).AbsoluteUri + Topic.Substring(page.Length));
            }
        }

        /// <summary>The program's values under HKEY_CURRENT_USER\Software\(product).</summary>
        public class cAppRegistry
        {
            /// <summary>The day the partner agreement was last put off or answered.</summary>
            public void SavePartnerDate(DateTime Date) { Save("PartnerDate", Date); }

            /// <summary>The day the demo agreement was last put off or declined.</summary>
            public void SaveLastDemoDate(DateTime Date) { Save("LastDemoDate", Date); }

            private static void Save(string Name, DateTime Date)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + Application.ProductName))
                    key.SetValue(Name, Date.ToString("yyyy-MM-dd"));
            }
        }
    }
}
