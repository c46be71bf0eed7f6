/*
 * Lists the database folders stored in the databasefolders table and lets the user add or remove
 * them, with a modal entry point that can start straight in the folder browser.
 * GetDatabasesAsTable builds a four-column table (ID, name, folder, state), and RefreshDatabases
 * puts that table behind listView1 as m_tbl. Every other member finds a list item's row by using
 * the item's Index as the row index into m_tbl. Adding and removing write to databasefolders,
 * reload the whole list and set m_databasesChanged, which the caller reads through
 * DatabasesChanged once the dialog returns. The Shown handler acts on the command that Show stores
 * and then resets it.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Elevate.ElevateDB.Data;
using DevExpress.XtraEditors.Repository;
using ZenleVo;


namespace ClinicOffice
{
    public partial class frmEDBManagerFS : XtraForm, IEDBManager
    {
        #region Members

        /// <summary>
        /// The rows behind listView1, rebuilt by each RefreshDatabases. List item Index N is read
        /// as Rows[N], so the list must show the rows in table order.
        /// </summary>
        DataTable m_tbl;
        /// <summary>
        /// Set by any create, add or remove that went through. Within this form it is only ever set
        /// to true.
        /// </summary>
        bool m_databasesChanged = false; 
        /// <summary>
        /// Startup command for the next Shown event. Show stores it, and frmEDBManager_Shown sets
        /// it back to NormalEditMode after acting on it.
        /// </summary>
        eCmdOnShow m_cmdOnShow;

        string m_repairLogFile;       // name of temporary logfile for table repairs   

        #endregion

        #region Properties

        /// <summary>
        /// True once the list was changed while the form was open. The caller checks it after the
        /// dialog returns.
        /// </summary>
        public bool DatabasesChanged
        {
            get
            {
                return m_databasesChanged;
            }
        }

        #endregion

        #region Construction
        
        public frmEDBManagerFS()
        {
            InitializeComponent();
        }

        #endregion

        #region Public methods


        /// <summary>
        /// Stores Command for the Shown handler, then shows the form modally. The result is
        /// whatever ShowDialog returns, which is Cancel for the Close button.
        /// </summary>
        public DialogResult Show(eCmdOnShow Command)
        {
            m_cmdOnShow = Command;
            return ShowDialog();
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Refresh the list from the root database folder
        /// </summary>
        void RefreshDatabases()
        {
            // The old object list and items are dropped before the table is replaced. The new
            // table is read with CheckFolders true, so folders that are not on disk get state 0.
            listView1.SetObjects(null);
            listView1.Items.Clear();
            m_tbl = GetDatabasesAsTable(true);
            listView1.SetObjects(m_tbl);
        }
        
        /// <summary>
        /// Name of the single selected database, or an empty string when none or several are
        /// selected. The setter selects the first item whose name equals value exactly and leaves
        /// any other selection as it is; with no match nothing is selected.
        /// </summary>
        public string SelectedDB
        {
            get
            {
                string ret = "";
                if (listView1.SelectedItems.Count == 0 || listView1.SelectedItems.Count > 1)
                    return ret;

                DataRow r = m_tbl.Rows[listView1.SelectedItems[0].Index];
                ret = (string)r["Database Name"];

                return ret;
            }
            set
            {
                foreach (ListViewItem item in listView1.Items)
                {
                    string s = (string)m_tbl.Rows[item.Index]["Database Name"];
                    if (value == s)
                    {
                        item.Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Works like SelectedDB but for the folder path. The setter skips rows whose Folder is
        /// null and matches with commonLib.IsSameFolder rather than plain string equality.
        /// </summary>
        public string SelectedDBFolder
        {
            get
            {
                string ret = "";
                if (listView1.SelectedItems.Count == 0 || listView1.SelectedItems.Count > 1)
                    return ret;

                DataRow r = m_tbl.Rows[listView1.SelectedItems[0].Index];
                ret = (string)r["Folder"];

                return ret;
            }
            set
            {
                foreach (ListViewItem item in listView1.Items)
                {
                    DataRow r = m_tbl.Rows[item.Index];
                    if (!DBNull.Value.Equals(r["Folder"]))
                    {
                        string path = (string)r["Folder"];
                        if (commonLib.IsSameFolder(value, path))
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Return true if a database is selected that's in the list
        /// </summary>
        bool SelectedDB_IsValid
        {
            [DebuggerStepThrough]
            get
            {
                // Index -1 is treated like no selection. Only states 2 and 3 count as valid; in
                // tables from GetDatabasesAsTable this means a folder that exists (2), while 0
                // marks a missing one.
                if (listView1.SelectedItems.Count != 1 || listView1.SelectedItems[0].Index == -1)
                    return false;

                DataRow r = m_tbl.Rows[listView1.SelectedItems[0].Index];
                byte state = (byte)r["State"];
                return state == 2 || state == 3;
            }
        }

        #endregion

        #region Private methods


        /// <summary>
        /// Attempt to add the database to the list (and save it there too)
        /// </summary>
        void AddDatabaseFolder(string Folder)
        {
            // check if this folder is already in the database folders, and if so, simply ignore it
            bool found = false;

            // If commonLib.IsSameFolder finds the folder already in the list, the call does
            // nothing: nothing is written and m_databasesChanged is not set.
            foreach (DataRow r in m_tbl.Rows)
                if (commonLib.IsSameFolder((string)r["Folder"], Folder))
                {
                    found = true;
                    break;
                }

            if (found)
                return;

            // The ID from BackgroundScanDatabases.FindFreeID is the DBIndex stored with the folder
            // in databasefolders.
            int index = BackgroundScanDatabases.FindFreeID();

            m_tbl.Rows.Add(index, "", Folder, DBNull.Value);

            RefreshDatabases();

            // CleanString runs first, then each single quote is doubled, so the path can sit
            // inside the quoted SQL literal.
            AppGlobal.PS_ExecuteTransSql("INSERT INTO databasefolders(DBIndex, Path) Values(" +
              index.ToString() + ", '" + AppGlobal.CleanString(Folder).Replace("'", "''") + "')");
            // Reloads from databasefolders, so the new folder appears with the name and state that
            // GetDatabasesAsTable works out for it.
            RefreshDatabases();

            m_databasesChanged = true;
        }


        /// <summary>
        /// Attempt to remove the database from the list (and save it there too)
        /// </summary>
        void RemoveDatabaseFolder(string Folder)
        {
            // Only the first row whose folder matches is handled. After the user answers, the
            // method returns on Yes or No alike, so removing row r never lets the loop go on over
            // the changed Rows collection.
            foreach (DataRow r in m_tbl.Rows)
                    if (commonLib.IsSameFolder((string)r["Folder"], Folder))
                    {
                        // Column 2 is Folder. A row whose folder is null is skipped with a
                        // warning, and the search goes on.
                        if (DBNull.Value == r[2])
                        {
                            AppGlobal.XShowWarningDialog("This database cannot be removed because the name is invalid (i.e. a null entry).", false);
                            continue;
                        }

                        string DB = (string)r["Database Name"];

                        string msg = "Are you sure you want to delete this database? " +
                                     commonLib.CrLf2 + "\t- NB: The database itself will not be deleted (you must use Windows Explorer to do that) ";

                        // The demo notice only adds to the message; a demonstration database is
                        // removed like any other.
                        if (AppGlobal.IsDemoDB(DB))
                            msg += commonLib.CrLf2 + "\t- NB: Although this is a demonstration database, it will still be removed.";

                        DialogResult ret = AppGlobal.XShowWarningDialog(msg, MessageBoxButtons.YesNo);

                        if ((ret == System.Windows.Forms.DialogResult.Yes))
                        {
                            // The stored row is deleted first. If the DELETE fails, the method
                            // returns and both m_tbl and the list stay as they were.
                            if (!AppGlobal.PS_ExecuteTransSql("DELETE FROM databasefolders WHERE Path = '" + AppGlobal.CleanString((string)r["Folder"]).Replace("'", "''") + "'"))
                                return;

                            m_tbl.Rows.Remove(r);
                            RefreshDatabases();
                            m_databasesChanged = true;
                        }

                        return;
                    }
        }

        #endregion

        #region Control event handlers


        /// <summary>
        /// Refresh the list
        /// </summary>
        void frmEDBManager_Shown(object sender, EventArgs e)
        {
            // The table is loaded when the form is shown, so the list reflects databasefolders at
            // that moment.
            RefreshDatabases();
            RefreshDatabases();

            // With ShowLocalDB the folder browser opens at once, as if Add had been clicked, and
            // the Close button is moved.
            switch (m_cmdOnShow)
            {
                case eCmdOnShow.ShowLocalDB:
                   
                    miAddDB_Click(null, null);
                    btClose.Location = new System.Drawing.Point(355, 208);
                    break;
            }

            // Reset so that the command runs only for the Show call that set it.
            m_cmdOnShow = eCmdOnShow.NormalEditMode;
        }


        /// <summary>
        /// Picks the icon from the row's State column (index 3): 0 missing, 1 locked, 2 and 3 the
        /// plain database icon, 4 and any unknown value the exclamation, 5 corrupt. The enum value
        /// is used as the index into ImageList16, whose images were added in enum order.
        /// </summary>
        private object listView1_ImageGetter(object rowview)
        {
            Bitmap.eImageList ret = Bitmap.eImageList.DatabaseOpen16;

            var row = (OLVListItem)rowview;
            DataRow r = row.RowObject as DataRow;

            byte state = (byte)r[3];

            switch (state)
            {
                case 0: ret = Bitmap.eImageList.DatabaseMissing16; break;
                case 1: ret = Bitmap.eImageList.DatabaseLocked16; break;
                case 2: ret = Bitmap.eImageList.Database16; break;
                case 3: ret = Bitmap.eImageList.Database16; break;
                case 4: ret = Bitmap.eImageList.Exclamation16; break;
                case 5: ret = Bitmap.eImageList.DatabaseCorrupt16; break;
                default: ret = Bitmap.eImageList.Exclamation16; break;
            }

            return Bitmap.ImageList16.Images[(int)ret];
        }


        private void frmEDBManager_FormClosed(object sender, FormClosedEventArgs e)
        {
        }


        /// <summary>
        /// Create a new database (frmCreateDB)
        /// </summary>
        private void miCreateDB_Click(object sender, EventArgs e)
        {
            // The create dialog is disposed before the list is reloaded. Any result other than OK
            // leaves the list and m_databasesChanged untouched.
            using (var frm = new frmCreateDB())
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            RefreshDatabases();
            m_databasesChanged = true;
        }


        /// <summary>
        /// Add an existing database
        /// </summary>
        private void miAddDB_Click(object sender, EventArgs e)
        {
            // An empty string from the browser means no folder was chosen.
            string folder = AppGlobal.PS_BrowseForFolder(this);

            if (folder != "")
            {
                AddDatabaseFolder(folder);
            }
        }

        private void btRemoveDB_Click(object sender, EventArgs e)
        {
            // The Remove button and the Delete key both go through the menu handler, which works
            // on every selected item.
            miRemoveDB_Click(null, null);
        }

        /// <summary>
        /// Remove the selected database folders from the list
        /// </summary>
        private void miRemoveDB_Click(object sender, EventArgs e)
        {
            //  prompt to confirm user action
            if (listView1.SelectedItems.Count > 1)
            {
                // Only a multiple selection gets this extra prompt; RemoveDatabaseFolder still
                // asks about each folder again.
                if (DialogResult.Yes != AppGlobal.XShowWarningDialog("You have selected more than one database to remove." +
                    commonLib.CrLf2 + "Are you sure that you really want to remove all these databases from the list?", MessageBoxButtons.YesNo))
                {
                    return;
                }
            }

            // The folders are copied out first because each RemoveDatabaseFolder rebuilds m_tbl
            // and the list. After that rebuild, the selected item indices no longer point at the
            // same rows.
            var folders = new System.Collections.Generic.List<string>();
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                DataRow r = m_tbl.Rows[item.Index];
                folders.Add((string) r["Folder"]);
            }
            foreach (string folder in folders)
                RemoveDatabaseFolder(folder);
        }

        private void miShareDB_Click(object sender, EventArgs e)
        {
        }

        private void miAdvEditDB_Click(object sender, EventArgs e)
        {
        }

        private void miCheckDB_Click(object sender, EventArgs e)
        {
        }


        private void cmdRepair_OnLogMessage(object Sender, EDBMessageEventArgs e)
        {
        }


        private void miOptimizeDB_Click(object sender, EventArgs e)
        {
        }


        private void miBackupDB_Click(object sender, EventArgs e)
        {
        }

        private void miRestoreDB_Click(object sender, EventArgs e)
        {
        }


        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Remove is allowed in any state. Backup needs a state other than 0 (missing), and
            // Restore also excludes 1 (locked).
            if (e.Item.Selected)
            {
                DataRow r = m_tbl.Rows[e.Item.Index];
                byte state = (byte)r["State"];

                btRemoveDB.Enabled = true;
                btBackupDB.Enabled = state != 0;
                btRestoreDB.Enabled = state != 0 && state != 1;
            }
            else
            {
                btRemoveDB.Enabled = false;
                btBackupDB.Enabled = false;
                btRestoreDB.Enabled = false;
            }
        }

        /// <summary>
        /// The remove path runs only when the list has items. With nothing selected it finds no
        /// folders and does nothing.
        /// </summary>
        private void listView1_KeyUp(object sender, KeyEventArgs e)
        {
            //  deal with delete key
            if (e.KeyValue == 46 && listView1.Items.Count > 0)
                btRemoveDB_Click(null, null);
        }

        private void lbUpdateHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        #endregion

        private void listView1_Resize(object sender, EventArgs e)
        {
        }


        #region Static methods

        /// <summary>
        /// The database folders of table databasefolders: ID, name, folder and state (2; with CheckFolders, 0 for a
        /// folder that is not there).
        /// </summary>
        public static System.Data.DataTable GetDatabasesAsTable(bool CheckFolders)
        {
            // Rows come in dbindex order, which is the order the list shows and the order the
            // row-index lookups depend on. With CheckFolders true, a stored path that no longer
            // exists gets State 0; every other row gets 2, so states 1, 3, 4 and 5 never come from
            // here.
            DataTable tbl = new DataTable();
            tbl.Columns.Add("ID", typeof(int));
            tbl.Columns.Add("Database Name", typeof(string));
            tbl.Columns.Add("Folder", typeof(string));
            tbl.Columns.Add("State", typeof(byte));
            foreach (DataRow r in CO_DB.SQL.Table("SELECT dbindex, path FROM databasefolders ORDER BY dbindex").Rows)
            {
                string path = (string)r["path"];
                tbl.Rows.Add(r["dbindex"], GetDBNameFromPath(path), path, (byte)(CheckFolders && !System.IO.Directory.Exists(path) ? 0 : 2));
            }
            return tbl;
        }

        /// <summary>The database's name: the last part of its folder's path.</summary>
        public static System.String GetDBNameFromPath(string Path)
        {
            // Trailing separators are trimmed first, so a path that ends in a slash still gives
            // its last folder: C:\Data\Clinic\ becomes C:\Data\Clinic, whose file-name part is
            // Clinic.
            return System.IO.Path.GetFileName(Path.TrimEnd('\\', '/'));
        }

        #region sorting

        /// <summary>
        /// Orders keys by their first character, higher first, then by the whole key in reverse
        /// ordinal order. So 'b1' comes before 'a9', and 'a9' before 'a1'. Both keys need at least
        /// one character, because x[0] and y[0] are read without a check.
        /// </summary>
        private static System.Int32 CompareSortKeys(System.String x, string y)
        {
            //  sort pinned entries above everything
            if (x[0] < y[0])
                return 1;
            else if (x[0] > y[0])
                return -1;

            else
                return string.CompareOrdinal(y, x);
        }
        #endregion

        #endregion
    }
}
