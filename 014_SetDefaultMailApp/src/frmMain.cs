/*
 * Registers a program as the mail handler from arguments on its own command line, behind a small
 * "please wait" form. When the form is shown, a one-shot timer fires. GetParameters then fills
 * three fields from the "/name:", "/cmd:" and "/icon:" markers. SetDefaultMailApp writes registry
 * keys in the classes root, the local machine and the current user hives, so the program owns .eml
 * files and mailto links and is listed as a mail client. The app always exits afterwards, and on
 * Windows 8 or later it first shows a notice after success.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;

namespace SetDefaultMailApp
{
    public partial class frmMain : Form
    {
        private bool m_Silent;

        /// <summary>
        /// Empty until GetParameters fills them; t_Tick then passes them to SetDefaultMailApp.
        /// </summary>
        private string m_AppName = "";
        private string m_AppCmd = "";
        private string m_AppIcon = "";

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The registry work runs from a 500 ms timer rather than here, so the form gets to paint
        /// its message before the blocking work starts.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            Timer t = new Timer();
            t.Interval = 500;
            t.Tick += new EventHandler(t_Tick);
            t.Enabled = true;


        }

        void t_Tick(object sender, EventArgs e)
        {
            // The timer is stopped and disposed before anything else, so this handler runs only
            // once.
            Timer t = (Timer)sender;
            t.Enabled = false;
            t.Dispose();

            try
            {
                GetParameters();

                // SetDefaultMailApp shows its own error and returns false, so the Windows 8 notice
                // appears only after success. Exceptions from GetParameters reach the catch below.
                if (SetDefaultMailApp(m_AppName, m_AppCmd, m_AppIcon) && IsWin8())
                {
                    this.Hide();
                    MessageBox.Show(m_AppName + " has been registered as an email application" + Environment.NewLine + "but Windows may still prompt you later to confirm if you" + Environment.NewLine + "wish to use it as your default email program.",
                        "Registered Email Handler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                if (!m_Silent)
                {
                    this.Hide();
                    MessageBox.Show("An error occurred trying to set the Default Mail Application." + Environment.NewLine + ex.Message, "Unable to set Default Mail Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                // Runs whether or not registration worked, so the process always ends after one
                // attempt.
                this.Close();
                Application.Exit();
            }
        }

        /// <summary>
        /// Values are cut out between markers, not split into arguments, so they may hold spaces.
        /// With "x.exe /name:My Mail /cmd:m.exe %1 /icon:m.ico", the name is "My Mail", the command
        /// is "m.exe %1" and the icon is "m.ico". Matching is case-insensitive and uses the first
        /// occurrence of each marker.
        /// </summary>
        private void GetParameters()
        {
            string line = Environment.CommandLine;
            int iName = line.IndexOf("/name:", StringComparison.CurrentCultureIgnoreCase);
            int iCmd = line.IndexOf("/cmd:", StringComparison.CurrentCultureIgnoreCase);
            int iIcon = line.IndexOf("/icon:", StringComparison.CurrentCultureIgnoreCase);

            if (iName < 0) throw new Exception("Application Name not specified (use /name:<app name> /cmd:<cmd line> /icon:<ico file>)");
            if (iCmd < 0) throw new Exception("Command Line not specified (use /name:<app name> /cmd:<cmd line> /icon:<ico file>)");
            if (iIcon < 0) throw new Exception("Icon File not specified (use /name:<app name> /cmd:<cmd line> /icon:<ico file>)");
            // Each value ends where the next marker starts, so a different order would give
            // Substring a negative length.
            if (iName > iCmd || iCmd > iIcon) throw new Exception("Parameters must be in the correct order (/name:<app name> /cmd:<cmd line> /icon:<ico file>)");

            // The offsets 6, 5 and 6 are the lengths of "/name:", "/cmd:" and "/icon:". The icon
            // value runs to the end of the line.
            iName += 6;
            m_AppName = line.Substring(iName, iCmd - iName).Trim();
            iCmd += 5;
            m_AppCmd = line.Substring(iCmd, iIcon - iCmd).Trim();
            iIcon += 6;
            m_AppIcon = line.Substring(iIcon, line.Length - iIcon).Trim();
        }

        /// <summary>
        /// CreateSubKey opens keys that already exist, so a rerun overwrites the same values. Any
        /// failure stops the remaining writes, is reported here, and returns false.
        /// </summary>
        private bool SetDefaultMailApp(string AppName, string CmdLine, string IconFile)
        {
            try
            {
                RegistryKey key;

                // With "My Mail" this gives the ProgID "MyMail.EML". The spaces are removed from
                // the key name.
                string strFileType = AppName.Replace(" ", "") + ".EML";

                // ASSOCIATE THE APP WITH THE .EML FILE TYPE
                key = Registry.ClassesRoot.CreateSubKey(".eml");
                if (key != null)
                {
                    key.SetValue(null, strFileType);
                    key.Close();
                }

                // Define the command line options and icon
                key = Registry.ClassesRoot.CreateSubKey(strFileType);
                if (key != null)
                {
                    key.SetValue(null, AppName);
                    key.Close();
                }
                key = Registry.ClassesRoot.CreateSubKey(strFileType + "\\Shell\\Open\\Command");
                if (key != null)
                {
                    key.SetValue(null, CmdLine);
                    key.Close();
                }
                key = Registry.ClassesRoot.CreateSubKey(strFileType + "\\DefaultIcon");
                if (key != null)
                {
                    key.SetValue(null, IconFile);
                    key.Close();
                }

                // ASSOCIATE THE APP WITH THE MAILTO HTML PROTOCOL
                string strEmailProtocol = AppName.Replace(" ", "") + ".URL.mailto";

                key = Registry.ClassesRoot.CreateSubKey(strEmailProtocol);
                if (key != null)
                {
                    key.SetValue(null, "URL:MailTo Protocol");
                    // An empty "URL Protocol" value is what marks a class key as a URL protocol
                    // handler in Windows.
                    key.SetValue("URL Protocol", "");
                    key.Close();
                }
                key = Registry.ClassesRoot.CreateSubKey(strEmailProtocol + "\\shell\\open\\command");
                if (key != null)
                {
                    key.SetValue(null, CmdLine);
                    key.Close();
                }
                // This also overwrites the machine-wide mailto command directly, not only through
                // the ProgID.
                key = Registry.ClassesRoot.CreateSubKey("mailto\\shell\\open\\command");
                if (key != null)
                {
                    key.SetValue(null, CmdLine);
                    key.Close();
                }

                // REGISTER THE APP AS A MAIL CLIENT APPLICATION
                key = Registry.LocalMachine.CreateSubKey("Software\\Clients\\Mail\\" + AppName + "\\Capabilities");
                if (key != null)
                {
                    key.SetValue("ApplicationDescription", AppName + " from Brightfield Labs");
                    key.SetValue("ApplicationName", AppName);
                    key.Close();
                }

                // ASSOCIATE THE APP WITH THE MAILTO HTML PROTOCOL
                key = Registry.LocalMachine.CreateSubKey("Software\\Clients\\Mail\\" + AppName + "\\Capabilities\\UrlAssociations");
                if (key != null)
                {
                    // This completes the chain from RegisteredApplications to Capabilities, then
                    // UrlAssociations, then the ProgID written above.
                    key.SetValue("mailto", strEmailProtocol);
                    key.Close();
                }

                // DEFINE THE COMMAND LINE
                key = Registry.LocalMachine.CreateSubKey("Software\\Clients\\Mail\\" + AppName + "\\shell\\open\\command");
                if (key != null)
                {
                    key.SetValue(null, CmdLine);
                    key.Close();
                }

                // The default value of Clients\Mail names the machine's default mail client.
                key = Registry.LocalMachine.CreateSubKey("Software\\Clients\\Mail");
                if (key != null)
                {
                    key.SetValue(null, AppName);
                    key.Close();
                }

                // ADD THE APP TO THE LIST OF REGISTERED APPS
                key = Registry.LocalMachine.CreateSubKey("Software\\RegisteredApplications");
                if (key != null)
                {
                    // The value is the Capabilities key path relative to the local machine hive,
                    // as written above.
                    key.SetValue(AppName, "Software\\Clients\\Mail\\" + AppName + "\\Capabilities");
                    key.Close();
                }



                /// WINDOWS 8 ONWARDS

                // ADD THE APP TO THE USER'S LIST OF APPS
                key = Registry.CurrentUser.OpenSubKey("Software\\Clients\\Mail", true);
                // OpenSubKey returns null when the key is absent, so this user-level setting
                // changes only if the key already exists.
                if (key != null)
                {
                    key.SetValue(null, AppName);
                    key.Close();
                }

                // SET THE APPLICATION TO HANDLE THE MAILTO: PROTOCOL
                key = Registry.CurrentUser.CreateSubKey("Software\\Classes\\mailto\\shell\\open\\command");
                if (key != null)
                {
                    key.SetValue(null, CmdLine);
                    key.Close();
                }

                // SET THE APPLICATION TO HANDLE THE MAILTO: PROTOCOL using the ProgId
                try
                {
                    // Only UnauthorizedAccessException is swallowed here, so a protected choice
                    // still counts as success. Other errors reach the outer catch.
                    key = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\mailto\\UserChoice");
                    if (key != null)
                    {
                        key.SetValue("Progid", strEmailProtocol);
                        key.Close();
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // An existing user choice is protected on Windows 8 onwards; Windows asks the user instead.
                }


                return true;
            }
            catch (Exception ex)
            {
                // The form is hidden first, so the error box does not sit behind the topmost wait
                // form.
                this.Hide();
                MessageBox.Show(this, "Unable to change the default mail application. The full error message was :-" + Environment.NewLine + ex.Message, "SetDefaultMailApp Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Version(6, 2) has undefined build numbers, so 6.2.9200 compares as greater and returns
        /// true. A version such as 6.1.7601 compares lower and returns false.
        /// </summary>
        public static bool IsWin8()
        {
            OperatingSystem OSInfo = System.Environment.OSVersion;
            if (OSInfo.Platform != PlatformID.Win32NT) return false;

            return OSInfo.Version.CompareTo(new Version(6, 2)) >= 0;  // W8 = 6.2
        }

    }
}
