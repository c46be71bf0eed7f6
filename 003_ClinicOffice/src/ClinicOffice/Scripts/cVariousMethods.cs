using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace ClinicOffice
{
    /// <summary>
    /// Helpers of the script editor and the scripts: the culture scripts are read in, the type whose assembly
    /// holds the script classes, and the information box.
    /// </summary>
    public static class cVariousMethods
    {
        public static readonly CultureInfo ci = CultureInfo.InvariantCulture;

        public static Type CI_Data { get { return typeof(ConstData); } }

        public static void MessageInfo(string Msg, bool IsError = false)
        {
            MessageBox.Show(Msg, cGlobals.PROP_APP_PRODUCT_NAME, MessageBoxButtons.OK, IsError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        /// <summary>
        /// Keeps today's backup of the layout stored under the name, and gives a menu that lists its
        /// backups and a button to back it up now.
        /// </summary>
        public static void BackupLayoutFileAndAddMenu(string LayoutName, ref PopupMenu Menu, ref BarButtonItem BackupNow)
        {
            var helper = new cLayoutHelper { SectionName = LayoutName };
            helper.BackupCurrentLayoutRecord(true);
            Menu = new PopupMenu();
            foreach (string backup in helper.GetLayoutBackups().Keys)
                Menu.ItemLinks.Add(new BarButtonItem(null, backup));
            BackupNow = new BarButtonItem(null, "Back up now");
        }
    }

    /// <summary>The script classes by number (user_scripts.data_val); the program has none yet.</summary>
    public enum ConstData
    {
    }
}
