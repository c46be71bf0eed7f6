/*
 * Lets a user view and edit the scripts stored in the user_scripts table, arranged as a tree of
 * classes and their events. On Shown it loads the whole table into m_tblScript, builds the tree
 * from the reflected events and properties of each default class, and prepares an adapter that
 * later writes the table back. The tree is not bound to the table: GetRowFromNode finds a node's
 * script row by class and event name, or makes a new detached row. Memo edits set dirty flags and
 * are copied into the focused row before focus moves. They reach the database on Save, on close,
 * or before an export.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using ZenleVo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ClinicOffice
{
    public partial class frmScriptEditor : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Created in Shown and used by SaveToDB; until it exists, SaveToDB does nothing.
        /// </summary>
        private System.Data.Common.DbDataAdapter m_adapScript;
        private System.Data.DataTable m_tblScript;

        private Boolean m_memoChanged;
        /// <summary>
        /// m_saveNeeded marks memo text not yet copied into the table. m_dataWasChanged records any
        /// user edit since the form opened and decides whether Save writes to the database.
        /// </summary>
        private Boolean m_saveNeeded;
        private Boolean m_dataWasChanged;
        /// <summary>
        /// m_loadingTreeList suppresses UpdateMemo while the tree is rebuilt, and m_updatingMemo
        /// keeps text set by code from counting as a user edit.
        /// </summary>
        private Boolean m_loadingTreeList;
        private Boolean m_updatingMemo;

        private System.Drawing.Font m_boldFont;

        string di;

        public bool DataWasChanged { get { return m_dataWasChanged; } }

        /// <summary>
        /// When set before the form is shown, this class is selected first, and the module panel is
        /// enabled only if ScriptManager has an event for that class.
        /// </summary>
        public string InitialClassName { get; set; }

        public frmScriptEditor()
        {
            InitializeComponent();
        }

        private void frmScriptEditor_Shown(object sender, EventArgs args)
        {
            cScriptController SCntrl = new cScriptController();

            if (InitialClassName != null)
            {
                pnlModule.Enabled = false;
                for (int i = 0; i < ScriptManager.EventCount; i++)
                {
                    if (ScriptManager.GetEvent(i).ClassName == InitialClassName)
                    {
                        pnlModule.Enabled = true;
                        break;
                    }
                }
            }

            cBaseDBControl Disc = new cBaseDBControl(cGlobals.DBConn);
            // Reads data2 from the user row with group level 999; only the exact value
            // "Disable_Scripts" ticks the box.
            string temp = Disc.GetValueString("users", "data2", "group_level=999", null);
            cbDisableScripts.Checked = temp == "Disable_Scripts";


            SCntrl.Preload();

            // In development mode, each PasteSpecial method is registered with the controller, and
            // the content of all of them is then loaded in one batch.
            if (cGlobals.ModDevel)
            {
                PasteSpecial Spec = new PasteSpecial();

                ScriptMeth Meth;

                List<ScriptMeth> ScrMethods = new List<ScriptMeth>();

                for (int i = 0; i < Spec.MethodCount; i++)
                {
                    Meth = Spec.GetMethod(i);
                    ScrMethods.Add(Meth);
                    SCntrl.RegisterMethod(Meth.MethodName, Meth.ClassType, Meth.MethodType, "", Meth.NumParams, Meth.HasReturn, false);
                }

                SCntrl.LoadMethodContent(ScrMethods);

            }

            Cursor old = this.Cursor;
            Cursor = Cursors.WaitCursor;

            m_tblScript = cGlobals.Execute("select row_num, 0 as is_default, a.* from user_scripts a");
            // row_num is the key, which lets Select and the adapter identify each row.
            m_tblScript.PrimaryKey = new DataColumn[] { m_tblScript.Columns["row_num"] };
            // Save writes the table back through this adapter (a new script's row gets its number from the database).
            m_adapScript = Disc.CreateAdapter("user_scripts", "row_num", "class_name", "event_name", "script_module", "data_val", "data_desc");


            this.RefreshTreeList();

            this.Text = "Script Editor   -   Mod.Domain = " + ScriptManager.ModDomain.ToString();


            // Only supervisors can tick the disable box, edit the memo or save; everyone else gets
            // a read-only view.
            bool _allowEdit = cGlobals.CurrUserLevel == ConstantsUserLevel._LEVEL_SUPERVISOR;
            cbDisableScripts.Enabled = _allowEdit;
            memoScript.Properties.ReadOnly = !_allowEdit;
            btSave.Enabled = _allowEdit;


            if (InitialClassName != null)
                SetSelectedNode(InitialClassName, "");

            Cursor = old;
        }

        private void frmScriptEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Leaving through Close or Escape skips saving, because btClose is the CancelButton
            // and its DialogResult is Cancel.
            if (DialogResult == DialogResult.Cancel)
                return;

            if (SelectedClassName != ScriptManager.EventClassTerminate)
            {
                // Moving focus raises BeforeFocusNode, which copies pending memo text into the
                // table, so that SaveToDB then writes it.
                SetSelectedNode(ScriptManager.EventClassTerminate, SelectedEventName);
                SaveToDB();
            }
        }

        private string SelectedClassName
        {
            get
            {
                TreeListNode n = treeList1.FocusedNode;
                if (n == null)
                    return null;

                // The row comes from GetRowFromNode, so a node without a stored script still
                // yields its class name through a new detached row.
                return (string)GetRowFromNode(n)["class_name"];
            }
        }

        private string SelectedEventName
        {
            get
            {
                TreeListNode n = treeList1.FocusedNode;
                if (n == null)
                    return null;

                return (string)GetRowFromNode(n)["event_name"];
            }
        }

        private void SetSelectedNode(string ClassName, string EventName)
        {
            DataRow row;
            // Focus is cleared first, so if nothing matches, nothing stays selected.
            treeList1.FocusedNode = null;

            foreach (TreeListNode n in treeList1.Nodes)
            {
                row = GetRowFromNode(n);
                // A top-level node matches on class name alone and is taken before its children
                // are checked.
                if ((string)row["class_name"] == ClassName)
                {
                    treeList1.FocusedNode = n;
                    break;
                }

                foreach (TreeListNode nn in n.Nodes)
                {
                    row = GetRowFromNode(nn);

                    // A child matches on its class plus either the exact event or the
                    // "Def~Handler" entry. The inner break ends only the child loop, and the outer
                    // loop goes on to the next class node.
                    if (((string)row["class_name"] == ClassName) &&
                        (((string)row["event_name"] == EventName) || ((String)row["event_name"] == "Def~Handler")))
                    {
                        treeList1.FocusedNode = nn;
                        break;
                    }
                }
            }
        }

        private string[] GetScriptEvents(Type t)
        {
            String ND = "";
            String tempTab = "   ";
            String res;

            bool found;

            ArrayList sa = new ArrayList();

            // get all the defined event names
            foreach (EventInfo ei in t.GetEvents())
            {
                // OnExecute is left out. "Def~Handler" is added and the event names are sorted
                // before any property entries are added, so the property entries stay in
                // reflection order.
                if (ei.Name != "OnExecute")
                    sa.Add(ei.Name);

            }
            sa.Add("Def~Handler");
            sa.Sort();



            // get all the defined property names
            foreach (PropertyInfo pi in t.GetProperties(BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.GetProperty))
            {
                found = false;
                // A property whose getter takes parameters, such as an indexer, is skipped.
                foreach (ParameterInfo par in pi.GetGetMethod().GetParameters())
                {
                    found = true;
                    break;
                }

                if (found)
                    continue;

                res = "";
                foreach (Attribute att in pi.GetCustomAttributes(true))
                {
                    if (TypeDescriptor.GetConverter(att).CanConvertTo(typeof(String)))
                        res = (String)TypeDescriptor.GetConverter(att).ConvertTo(null, cVariousMethods.ci, att, typeof(String));
                    // Only the first property with an attribute converting to "DN_Default" is
                    // inserted at the top, indented, as "   Def ~" plus its name; ND records that
                    // one has been taken. An attribute converting to "OData" appends an
                    // "OnDataAssign ~" entry instead.
                    if (res == "DN_Default")
                    {
                        if (TypeDescriptor.GetConverter(att).CanConvertTo(typeof(String)))
                            res = (String)TypeDescriptor.GetConverter(att).ConvertTo(null, cVariousMethods.ci, att, typeof(String));
                        if (ND == "")
                        {
                            sa.Insert(0, tempTab + "Def ~" + pi.Name);
                            ND = "Def~" + pi.Name;
                        }
                    }
                    else if (res == "OData")
                    {
                        if (TypeDescriptor.GetConverter(att).CanConvertTo(typeof(object)))
                            res = (String)TypeDescriptor.GetConverter(att).ConvertTo(null, cVariousMethods.ci, att, typeof(object));
                        sa.Add("OnDataAssign ~" + pi.Name);
                    }

                }
            }

            // The terminate class name always ends the list.
            sa.Add(ScriptManager.EventClassTerminate);
            return (String[])sa.ToArray(typeof(String));
        }

        private void RefreshTreeList()
        {
            // The selection is taken before the nodes are cleared, so the same class and event can
            // be refocused after the rebuild.
            DataRow selRow = GetSelectedRow();

            m_loadingTreeList = true;

            treeList1.Nodes.BeginUpdate();

            treeList1.Nodes.Clear();

            Type tt2;
            String[] ss2;
            TreeListNode node1;
            TreeListNode node2;

            DataRow[] rows;

            // Adds one top-level node per row with is_default 1; the class type is looked up in
            // the CI_Data assembly by the name of the row's ConstData value.
            foreach (DataRow nRow in m_tblScript.Select("is_default = 1"))
            {
                tt2 = cVariousMethods.CI_Data.Assembly.GetType(((ConstData)(int)nRow["data_val"]).ToString());

                node1 = treeList1.AppendNode(null, null);
                node1.SetValue("class_name", nRow["class_name"]);
                node1.SetValue("script_module", nRow["script_module"]);

                ss2 = GetScriptEvents(tt2);

                foreach (string st in ss2)
                {
                    node2 = treeList1.AppendNode(null, node1);
                    // For example, a child with Id 7 under a parent with Id 2 gets order 2007.
                    node2.SetValue("order_num", (decimal)node1.Id * 1000 + node2.Id);
                    node2.SetValue("class_name", nRow["class_name"]);
                    node2.SetValue("event_name", st);
                    node2.SetValue("script_module", node1.GetValue(treeList1.Columns["script_module"]));

                    // Quotes are doubled so that a name containing ' stays inside the filter
                    // string.
                    rows = m_tblScript.Select("class_name = '" + Convert.ToString(nRow["class_name"]).Replace("'", "''") + "' and event_name = '" + st.Replace("'", "''") + "'");
                    if (rows.Length > 0)
                        node2.SetValue("data_desc", rows[0]["data_desc"]);

                }
            }


            // The terminate class is added last, as a top-level node with no children and order
            // 99999.
            node1 = treeList1.AppendNode(null, null);
            node1.SetValue("class_name", ScriptManager.EventClassTerminate);
            node1.SetValue("script_module", "");
            node1.SetValue("order_num", 99999);


            treeList1.ExpandAll();

            treeList1.Nodes.EndUpdate();



            // The flag is cleared before SetSelectedNode so that the resulting focus change loads
            // the memo.
            m_loadingTreeList = false;

            SetSelectedNode(selRow["class_name"] as string, selRow["event_name"] as string);

        }

        private void UpdateMemo()
        {
            m_updatingMemo = true;
            DataRow focRow = GetSelectedRow();
            if (cGlobals.UserName.ToLower() == "supportadmin")
            {
                // For that user name, the lookup for the current row is built and written to the
                // debug output only; it is never executed.
                di = "Select data_desc = " + cDBConvert.ToDBString(focRow["data_desc"] as string) + " from user_scripts" + " Where" + " row_num = " + cDBConvert.ToDBString((focRow["row_num"] as Decimal?).ToString());

                Debug.WriteLine(di);

            }

            memoScript.Text = focRow["data_desc"] as string;
            m_updatingMemo = false;

        }

        private DataRow GetSelectedRow()
        {
            return GetRowFromNode(treeList1.FocusedNode);
        }

        private DataRow GetRowFromNode(TreeListNode n)
        {
            // With no focused node a blank row is returned, so callers can index its columns
            // without a null check.
            if (n == null)
                return m_tblScript.NewRow();

            // The tree is not bound to the table: a node's row is the script of its class and event, or a new
            // row (added to the table when a script is written into it).
            string className = Convert.ToString(n.GetValue("class_name")), eventName = Convert.ToString(n.GetValue("event_name"));
            DataRow[] rows = m_tblScript.Select("class_name = '" + className.Replace("'", "''") + "' and event_name = '" + eventName.Replace("'", "''") + "'");
            if (rows.Length > 0)
                return rows[0];
            DataRow row = m_tblScript.NewRow();
            // New rows are numbered below zero from the row count: with 5 rows in the table the
            // next row gets -6. The row stays detached until SaveMemoToTable adds it.
            row["row_num"] = -1 - m_tblScript.Rows.Count;
            row["is_default"] = 0;
            row["class_name"] = className;
            row["event_name"] = eventName;
            row["script_module"] = Convert.ToString(n.GetValue("script_module"));
            row["data_val"] = 0;
            row["data_desc"] = "";
            return row;
        }

        private void SaveToDB()
        {
            // Nothing is written if Shown has not yet created the adapter.
            if (m_adapScript != null)
                m_adapScript.Update(m_tblScript);
        }

        private void SaveMemoToTable()
        {
            if (!m_saveNeeded)
                return;

            DataRow row = GetSelectedRow();

            row["data_desc"] = memoScript.Text;
            // A script for a node that had none arrives as a detached row; adding it to the table
            // lets the adapter insert it on the next save.
            if (row.RowState == DataRowState.Detached)
                m_tblScript.Rows.Add(row);

            m_memoChanged = true;
            m_saveNeeded = false;
        }

        #region UIHandlers

        private void treeList1_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            
            // This runs while the old node still has focus, so the text goes to the row being
            // left, not the one being entered.
            SaveMemoToTable();
        }

        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // During a rebuild the memo is left alone, because RefreshTreeList reselects a node
            // afterwards.
            if (!m_loadingTreeList)
                UpdateMemo();
        }

        private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            Type t = null;
            // Rows not marked as default are always drawn bold.
            if (!cConversions.ToBool(GetRowFromNode(e.Node)["is_default"], false))
            {
                e.Appearance.Font = m_boldFont;
                return;
            }

            t = cVariousMethods.CI_Data.Assembly.GetType(((ConstData)cConversions.ToInt32(GetRowFromNode(e.Node)["data_val"], 0)).ToString());

            if (t == null)
                return;


            // The event name, minus its first five characters, names the property to inspect.
            PropertyInfo pi = t.GetProperty((string)GetRowFromNode(e.Node)["event_name"].ToString().Substring(5), BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.GetProperty);
            ParameterInfo[] pinf = pi.GetGetMethod().GetParameters();
            String res;
            Boolean bb = false;


            bb = cConversions.ToBool(GetRowFromNode(e.Node)["data_desc"] == "", false);

            // Only the first attribute of the first parameter is compared, because the loop always
            // ends after one pass.
            foreach (ParameterInfo ppi in pinf)
            {
                res = cConversions.ToString(ppi.GetCustomAttributes(true)[0]);
                if (res == "ConstType constEnum_id=132")
                    bb = true;
                break;
            }

            if (bb)
                e.Appearance.Font = m_boldFont;



        }


        private void btTest_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Test");
        }


        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Pending memo text is copied to the table first. The database is written only if
            // something was edited since the form opened, and then the form closes and FormClosed
            // runs its own save step.
            SaveMemoToTable();

            if (DataWasChanged)
            {
                SaveToDB();
            }
            Close();
        }

        #endregion

        private void lbPurchaseModule_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Purchase now", "Patient Folders");
        }

        private void memoScript_EditValueChanged(object sender, EventArgs e)
        {
            // Text set by UpdateMemo is ignored; a user edit sets all three flags.
            if (!m_updatingMemo)
            {
                m_memoChanged = true;
                m_saveNeeded = true;
                m_dataWasChanged = true;
            }
        }

        private void lbExportScripts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Colons from the timestamp are replaced by '-' because Windows file names cannot
            // contain ':'.
            string fileName = "ExportedScripts" + cConversions.ToString(cGlobals.GetDateTimeFromDB(), ZenleVo.cConversions.eDateTimeFormat.DBLocalFull).Replace(":", "-") + ".xml";
            var strResp = cSuperMessageBox.ExecBox("Export all scripts into the current folder. Filename:" +
                Environment.NewLine + fileName + "?",
                "ClinicOffice", eMsgBoxButtons.MsgBox_YesNo, eMBoxIcon.MBox_Question);

            if (strResp != cSuperMessageBox.eMBoxResponse.MBOX_RESP_YES)
                return;

            try
            {
                // The table is saved first so the database holds the same rows as the export file,
                // which is written to the current working directory. Any failure is reported with
                // one general message.
                SaveToDB();
                m_tblScript.WriteXml(Environment.CurrentDirectory + @"\" + fileName);
                cVariousMethods.MessageInfo("Done.");
            }
            catch (Exception ex)
            {
                cVariousMethods.MessageInfo("There was an error exporting the scripts", true);
            }
        }
    }
}
