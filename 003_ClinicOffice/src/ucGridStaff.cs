using System;
using System.Data;

namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucGridStaff.
    /// </summary>
    public partial class ucGridStaff : ucGridBase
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
        }
        #endregion

        public ucGridStaff() : base()
        {
            InitializeComponent();

             
        }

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
            if (dgStaff.RowCount > 1)
            {
                if (UIMisc.AskCustomQuestion(strings.q_delete_record_q, strings.t_delete_record))
                {
                    dgStaff.DeleteRecord((long)dgStaff.VisibleRow);
                }
            }
            else 
            {
                UIMisc.ShowWarningMessage(strings.msg_cannot_remove_last_record_in_grid);
            }
        }


        public override void RefreshGridData()
        {
            string sql = dgStaff.SQL_DataSource;

            string force_select_table = "";

            if (MyGlobalSettings.ReportUnitsFilter > -1
                || MyGlobalSettings.ReportLocationsFilter > -1
                || MyGlobalSettings.ReportEventAccessFilter > -1)
            {
                force_select_table = "tblStaff";
            }

            sql = RestrictSQL(sql, force_select_table);

            dgStaff.RefreshData(sql);
        }

        protected override void BuildGridPopupMenu()
        {
            MenuItem_Branch MILmerge = new MenuItem_Branch("Merge &with different Contact");
            MILmerge.Popup += new EventHandler(OnStaffMergeClick);
            menu.Add(MILmerge,1);
        }

        void OnStaffMergeClick(object Sender, EventArgs e)
        {
            if (dgStaff.VisibleRow < 0)
                return;

            MenuItem_Branch SenderObj = Sender as MenuItem_Branch;

            if (SenderObj == null)
                return;

            SenderObj.MenuItems.Clear();

            ObrizoDB __tmpObrizoDB = DataLayer.DefaultDatabase;
            DataRow drowC = __tmpObrizoDB.GetDataRow("SELECT * FROM emgContact WHERE RecordId = " + dgStaff.RowId);
            __tmpObrizoDB.Dispose();

            DataList dlistC = SearchManager.ExecStaticSearch(this, "Contact",drowC, 0, 1);

            if (dlistC == null || dlistC.Count == 0)
                return;

            foreach (DataRow drow in dlistC)
            {
                long MasterID = (long)drow["RecordId"];
                string text = (string)drow["Items"];
                
                MenuItem_Literal mil=new MenuItem_Literal(text);
                mil.OnLiteralClick+=new MenuItem_Literal.LiteralClickHandler(
                    delegate(object sender, DevExpress.XtraEditors.XtraMessageBox messagebox)
                    {
                        if (sender != null)
                            if(Generic.l2b(sender))
                                MergeStaffRecords(MasterID,dgStaff.RowId);
                    }
                    );
                SenderObj.MenuItems.Add(mil);
            }
        }

        public static void MergeStaffRecords(long MasterID, long SlaveID)
        {
            if (SlaveID == MasterID)
                return;

            if (!Generic.AskCustomQuestion("Are you sure you want to merge these STAFF records?", "Confirm Merge"))
                return;

            DataLayer.DefaultDatabase.ExecuteNonQuery(
                "EXEC MergeRecordData " +
                MasterID + ", " +
                SlaveID + ", " +
                CO3Misc.SqlLiteral(GlobalsCO3.TableContacts) + ", " +
                CO3Misc.SqlLiteral(GlobalsCO3.TableStaff)
                );
        }
    }
}
