/*
 * Shows one clinical case in a tabbed layout of editors and lets the user check its lock state.
 * LoadRecord first resets the cn_casesh row tracked by m_cn_casesh_id, then loads the case into
 * m_cas, fills the editors and, for a scheduled case, shows case-type hints. RecordName reads
 * m_cas, so LoadRecord must run before it. CaseLocked asks cCas.CheckLock inside a retry loop
 * driven by an error dialog. The lock button shows the result and hides the save toolbar while the
 * case is locked. DeleteRecord does nothing and returns true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PracticeManager;
using ObvaNex;

namespace ClinicOffice
{
    public partial class ucClinicalCase : ucClinicalBase
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.MemoEdit memoNotes;
        private MyGridLookupEdit edOutcome;
        private DevExpress.XtraEditors.DateEdit edFinish;
        private MyGridLookupEdit edPractitioner;
        private DevExpress.XtraEditors.DateEdit edStart;
        private DevExpress.XtraEditors.TextEdit edCaseRef;
        private MyGridLookupEdit edCaseType;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup lcgCustom;
        private DevExpress.XtraLayout.LayoutControlGroup lcgCase;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton btLock;

        /// <summary>
        /// Null until LoadRecord builds it from a case ID.
        /// </summary>
        cCas m_cas = null;

        public ucClinicalCase()
        {
            InitializeComponent();
            SetupEditors();
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.memoNotes = new DevExpress.XtraEditors.MemoEdit();
            this.edOutcome = new MyGridLookupEdit();
            this.edFinish = new DevExpress.XtraEditors.DateEdit();
            this.edPractitioner = new MyGridLookupEdit();
            this.edStart = new DevExpress.XtraEditors.DateEdit();
            this.edCaseRef = new DevExpress.XtraEditors.TextEdit();
            this.edCaseType = new MyGridLookupEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcgCase = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgCustom = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btLock = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.edCaseRef);
            this.layoutControl1.Controls.Add(this.edCaseType);
            this.layoutControl1.Controls.Add(this.edPractitioner);
            this.layoutControl1.Controls.Add(this.edStart);
            this.layoutControl1.Controls.Add(this.edFinish);
            this.layoutControl1.Controls.Add(this.edOutcome);
            this.layoutControl1.Controls.Add(this.memoNotes);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // memoNotes
            // 
            this.memoNotes.Name = "memoNotes";
            // 
            // edOutcome
            // 
            this.edOutcome.Name = "edOutcome";
            // 
            // edFinish
            // 
            this.edFinish.Name = "edFinish";
            // 
            // edPractitioner
            // 
            this.edPractitioner.Name = "edPractitioner";
            // 
            // edStart
            // 
            this.edStart.Name = "edStart";
            // 
            // edCaseRef
            // 
            this.edCaseRef.Name = "edCaseRef";
            // 
            // edCaseType
            // 
            this.edCaseType.Name = "edCaseType";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.tabbedControlGroup1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.lcgCase;
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.lcgCase,
                this.lcgCustom});
            // 
            // lcgCase
            // 
            this.lcgCase.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutControlItem1,
                this.layoutControlItem2,
                this.layoutControlItem3,
                this.layoutControlItem5,
                this.layoutControlItem6,
                this.layoutControlItem7,
                this.layoutControlItem8});
            this.lcgCase.Name = "lcgCase";
            this.lcgCase.Text = "Case";
            // 
            // lcgCustom
            // 
            this.lcgCustom.Name = "lcgCustom";
            this.lcgCustom.Text = "Custom";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.edCaseRef;
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Text = "Case Ref:";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.edCaseType;
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Text = "Case Type:";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.edPractitioner;
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Text = "Practitioner:";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.edStart;
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Text = "Start:";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.edFinish;
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Text = "Finish:";
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.edOutcome;
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Text = "Outcome:";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.memoNotes;
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Text = "Notes:";
            // 
            // btLock
            // 
            this.btLock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btLock.Name = "btLock";
            this.btLock.Text = "Lock";
            this.btLock.Click += new System.EventHandler(this.btLock_Click);
            // 
            // ucClinicalCase
            // 
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.btLock);
            this.Name = "ucClinicalCase";
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region Read / Save

        public override string RecordName
        {
            get 
            {
                // An empty case gives an empty name, so nothing is shown.
                if (m_cas.IsEmpty)
                    return "";
                else
                {
                    string lock_reason = "";
                    if ((m_staff != null) && (m_staff.Length > 0))
                        lock_reason = ", by " + m_staff;
                    // For example, a case of family "F", gender "M", type "Sprain", ref "R1" and
                    // sequence 3, locked by "S", reads "F, M - Sprain, ref 'R1._3' (locked <time>,
                    // by S)". The staff part is left out when no staff name is set.
                    return m_cas.FamilyName + ", " + m_cas.MaleFemale + " - " + m_cas.GetCaseType(m_cn, false) + ", ref '" + m_cas.CaseRef + "._" + m_cas.CaseConsec.ToString() + "' (locked " + m_cas.LockTurnedOn.ToString(cDB.SqlDateTimeFmtPretty2k) + lock_reason + ")";
                }
            }
        }

        /// <summary>
        /// A successful CheckLock leaves the loop. Each database failure shows the error
        /// dialog and then tries again, unless Cancel is chosen, which reports the case as locked.
        /// </summary>
        private bool CaseLocked
        {
            get
            {
                // The form cursor is saved and turned into an hourglass only after the first
                // failure the user chooses to retry. The finally block restores it whichever way
                // the loop ends.
                Cursor prev = null;
                bool shown = false;
                try
                {
                    while (true)
                    {
                        try
                        {
                            // Returns the lock state directly when the check succeeds, which also
                            // leaves the loop.
                            return cCas.CheckLock(m_cn, m_cas.ID, m_app.ID);
                        }
                        catch (Exception exx)
                        {
                            if (cTaskDialog.ShowCheckBoxMessageBox("Database Error", "Unable to check case lock status due to a database error", exx.Message,
                                "", eTaskDialogButtons.OKCancel, eSysIcons.Error, eSysIcons.Error) == DialogResult.Cancel)
                                return true;
                            if (!shown)
                            {
                                shown = true;
                                if (m_form != null)
                                {
                                    prev = m_form.Cursor;
                                    m_form.Cursor = lib.Cursor_HourGlass;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (prev != null)
                        m_form.Cursor = prev;
                }
            }
        }

        /// <summary>
        /// Resets the cn_casesh row to the current user with an empty arrival, reason and comments,
        /// and stops tracking it. It then loads the case and, if the case exists, fills the editors
        /// and records on that row that a past case was opened.
        /// </summary>
        public override void LoadRecord(long id)
        {
            // reset first
            m_cn.UpdateValueToDb("cn_casesh", new string[] { "login_name", "arrival", "reason", "comments" },
                new object[] { m_cn.Username, DateTime.MinValue, "", "" }, "pk_id", m_cn_casesh_id, false);
            // The row ID is kept locally, because the field is set to -1 at once but the reason is
            // written to the row below.
            var casesh_id = m_cn_casesh_id;
            m_cn_casesh_id = -1;

            // OK
            m_cas = new cCas(m_cn, id);

            // A case ID of zero or less means nothing was loaded, and the editors keep their
            // previous contents.
            if (m_cas.ID > 0)
            {
                m_cn.UpdateValueToDb("cn_casesh", "reason", "by opening a past case", "pk_id", casesh_id);

                memoNotes.Text = m_cas.Notes;

                edCaseRef.Text = m_cas.CaseRef;
                edCaseType.SelectedID = m_cas.CaseTypeID;
                edPractitioner.SelectedID = m_cas.StaffID;
                edOutcome.SelectedID = m_cas.Outcome;

                edStart.DateTime = m_cas.Start;
                edFinish.DateTime = m_cas.Finish;

                // Runs the case type handler as if the user had chosen the loaded type, so
                // dependent settings follow it.
                edCaseType_OnSelectionChanged(null, null, edCaseType.ID);

                // Hints are shown only for a case whose schedule has a real date.
                if (m_cas.Schedule.JustDate > DateTime.MinValue)
                {
                    string txt = "";
                    int i;
                    // Finds the case type's row in the lookup. A null default_other ends the
                    // search with no text. Otherwise the text is default_other, and the duration
                    // is added when default_other_mins is set. For example, "Bring scans" with 30
                    // gives "Bring scans, estimated duration is now 30 minutes".
                    for (i = 0; i < edCaseType.Properties.View.DataRowCount; i++)
                    {
                        if ((long)(edCaseType.Properties.View.GetRowCellValue(i, "id")) == m_cas.CaseTypeID)
                        {
                            if (edCaseType.Properties.View.GetRowCellValue(i, "default_other") == null)
                                break;
                            txt = "" + edCaseType.Properties.View.GetRowCellValue(i, "default_other");
                            if (edCaseType.Properties.View.GetRowCellValue(i, "default_other_mins") != null)
                                txt += ", estimated duration is now " + ((int)edCaseType.Properties.View.GetRowCellValue(i, "default_other_mins")).ToString() + " minutes";
                            break;
                        }
                    }
                    // The user-configurable values are added even when no text came from the case
                    // type. Null entries are skipped, and each other value is added on its own
                    // line after its column name.
                    object[] values = new object[CaseTypeSettings.Config.Treatment_NumUserConfigableColumns];
                    if (CaseTypeSettings.CfgTreatment.HasUserConfigableColumns)
                    {
                        CaseTypeSettings.CfgTreatment.LoadValues(m_cn, m_cas.CaseTypeID, ref values);
                        for (i = 0; i < values.Length; i++)
                        {
                            if (values[i] == null)
                                continue;

                            txt += "\r\n" + CaseTypeSettings.Config.Treatment_GetExtraTextColName(i) + ": " + values[i];
                        }
                    }
                    // The dialog appears only when some hint text was collected.
                    if (txt.Length > 0)
                    {
                        cTaskDialog.ShowMessageBox("Case Type Information", "Information about the case type '" + edCaseType.GetTextValue() + "':", txt, "",
                            eTaskDialogButtons.OK, eSysIcons.Appointment, eSysIcons.Appointment);
                    }
                }
            }
        }

        private void btLock_Click(object sender, EventArgs e)
        {
            // Each click checks the lock again, so the icon reflects the database state at that
            // moment.
            bool locked = CaseLocked;
            btLock.Image = (locked) ? Properties.Resources.Locked : Properties.Resources.Unlocked;
            // While the case is locked, the save toolbar, when there is one, is hidden so that no
            // edits can be saved.
            if (m_toolbarSave != null)
                m_toolbarSave.Visible = !locked;
        }

        public override bool DeleteRecord()
        {
            // no can do on this
            return true;
        }

        #endregion Read / Save
    }
}
