/*
 * Flyout panel that shows extra information for a scheduler appointment. SetupFromApp clears the
 * status panel, adds a heading/value label pair with the appointment's extended text looked up by
 * its AppID, then sets the panel's height from the labels it holds. AddLabel and AddNotes each add
 * two labels docked to the top of that panel. The static GetExtendedApptFields and
 * GetExtendedPatientFields load field descriptions from the Settings table and reorder them with a
 * custom comparison.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;

namespace ClinicOffice
{
    public class ucAppFlyout : DevExpress.XtraEditors.XtraUserControl
    {
        public ucAppFlyout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filled on first read of GrayText, so the colour string is parsed once per control.
        /// </summary>
        private Color? m_grayText;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnlApp;
        private DevExpress.XtraEditors.PanelControl pnlAppStatus;
        private DevExpress.XtraEditors.LabelControl lbCaption;
        private System.Windows.Forms.Panel pnlLBorder;
        private System.Windows.Forms.Panel pnlBBorder;
        private System.Windows.Forms.Panel pnlTBorder;
        private System.Windows.Forms.Panel pnlRBorder;
        private System.Windows.Forms.Panel pnlBack;
        private DevExpress.XtraEditors.PanelControl pnlMain;

        /// <summary>
        /// "#969696" parses to RGB 150,150,150, the same grey the designer gives the border panels.
        /// </summary>
        private Color GrayText
        {
            get
            {
                if (!m_grayText.HasValue)
                    m_grayText = ColorTranslator.FromHtml(GrayTextStr);
                return m_grayText.Value;
            }
        }

        private string GrayTextStr { get { return "#969696"; } }

        /// <summary>
        /// Meant to be called for each appointment shown; the Clear below keeps labels from the
        /// last one from piling up.
        /// </summary>
        public void SetupFromApp(Appointment App, ucDiaryFrame df)
        {
            // Stop the control flickering while it draws
            ClinicalOffice.SetDoubleBuffered(this);
            //  Remove controls from previous appointment
            this.pnlAppStatus.Controls.Clear();

            //  Fetch and display data for the [pa].[ExtendedAppointmentInformation] field
            if (!Convert.IsDBNull(App.CustomFields["AppID"]))
                AddNotes("Appointment Information", ClinicalOffice.GetFieldValueText(Maintenance.tbl_apps, DataHelpers.ZeroToNothing(General_Functions.DataRow_Value(App.CustomFields["AppID"], 0L))) ?? "");

            // If each label keeps its 19-pixel height, one pair gives 38 + 8 = 46; with no labels
            // the panel keeps its earlier height (60 from the designer).
            int h = 0;
            foreach (Control c in pnlAppStatus.Controls) h += c.Height;
            if (pnlAppStatus.Controls.Count > 0) pnlAppStatus.Height = h + 8;
        }

        private void AddLabel(string Label, string Value, bool Bold = false)
        {
            LabelControl l = new LabelControl();
            l.Text = Label;
            // Only the non-bold case sets a font (regular, 8.25 pt); Bold = true keeps the label's
            // default font.
            if (!Bold) l.Font = new Font(l.Font.FontFamily, 8.25f, FontStyle.Regular);
            l.Size = new Size(110, 19);
            l.Dock = DockStyle.Top;
            l.ForeColor = GrayText;
            pnlAppStatus.Controls.Add(l);

            LabelControl m = new LabelControl();
            m.Text = Value;
            if (!Bold) m.Font = new Font(m.Font.FontFamily, 8.25f, FontStyle.Regular);
            m.Size = new Size(160, 19);
            m.Dock = DockStyle.Top;
            m.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            pnlAppStatus.Controls.Add(m);
        }

        /// <summary>
        /// Unlike AddLabel, the heading keeps the default colour and font, and only the value label
        /// wraps.
        /// </summary>
        private void AddNotes(string FieldName, string Value)
        {
            LabelControl l = new LabelControl();
            l.Text = FieldName;
            l.Size = new Size(110, 19);
            l.Dock = DockStyle.Top;
            pnlAppStatus.Controls.Add(l);

            LabelControl m = new LabelControl();
            m.Text = Value;
            m.Size = new Size(160, 19);
            m.Dock = DockStyle.Top;
            m.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            pnlAppStatus.Controls.Add(m);
        }

        private void AddDivider()
        {
        }

        private int GetNextY()
        {
            return 0;
        }

        public static List<string> GetExtendedApptFields()
        {
            // Returns descriptions for the apps table flagged HideWhenBlank, leaving out the five
            // names listed in the NOT IN clause.
            string sql = "SELECT [SettingDescription] FROM [Settings] WHERE [TableName]='" + Maintenance.tbl_apps + "' AND [HideWhenBlank]='Y' AND NOT [SettingDescription] IN ('Notes','Extended Appointment Information','Formality Status','Record Status','Consent Type') ORDER BY [SettingDescription]";
            List<string> lst = General_Functions.LoadIntoList(SQLString: sql);
            // A name that contains the other, or whose partner is TYPE, STATUS or DIARY NOTE, goes
            // later: "Appointment Type" contains "TYPE", so it sorts after "Type". List.Sort is
            // not stable, so pairs compared as 0 may lose their SQL order.
            lst.Sort((a, b) =>
                {
                    string[] f = new[] { "TYPE", "STATUS", "DIARY NOTE" };
                    var o = a.ToUpper();
                    var t = b.ToUpper();
                    if (o.Contains(t) || f.Contains(t))
                        return 1;
                    else if (t.Contains(o) || f.Contains(o))
                        return -1;
                    else
                        return 0;
                });
            return lst;
        }

        public static List<string> GetExtendedPatientFields()
        {
            // The DefaultSequence order is only a starting point; the Sort below can move entries.
            string sql = "SELECT [SettingDescription] FROM [Settings] WHERE [TableName]='" + Maintenance.tbl_patients + "' AND [HideWhenBlank]='Y' ORDER BY [DefaultSequence]";
            List<string> lst = General_Functions.LoadIntoList(SQLString: sql);
            lst.Sort((a, b) =>
                {
                    string[] f = new[] { "OCCUPATION", "EMPLOYER", "SPECIAL INFORMATION" };
                    var o = a.ToUpper();
                    var t = b.ToUpper();
                    if (o.Contains(t) || f.Contains(t))
                        return 1;
                    else if (t.Contains(o) || f.Contains(o))
                        return -1;
                    else
                        return 0;
                });
            // After the reorder only the first 16 names are returned, so later fields are dropped.
            return lst.Take(16).ToList();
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
        /// Designer setup: four one-pixel grey panels form the border around pnlMain, which stacks
        /// pnlApp (caption) above pnlAppStatus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBack = new System.Windows.Forms.Panel();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.pnlAppStatus = new DevExpress.XtraEditors.PanelControl();
            this.pnlApp = new DevExpress.XtraEditors.PanelControl();
            this.lbCaption = new DevExpress.XtraEditors.LabelControl();
            this.pnlLBorder = new System.Windows.Forms.Panel();
            this.pnlBBorder = new System.Windows.Forms.Panel();
            this.pnlTBorder = new System.Windows.Forms.Panel();
            this.pnlRBorder = new System.Windows.Forms.Panel();
            this.pnlBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAppStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlApp)).BeginInit();
            this.pnlApp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbCaption
            // 
            this.lbCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.TabIndex = 0;
            // 
            // pnlApp
            // 
            this.pnlApp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlApp.Controls.Add(this.lbCaption);
            this.pnlApp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlApp.Name = "pnlApp";
            this.pnlApp.Size = new System.Drawing.Size(278, 24);
            this.pnlApp.TabIndex = 0;
            // 
            // pnlAppStatus
            // 
            this.pnlAppStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlAppStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAppStatus.Name = "pnlAppStatus";
            this.pnlAppStatus.Size = new System.Drawing.Size(278, 60);
            this.pnlAppStatus.TabIndex = 1;
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.pnlAppStatus);
            this.pnlMain.Controls.Add(this.pnlApp);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.TabIndex = 0;
            // 
            // pnlLBorder
            // 
            this.pnlLBorder.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.pnlLBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLBorder.Name = "pnlLBorder";
            this.pnlLBorder.Size = new System.Drawing.Size(1, 100);
            // 
            // pnlRBorder
            // 
            this.pnlRBorder.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.pnlRBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRBorder.Name = "pnlRBorder";
            this.pnlRBorder.Size = new System.Drawing.Size(1, 100);
            // 
            // pnlTBorder
            // 
            this.pnlTBorder.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.pnlTBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTBorder.Name = "pnlTBorder";
            this.pnlTBorder.Size = new System.Drawing.Size(280, 1);
            // 
            // pnlBBorder
            // 
            this.pnlBBorder.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.pnlBBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBBorder.Name = "pnlBBorder";
            this.pnlBBorder.Size = new System.Drawing.Size(280, 1);
            // 
            // pnlBack
            // 
            this.pnlBack.Controls.Add(this.pnlMain);
            this.pnlBack.Controls.Add(this.pnlLBorder);
            this.pnlBack.Controls.Add(this.pnlRBorder);
            this.pnlBack.Controls.Add(this.pnlTBorder);
            this.pnlBack.Controls.Add(this.pnlBBorder);
            this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.TabIndex = 0;
            // 
            // ucAppFlyout
            // 
            this.Controls.Add(this.pnlBack);
            this.Name = "ucAppFlyout";
            this.Size = new System.Drawing.Size(280, 120);
            this.pnlBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAppStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlApp)).EndInit();
            this.pnlApp.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
