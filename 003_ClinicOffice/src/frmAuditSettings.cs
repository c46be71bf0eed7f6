/*
 * Dialog that picks which tables are audited: a fixed basic list, a fixed larger list, or a custom
 * set ticked in a list filled from Maintenance.pa. The radio buttons, list ticks and Select
 * All/None items all set m_somethingChanged, and OK just closes if that flag is still false.
 * Otherwise OK confirms a preset, rebuilds the audit rows in the ConfigTrans table through
 * Configure_audit_tbls, writes or clears the AuditTables setting, and resets
 * Audit.AuditSettingsSet. Configure_audit_tbls deletes the earlier audit rows first, then inserts
 * one row for each chosen table that also appears in Maintenance.pa.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ClinicOffice.Properties;

namespace ClinicOffice
{
    public class frmAuditSettings : DevExpress.XtraEditors.XtraForm
    {
        public frmAuditSettings()
        {
            InitializeComponent();
            // The tables to pick from for a custom audit.
            foreach (Maintenance.AuditableTable t in Maintenance.pa)
                clbTables.Items.Add(t.Table);
        }

        /// <summary>
        /// Set by every radio, tick and menu handler; btOK_Click reads it to skip all database work
        /// when the user changed nothing.
        /// </summary>
        private bool m_somethingChanged;

        /// <summary>
        /// Configure_audit_tbls drops any name here that Maintenance.pa does not contain, so the
        /// list can hold more names than actually get audited.
        /// </summary>
        private static string[] arrBasic = new[] { "cases", "app_events", "apps", "consents", "patients", "person_methods", "persons" };
        private static string[] arrComprehensive = new[] { "audit_reports", "audit_trans", "cases", "casualty", "casualty_episodes", "casualty_queued", "casualty_status", "channels", "chaseletters", "consents", "diary_colgrps", "diary_columns", "diary_setup", "diary_templates", "apps", "app_events", "doctors", "family_group_members", "family_groups", "injury_suburbs", "insco", "patients", "person_methods", "persons", "patients_referrers", "referrers", "ref_streets", "ref_suburbs", "Settings", "staff", "staff_access", "staff_colours", "staff_rights", "staff_status" };

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.CheckEdit rbBasic;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraEditors.CheckEdit rbCustom;
        private DevExpress.XtraEditors.CheckedListBoxControl clbTables;
        private DevExpress.XtraEditors.CheckEdit rbComprehensive;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miSelectAll;
        private System.Windows.Forms.ToolStripMenuItem miSelectNone;
        private DraraTix.HelpPanel HelpPanel2;

        /// <summary>
        /// Fires for the radio being cleared as well as the one being set, so the list is enabled
        /// only while Custom is the checked one.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e) { if (rbCustom.Checked) clbTables.Enabled = true; else clbTables.Enabled = false; m_somethingChanged = true; }

        /// <summary>
        /// Rebuilt on every read from the items ticked right now, trimmed and in list order;
        /// btOK_Click reads it several times.
        /// </summary>
        private List<string> SelectedTables
        {
            get
            {
                List<string> tbls = new List<string>();
                for (int i = 0; i <= clbTables.ItemCount - 1; i++)
                {
                    if (clbTables.GetItemChecked(i))
                    {
                        tbls.Add(Convert.ToString(clbTables.Items[i].Value).Trim());
                    }
                }

                return tbls;
            }

            set
            {
            }
        }

        private void miSelectAll_Click(object sender, EventArgs e) { for (int i = 0; i <= clbTables.ItemCount - 1; i++) { clbTables.SetItemChecked(i, true); } m_somethingChanged = true; }

        private void miSelectNone_Click(object sender, EventArgs e) { for (int i = 0; i <= clbTables.ItemCount - 1; i++) { clbTables.SetItemChecked(i, false); } m_somethingChanged = true; }

        /// <summary>
        /// Stops the menu while the list is disabled, so Select All/None cannot tick tables unless
        /// Custom is chosen.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) { if (!clbTables.Enabled) e.Cancel = true; }

        private void ClbTables_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) { m_somethingChanged = true; }

        private void btOK_Click(object sender, EventArgs e)
        {
            Application.UseWaitCursor = true;
            // Lets the wait cursor show before the SQL calls block the UI thread.
            Application.DoEvents();
            if (m_somethingChanged == false)
            {
                Application.UseWaitCursor = false;
                Close();
                return;
            }

            string sql;
            try
            {
                if (rbBasic.Checked)
                {
                    // Cancelling returns from inside the try; the finally block still clears the
                    // wait cursor and the form stays open.
                    if (XtraMessageBox.Show("OK to run BASIC audit setup?  Current configuration will be lost.", "Basic Audit Setup", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) != DialogResult.OK)
                        return;
                    SetupBasicAudit();
                }
                else if (rbComprehensive.Checked)
                {
                    if (XtraMessageBox.Show("OK to run RECOMMENDED audit setup?  Current configuration will be lost.", "Recommended Audit Setup", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) != DialogResult.OK)
                        return;
                    SetupComprehensiveAudit();
                }

                // A separate if, not else-if: after a preset runs, control falls to the else
                // below, which clears this machine's AuditTables value.
                if (rbCustom.Checked)
                {
                    // An empty selection stops here before any statement runs, so the current
                    // configuration is left unchanged.
                    if (SelectedTables.Count() == 0)
                    {
                        XtraMessageBox.Show("No tables selected.", "Configure Audit", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Stores the chosen names joined by pipes, e.g. "cases|persons"; this update
                    // has no MachineID condition, while the clearing statement below limits itself
                    // to this machine's MachineID.
                    sql = "UPDATE " + Maintenance.tbl_Settings + " SET [TextValue]=N'" + General_Functions.MarkSQLString(string.Join("|", SelectedTables.ToArray())) + "' WHERE [Setting]=N'" + Maintenance.FN_Settings.AuditTables + "'";
                    int n = General_Functions.ExecuteSQL_Void(ref sql);
                    Configure_audit_tbls(SelectedTables);
                }
                else
                {
                    sql = "UPDATE " + Maintenance.tbl_Settings + " SET [TextValue]=NULL WHERE [Setting]=N'" + Maintenance.FN_Settings.AuditTables + "' AND [MachineID]=" + Settings.This.MachineID;
                    int n = General_Functions.ExecuteSQL_Void(ref sql);
                }

                // This runs only if every statement above succeeded. If one throws, control goes
                // to the catch, the error is shown and the form stays open.
                Audit.AuditSettingsSet = false;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "Configure Audit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
            Close();
        }

        /// <summary>
        /// Static, so other code can apply a preset without opening the form; it leaves the
        /// AuditTables setting row untouched.
        /// </summary>
        public static void SetupBasicAudit() { Configure_audit_tbls(arrBasic.ToList()); }

        public static void SetupComprehensiveAudit() { Configure_audit_tbls(arrComprehensive.ToList()); }

        private static void Configure_audit_tbls(List<string> Tables)
        {
            // Removing the earlier audit rows first means repeated runs replace the configuration
            // instead of adding duplicate rows.
            string sql = "DELETE * FROM " + Maintenance.tbl_ConfigTrans + " WHERE " + Maintenance.FN_ConfigTrans.TableName + " LIKE 'audit\\_%'";
            int n = General_Functions.ExecuteSQL_Void(ref sql);
            var loopTo = Maintenance.pa.Length - 1;
            // The loop runs in Maintenance.pa order, not the order of Tables, and List.Contains
            // compares names case-sensitively.
            for (int i = 0; i <= loopTo; i++)
            {
                if (Tables.Contains(Maintenance.pa[i].Table))
                {
                    // For "cases" this inserts TableName 'audit_cases' with StateTable 'cases'.
                    sql = "INSERT INTO " + Maintenance.tbl_ConfigTrans + " (TableName, StateTable) VALUES (N'audit_" + General_Functions.MarkSQLString(Maintenance.pa[i].Table) + "', N'" + General_Functions.MarkSQLString(Maintenance.pa[i].Table) + "')";
                    n = General_Functions.ExecuteSQL_Void(ref sql);
                }
            }
        }

        public static bool IsAuditEnabledForTable(string TableName)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: clbTables starts disabled, and btCancel closes the dialog through its
        /// Cancel DialogResult and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbBasic = new DevExpress.XtraEditors.CheckEdit();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.rbCustom = new DevExpress.XtraEditors.CheckEdit();
            this.clbTables = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.rbComprehensive = new DevExpress.XtraEditors.CheckEdit();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpPanel2 = new DraraTix.HelpPanel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCustom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbComprehensive.Properties)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(232, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(313, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 420);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 40);
            this.panel1.TabIndex = 6;
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Text = "Configure Audit";
            this.captionBar1.TabIndex = 7;
            // 
            // HelpPanel2
            // 
            this.HelpPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.HelpPanel2.Name = "HelpPanel2";
            this.HelpPanel2.TabIndex = 8;
            // 
            // rbBasic
            // 
            this.rbBasic.Location = new System.Drawing.Point(12, 100);
            this.rbBasic.Name = "rbBasic";
            this.rbBasic.Properties.Caption = "Basic";
            this.rbBasic.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbBasic.Properties.RadioGroupIndex = 1;
            this.rbBasic.Size = new System.Drawing.Size(376, 20);
            this.rbBasic.TabIndex = 2;
            this.rbBasic.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbComprehensive
            // 
            this.rbComprehensive.Location = new System.Drawing.Point(12, 126);
            this.rbComprehensive.Name = "rbComprehensive";
            this.rbComprehensive.Properties.Caption = "Recommended";
            this.rbComprehensive.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbComprehensive.Properties.RadioGroupIndex = 1;
            this.rbComprehensive.Size = new System.Drawing.Size(376, 20);
            this.rbComprehensive.TabIndex = 3;
            this.rbComprehensive.TabStop = false;
            this.rbComprehensive.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbCustom
            // 
            this.rbCustom.Location = new System.Drawing.Point(12, 152);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Properties.Caption = "Custom";
            this.rbCustom.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbCustom.Properties.RadioGroupIndex = 1;
            this.rbCustom.Size = new System.Drawing.Size(376, 20);
            this.rbCustom.TabIndex = 4;
            this.rbCustom.TabStop = false;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // clbTables
            // 
            this.clbTables.ContextMenuStrip = this.contextMenuStrip1;
            this.clbTables.Enabled = false;
            this.clbTables.Location = new System.Drawing.Point(32, 178);
            this.clbTables.Name = "clbTables";
            this.clbTables.Size = new System.Drawing.Size(356, 232);
            this.clbTables.TabIndex = 5;
            this.clbTables.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.ClbTables_ItemCheck);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSelectAll,
            this.miSelectNone});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(138, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miSelectAll
            // 
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.Size = new System.Drawing.Size(137, 22);
            this.miSelectAll.Text = "Select All";
            this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
            // 
            // miSelectNone
            // 
            this.miSelectNone.Name = "miSelectNone";
            this.miSelectNone.Size = new System.Drawing.Size(137, 22);
            this.miSelectNone.Text = "Select None";
            this.miSelectNone.Click += new System.EventHandler(this.miSelectNone_Click);
            // 
            // frmAuditSettings
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(400, 460);
            this.Controls.Add(this.clbTables);
            this.Controls.Add(this.rbCustom);
            this.Controls.Add(this.rbComprehensive);
            this.Controls.Add(this.rbBasic);
            this.Controls.Add(this.HelpPanel2);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAuditSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Audit";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCustom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbComprehensive.Properties)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
