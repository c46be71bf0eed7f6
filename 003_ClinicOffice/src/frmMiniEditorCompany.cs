/*
 * Edits one company record and its list of employee links. LoadRecord reads the company into
 * m_Company and the editors; it must run before the form is shown, because the Shown handler reads
 * m_Company to load the employee list and marks the primary contact in bold. While the form is
 * open, the employee list changes only in memory through the context menu. On closing, a changed
 * name is checked against other companies. When the form closes in OK mode, SaveRecord writes the
 * company fields and then replaces the stored employee links with the list rows, taking the bold
 * row as primary contact. Change notifications for this record reload the editors or close the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using EntityLayer;
using DataLayer;

using ZenleVo;
using ZensaNo;
using ZenleVo.Forms;
using PSExc.Forms;
using DraraTix.Validation;

namespace ClinicOffice
{
    public partial class frmEditorCompany : frmMiniEditorBase
    {
        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit edCompany;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit edTel;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit edMobile;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.TextEdit edFax;
        private DevExpress.XtraEditors.ButtonEdit edEmail;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.MemoEdit edNotes;
        public DevExpress.XtraEditors.TextEdit edFullname;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView lvEmployees;
        private System.Windows.Forms.ContextMenuStrip cmsEmployees;
        private System.Windows.Forms.ToolStripMenuItem miSetAsPrimary;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miAdd;
        private System.Windows.Forms.ToolStripMenuItem miRemove;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TextEdit edWorkTel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        public DevExpress.XtraEditors.TextEdit edOccupation;
        private System.Windows.Forms.ToolStripMenuItem miOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.Panel panel2;
        #endregion

        #region Member Variables
        /// <summary>
        /// Set by LoadRecord; ReadCtrlsFromRec, WriteCtrlsToRec, LoadEmployees and SaveRecord all
        /// use it, so none of them may run before a record is loaded.
        /// </summary>
        private cCompany m_Company;             // record this editor is working with

        /// <summary>
        /// The company name as it stood when the form was shown; the closing check compares the
        /// current name against it.
        /// </summary>
        private string m_prevCompanyName;
        #endregion

        #region Constructor
        public frmEditorCompany()
            : base()
        {
            // InitializeComponent runs before edEmail is handed to the validation helper, so the
            // editor exists by then.
            InitializeComponent();

            #region VALIDATION
            m_ValidationHelper.Add(new DoubleClickCalendarHandler(edEmail));
            #endregion
        }
        #endregion

        #region Desructor
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Creates the controls and the employee context menu, and adds the list columns Code,
        /// Name, Department and Email in the order LoadEmployees and miAdd_Click fill subitems. It
        /// also requires a non-blank company name through NotBlankRule.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label6 = new System.Windows.Forms.Label();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edCompany = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.edTel = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edMobile = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.edFax = new DevExpress.XtraEditors.TextEdit();
            this.edEmail = new DevExpress.XtraEditors.ButtonEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.edNotes = new DevExpress.XtraEditors.MemoEdit();
            this.edFullname = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lvEmployees = new System.Windows.Forms.ListView();
            this.cmsEmployees = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSetAsPrimary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.label11 = new System.Windows.Forms.Label();
            this.edWorkTel = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.edOccupation = new DevExpress.XtraEditors.TextEdit();
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.panel2 = new System.Windows.Forms.Panel();

            // edEmail
            this.edEmail.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.edEmail.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edEmail_ButtonClick);
            this.edEmail.DoubleClick += new System.EventHandler(this.edEmail_DoubleClick);

            // cmsEmployees
            this.miOpen.Text = "Open";
            this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
            this.miAdd.Text = "Add...";
            this.miAdd.Click += new System.EventHandler(this.miAdd_Click);
            this.miRemove.Text = "Remove";
            this.miRemove.Click += new System.EventHandler(this.miRemove_Click);
            this.miSetAsPrimary.Text = "Set as Primary Contact";
            this.miSetAsPrimary.Click += new System.EventHandler(this.miSetPrimaryContact_Click);
            this.cmsEmployees.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miOpen,
                this.toolStripMenuItem2,
                this.miAdd,
                this.miRemove,
                this.toolStripMenuItem1,
                this.miSetAsPrimary});
            this.cmsEmployees.Opening += new System.ComponentModel.CancelEventHandler(this.cmsEmployees_Opening);

            // lvEmployees
            this.lvEmployees.View = System.Windows.Forms.View.Details;
            this.lvEmployees.FullRowSelect = true;
            this.lvEmployees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvEmployees.ContextMenuStrip = this.cmsEmployees;
            this.lvEmployees.Columns.Add("Code");
            this.lvEmployees.Columns.Add("Name");
            this.lvEmployees.Columns.Add("Department");
            this.lvEmployees.Columns.Add("Email");
            this.lvEmployees.DoubleClick += new System.EventHandler(this.lvEmployees_DoubleClick);
            this.lvEmployees.SelectedIndexChanged += new System.EventHandler(this.lvEmployees_SelectedIndexChanged);

            // panel2
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Controls.Add(this.lvEmployees);

            // panel1
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label1, this.edCompany,
                this.label3, this.edFullname,
                this.label4, this.edTel,
                this.label5, this.edMobile,
                this.label8, this.edFax,
                this.label9, this.edEmail,
                this.label10, this.edNotes,
                this.label11, this.edWorkTel,
                this.label12, this.edOccupation,
                this.label13, this.label6});

            // form
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Text = "Company";
            this.Shown += new System.EventHandler(this.frmCompanyEditor_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCompanyEditor_FormClosing);
            this.dxValidationProvider1.SetValidationRule(this.edCompany, new NotBlankRule { ErrorText = "Please enter the company's name" });
            LayOutFields();
        }
        #endregion

        #region Properties
        public override string CurrentRecordDesc
        {
            get
            {
                // The trimmed company name, read live from the editor.
                return edCompany.Text.Trim();
            }
        }
        #endregion

        #region Form Load/Close Events
        //--------------------------------------------------------------
        // the form has been shown for the first time
        private void frmCompanyEditor_Shown(object sender, EventArgs e)
        {
            //UI-STATE
            //--------

            // default the fullname field to the first free textbox on the page
            edFullname.Left = label6.Left;
            // The full-name editor takes label6's position and width when the form first appears.
            edFullname.Width = label6.Width;

            // load min-bar custom fields (shows/hides ctrls and sets their captions)
            frmMainMDI.LoadMiniBarCustomFields("Companies", this.Controls, this.Text);

            // Employees load only here, after the custom-field setup and before the name is
            // captured, so the list is filled once per form.
            LoadEmployees();

            // now shown, focus on the Company Name box
            edCompany.Focus();

            FormActivatedOrShown();

            // set the previous Company name
            // do this for next frmCompanyEditor_FormClosing
            m_prevCompanyName = edCompany.Text.Trim();
        }
        //--------------------------------------------------------------
        private void frmCompanyEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The duplicate query runs only when a name existed at Shown and the new name differs
            // from it ignoring case: renaming Acme to ACME skips it, while Acme to Apex runs it. A
            // company whose name was blank at Shown is never checked.
            string compName = edCompany.Text.Trim();
            // if another company exists with the same company name,
            // ask the user
            if ((!string.IsNullOrEmpty(m_prevCompanyName)) && (string.Compare(compName, m_prevCompanyName, true) != 0))
            {
                // Matches other companies by exact name, excluding this record's own id, with both
                // values passed as parameters.
                string sql = string.Format("SELECT * FROM {0}.vCompanies " +
                                "WHERE OriCoyName = @NAME AND OriCoyID != @ID;",
                                GlobalConsts.SCHEMA_MODULE);
                DataTable tbl;
                using (cRegistry r = new cRegistry(DBUtil.CurrentUserDataset))
                {
                    r.AddSQLParam("@NAME", compName);
                    r.AddSQLParam("@ID", m_RecId);

                    tbl = r.GetDataTable(sql);
                }

                if (tbl.Rows.Count > 0)
                {
                    DialogResult dres = MessageBox.Show(string.Format("WARNING: The Company '{0}' already exists.\nAre you sure you wish to duplicate it?", compName),
                                                        "Duplicate Company Check",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning);

                    // Answering No cancels the close, which also skips the save below.
                    if (dres == System.Windows.Forms.DialogResult.No)
                        e.Cancel = true;
                }
            }
            // OK saves the company (the base's OK only closes).
            if (!e.Cancel && m_closingMode == eFormCloseMode.fmOK)
                SaveRecord();
        }
        #endregion

        #region Data Read/Write Methods

        //--------------------------------------------------------------
        protected override void ReadCtrlsFromRec()
        {
            // populate controls from record
            edCompany.Text = m_Company.OriCoyName;
            // Mobile, full name and occupation live in FreeText3, FreeText1 and FreeText5;
            // WriteCtrlsToRec must use the same mapping.
            edTel.Text = m_Company.Tel1;
            edMobile.Text = m_Company.FreeText3;
            edFax.Text = m_Company.Fax;
            edEmail.Text = m_Company.EMail1;
            edNotes.Text = m_Company.Notes;
            edFullname.Text = m_Company.FreeText1;
            edWorkTel.Text = m_Company.Tel2;
            edOccupation.Text = m_Company.FreeText5;
        }
        //--------------------------------------------------------------
        protected override void WriteCtrlsToRec()
        {
            // save controls to record
            m_Company.OriCoyName = edCompany.Text.Trim();
            // Every value is trimmed before it is stored, so leading or trailing spaces never
            // reach the record.
            m_Company.Tel1 = edTel.Text.Trim();
            m_Company.FreeText3 = edMobile.Text.Trim();
            m_Company.Fax = edFax.Text.Trim();
            m_Company.EMail1 = edEmail.Text.Trim();
            m_Company.Notes = edNotes.Text.Trim();
            m_Company.FreeText1 = edFullname.Text.Trim();
            m_Company.Tel2 = edWorkTel.Text.Trim();
            m_Company.FreeText5 = edOccupation.Text.Trim();
        }
        //--------------------------------------------------------------
        public override void LoadRecord(long id)
        {
            // load record
            m_Company = new cCompany(Program.GetNewDataLayer, id);
            // m_RecId and the base Record take the loaded company, which the duplicate check,
            // employee queries and change notifications rely on.
            m_RecId = m_Company.CoyID;
            Record = m_Company;

            // populate controls
            ReadCtrlsFromRec();
        }
        //--------------------------------------------------------------
        public override void SaveRecord()
        {
            // write controls to record
            WriteCtrlsToRec();

            // save record
            m_Company.Save();
            // update our record id, useful for the calling code if this
            // is a new record
            m_RecId = m_Company.CoyID;

            // empeloyees: save changes
            using (cQuery q = new cQuery(DBUtil.CurrentUserDataset))
            {
                string sql;
                // Decides whether the stored primary contact must be blanked before the list is
                // written back.
                bool hasPrimary = (m_Company.CoyEmpID != "");

                // delete employees
                sql = string.Format("DELETE FROM {0}.FCOMPANY WHERE CENTREID = 2604 AND CompanyID = {1};",
                                    GlobalConsts.SCHEMA_MODULE, m_RecId);
                // All existing employee links for the company are deleted before the list rows are
                // inserted, so the stored links become exactly the rows now in lvEmployees.
                // Removed rows disappear and no duplicates are created.
                q.ExecSQL(sql);
                // clear primary contact
                if (hasPrimary)
                {
                    // With a primary contact recorded, the stored primary-contact field is
                    // blanked before any new one is set.
                    sql = string.Format("UPDATE {0}.FCOMPANY SET COYEMPID = '' " +
                                      "WHERE CENTREID = 2600 AND COYID = {1};",
                                      GlobalConsts.SCHEMA_MODULE,
                                      m_Company.CoyID);
                    q.ExecSQL(sql);
                }

                // insert employees
                foreach (ListViewItem li in lvEmployees.Items)
                {
                    // The tag holds the person id as a boxed long, set by LoadEmployees or
                    // miAdd_Click.
                    long per_id = (long)li.Tag;
                    // if they are the primary contact, or this is the first employee to be entered,
                    // make them the primary contact
                    bool setPrimary = li.Font.Bold;

                    // insert employee
                    sql = string.Format("INSERT INTO {0}.FCOMPANY(CENTREID, COMPANYID, PERSONID) " +
                                        "VALUES(2604, {1}, {2});",
                                        GlobalConsts.SCHEMA_MODULE, m_RecId, per_id);
                    q.ExecSQL(sql);

                    // A primary contact is written only for a bold item. If more than one item
                    // were bold, the last one written would win.
                    if (setPrimary)
                    {
                        // set as primary contact
                        sql = string.Format("UPDATE {0}.FCOMPANY SET COYEMPID = {1} " +
                                          "WHERE CENTREID = 2600 AND COYID = {2};",
                                          GlobalConsts.SCHEMA_MODULE, per_id,
                                          m_Company.CoyID);
                        q.ExecSQL(sql);
                    }
                }
            }
        }
        #endregion

        #region Email
        private void edEmail_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                // The Plus button fills the address from the contact form only when that form
                // returns OK; the Delete button clears it.
                switch (CalendarUtils.CallContactForm(edEmail))
                {
                    case DialogResult.OK:
                        edEmail.Text = CalendarUtils.CalendarCtrlSelectedEmailAddress;
                        break;
                }   // switch
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                edEmail.Text = "";
            }
        }
        //-----------------------------------------------------------------
        private void edEmail_DoubleClick(object sender, EventArgs e)
        {
            String email = edEmail.Text.Trim();

            // Mail opens only when Utilities.bTestString accepts the trimmed address.
            if (Utilities.bTestString(email) == true)
            {
                Utilities.SendEmail(email);
            }
        }
        #endregion

        #region Employees
        //------------------------------------------------------------
        /// <summary>
        /// Loads and displays a list of employees for a company
        /// </summary>
        private void LoadEmployees()
        {
            // has this company an employee primary contact
            bool hasprim = (m_Company.CoyEmpID != "" );
            
            // load them
            DataSet ds = new DataSet();

            using (DataLayer.cCompanies c = new cCompanies(DBUtil.CurrentUserDataset))
            {
                ds = c.GetEmployees(m_RecId);
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ListViewItem emp = new ListViewItem();
                // A row is bold only when the company has a primary contact and the row's emp_id
                // equals m_Company.EmpID. Bold is the only place the primary choice is kept until
                // SaveRecord reads it back.
                emp.Font = new Font(Font, (hasprim && ((long)row["emp_id"]) == m_Company.EmpID) ? FontStyle.Bold : FontStyle.Regular);

                // emp_code
                emp.Text = (string)row["emp_code"];
                // emp_name
                emp.SubItems.Add((string)row["emp_name"]);
                // emp_dept
                emp.SubItems.Add((string)row["emp_dept"]);
                // Free Text 1 - Email Address
                emp.SubItems.Add((string)row["freetext1"]);

                // make the person's id item's tag, so we can cross reference to db
                emp.Tag = row["emp_id"];

                // Rows are appended to the list without clearing it first.
                lvEmployees.Items.Add(emp);
            }
        }

        // is the person already in the employee list
        private bool EmployeesContainPer(long per_id)
        {
            // A linear search over a list rebuilt from every row on each call.
            return EmployeeIDs.Contains(per_id);
        }

        // update the employee menu items to the current selection
        private void RefreshSelectedEmp()
        {
            // Remove needs a selection. Open and Set as Primary need a focused row, and Set as
            // Primary is also off when that row is already bold.
            miRemove.Enabled = lvEmployees.SelectedItems.Count > 0;
            miOpen.Enabled = lvEmployees.FocusedItem != null;
            miSetAsPrimary.Enabled = lvEmployees.FocusedItem != null && lvEmployees.FocusedItem.Font.Bold == false;
        }

        // list of all employee ids in the list
        private List<long> EmployeeIDs
        {
            get
            {
                List<long> ids = new List<long>();
                foreach (ListViewItem li in lvEmployees.Items)
                    ids.Add((long)li.Tag);
                return ids;
            }
        }
        // list of selected employee ids
        private List<long> SelectedEmployeeIDs
        {
            get
            {
                List<long> ids = new List<long>();
                foreach (ListViewItem li in lvEmployees.SelectedItems)
                    ids.Add((long)li.Tag);
                return ids;
            }
        }
        // id of employee currently selected
        private long? FocusedEmployeeID
        {
            get
            {
                // The tag is unboxed as long, so it must hold a long; the result is null when no
                // row has focus.
                return lvEmployees.FocusedItem != null ? (long?)lvEmployees.FocusedItem.Tag : null;
            }
        }
        //--------------------------------------------------------------
        private void miAdd_Click(object sender, EventArgs e)
        {
            // select and forthwith add employee(s)
            frmModalPersonSelector Select = new frmModalPersonSelector("WHERE HDR.PERSONTYPE = 1 ORDER BY HDR.FORENAME, HDR.SURNAME", true);

            // Nothing happens if the selector returns without a choice.
            if (Select.UserSelectedPerson)
            {
                // get employees id list
                List<long> ids = Select.PersonIDList;

                long per_id;
                DataRow[] rows;
                using (DataLayer.cCompanies c = new cCompanies(DBUtil.CurrentUserDataset))
                {
                    string sql = c.GetEmployeesSQL() + " WHERE HDR.DELETED = '0' AND HDR.PERSONID IN ({0})";
                    // The chosen ids are joined into the IN list, so ids 12 and 40 give IN
                    // (12,40), and only rows not marked deleted are returned.
                    sql = string.Format(sql, string.Join(",", ids));
                    rows = c.GetDataTable(sql).Select();
                }

                // ADD to list; ignore duplicates
                foreach (DataRow emp in rows)
                {
                    // do not add a duplicate
                    per_id = (long)emp["emp_id"];
                    // People already listed are skipped, so picking an existing employee again has
                    // no effect; new rows start in regular font and so are never primary.
                    if (EmployeesContainPer(per_id) == true)
                        continue;

                    ListViewItem emp_li = new ListViewItem();
                    emp_li.Text = (string)emp["emp_code"];
                    emp_li.SubItems.Add((string)emp["emp_name"]);
                    emp_li.SubItems.Add((string)emp["emp_dept"]);
                    emp_li.SubItems.Add((string)emp["freetext1"]);
                    emp_li.Tag = per_id;
                    lvEmployees.Items.Add(emp_li);
                }
            }
        }
        //--------------------------------------------------------------
        private void miRemove_Click(object sender, EventArgs e)
        {
            // Removes the selected rows from the list only; the database changes when SaveRecord
            // rewrites the links.
            foreach (ListViewItem li in lvEmployees.SelectedItems)
                li.Remove();
        }
        //--------------------------------------------------------------
        private void lvEmployees_DoubleClick(object sender, EventArgs e)
        {
            // if shift is pressed, we open the focused item
            // except if no item is focused: we set the focus to the first item that the user double clicked
            if (ModifierKeys == Keys.Shift)
            {
                // A plain double-click does nothing. With Shift held and no focused row, the row
                // under the cursor is focused first and then opened.
                if (lvEmployees.FocusedItem == null)
                {
                    Point cursor_pos = lvEmployees.PointToClient(Cursor.Position);
                    foreach (ListViewItem li in lvEmployees.Items)
                        if (li.Bounds.Contains(cursor_pos))
                        {
                            lvEmployees.FocusedItem = li;
                            break;
                        }
                }

                if (lvEmployees.FocusedItem != null)
                    // open
                    miOpen_Click(sender, e);
            }
        }
        //--------------------------------------------------------------
        private void miOpen_Click(object sender, EventArgs e)
        {
            // open smallform for focused item
            if (FocusedEmployeeID.HasValue == true)
                Program.OpenForm(GlobalConsts.PRSN_MODULE, FocusedEmployeeID.Value, false);
        }
        //--------------------------------------------------------------
        private void miSetPrimaryContact_Click(object sender, EventArgs e)
        {
            // set focussed item as primary contact
            if (FocusedEmployeeID.HasValue == true)
            {
                // Bolds the focused row and unbolds every other row, leaving one bold row for
                // SaveRecord to store as the primary contact.
                foreach (ListViewItem li in lvEmployees.Items)
                    li.Font = new Font(Font, li == lvEmployees.FocusedItem ? FontStyle.Bold : FontStyle.Regular);
            }
        }
        //--------------------------------------------------------------
        private void cmsEmployees_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // update state of menu items
            miAdd.Enabled = true;
            // Follows the same rules as RefreshSelectedEmp, and Add is always available.
            miRemove.Enabled = lvEmployees.SelectedItems.Count > 0;
            miOpen.Enabled = lvEmployees.FocusedItem != null;
            miSetAsPrimary.Enabled = lvEmployees.FocusedItem != null && lvEmployees.FocusedItem.Font.Bold == false;
        }
        //--------------------------------------------------------------
        private void lvEmployees_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSelectedEmp();
        }
        //--------------------------------------------------------------
        #endregion

        #region Update Event Processors
        // we listen to any edit or patient updates
        public override void OnChangeNotification(cChangeInfo[] Infos)
        {
            // take action on changes
            foreach (cChangeInfo C in Infos)
            {
                // record was updated
                if ((C.ModuleName == GlobalConsts.CMPY_MODULE) && (C.RecordId == m_RecId))
                {
                    // Only notifications for this company's module and id matter: an update
                    // refills the editors from m_Company, a delete closes the form, and anything
                    // else trips a debug assertion.
                    if (C.IsUpdate)
                        ReadCtrlsFromRec();
                    else if (C.IsDelete == true)
                        this.Close();
                    else
                    {
                        System.Diagnostics.Debug.Assert(false, this.Name + " received unused notification");
                    }
                }
            }
        }
        //--------------------------------------------------------------
        #endregion
    }
}
