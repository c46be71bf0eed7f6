/*
 * Staff grid that refuses to delete the last remaining row and narrows its query to the staff
 * table when a report filter is set. It also adds a context-menu item for merging the selected
 * record into another staff member. That submenu is rebuilt from the database each time it opens,
 * and a click runs MergeStaffRecords and then reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucGridStaff.
    /// </summary>
    public partial class ucGridStaff : ucGrid2Base
    {
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // ucGridStaff
            // 
            this.Name = "ucGridStaff";
            this.BaseCaption = "Staff";
            this.BaseRecordTableName = "staff_list";
            this.RecordType = eRecordType.Staff;
            this.RecordDesc = "staff member";
            this.SuppressOpenRecord = this.SuppressNewRecord = this.SuppressDelRecord = false;
        }
        #endregion

        public ucGridStaff() : base()
        {
            InitializeComponent();

             
        }

        /// <summary>
        /// Returns the query untouched, so this grid keeps none of the base class's clinic
        /// adjustment.
        /// </summary>
        protected override string AdjustSQLForClinics(string sql)
        {
            return sql;
        }


        protected override void OnMount()
        {
            base.OnMount();
        }


        protected override void DeleteRecord()
        {
            // Counts the rows currently in the grid: with a single row the warning replaces the
            // delete prompt, and only the selected record is passed to DeleteRecords.
            if (GridTable.Rows.Count > 1)
            {
                if (PromptDeleteRecords())
                {
                    DeleteRecords(new List<long> { SelectedID });
                }
            }
            else 
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("The last staff member cannot be removed.", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        public override void RefreshGridData()
        {
            string sql = GetBaseSQL();

            string force_select_table = "";

            // Any filter of 0 or more forces the staff table, e.g. ReportUnitsFilter 3 with the
            // others at -1 gives "tblStaff"; all three at -1 leave the string empty.
            if (MyGlobalSettings.ReportUnitsFilter > -1
                || MyGlobalSettings.ReportLocationsFilter > -1
                || MyGlobalSettings.ReportEventAccessFilter > -1)
            {
                force_select_table = "tblStaff";
            }

            sql = RestrictSQL(sql, force_select_table);

            LoadGridData(sql);
        }

        protected override void BuildGridPopupMenu()
        {
            var MILmerge = new ToolStripMenuItem("Merge &with different Contact");
            // The placeholder separator gives the item a submenu, so DropDownOpening fires and
            // OnStaffMergeClick can replace its contents.
            MILmerge.DropDownItems.Add("-");
            MILmerge.DropDownOpening += new EventHandler(OnStaffMergeClick);
            menu.Insert(1, MILmerge);
        }

        void OnStaffMergeClick(object Sender, EventArgs e)
        {
            if (SelectedID <= 0)
                return;

            ToolStripMenuItem SenderObj = Sender as ToolStripMenuItem;

            if (SenderObj == null)
                return;

            // Cleared on every opening so entries built for an earlier selection do not remain;
            // when no other staff match, the submenu stays empty.
            SenderObj.DropDownItems.Clear();

            // The other staff members of the clinic are the records this one can be merged into.
            DataTable dlistC = SQL.Table("SELECT id AS \"RecordId\", name AS \"Items\" FROM staff WHERE id <> {0} AND clinic_id = (SELECT clinic_id FROM staff WHERE id = {0}) ORDER BY name",
                CommandFlags.Parameters, SelectedID);

            if (dlistC == null || dlistC.Rows.Count == 0)
                return;

            foreach (DataRow drow in dlistC.Rows)
            {
                long MasterID = (long)drow["RecordId"];
                string text = (string)drow["Items"];
                
                var mil = new ToolStripMenuItem(text);
                // Copied now so each entry merges the row selected when the submenu opened, even
                // if the selection changes before the click; MasterID is declared inside the loop,
                // so each entry keeps its own id.
                long SlaveID = SelectedID;
                mil.Click += delegate(object sender, EventArgs e)
                    {
                        MergeStaffRecords(MasterID, SlaveID);
                        RefreshGridData();
                    };
                SenderObj.DropDownItems.Add(mil);
            }
        }

        public static void MergeStaffRecords(long MasterID, long SlaveID)
        {
            // A record is never merged into itself, and the database call runs only after the user
            // answers Yes.
            if (SlaveID == MasterID)
                return;

            if (DevExpress.XtraEditors.XtraMessageBox.Show("Are you sure you want to merge these STAFF records?", "Confirm Merge", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Passes the master id, the slave id, and the contact and staff table names as
            // parameters to the database function MergeRecordData.
            SQL.Execute("SELECT MergeRecordData({0}, {1}, {2}, {3})", CommandFlags.Parameters,
                MasterID,
                SlaveID,
                GlobalsCO3.TableContacts,
                GlobalsCO3.TableStaff
                );
        }
    }
}
