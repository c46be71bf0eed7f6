/*
 * Lists every consent template in Clinic_Consent for one person as a vertical stack of
 * ucConsentItem controls, marking which ones already have ZClinic_Consent data for that person,
 * and passes the person's and consents' quick notes on to FrmSearchResults. LoadConsent sets the
 * person and triggers RefreshData, which rebuilds the list, refreshes the quick notes and
 * registers the control as a change observer. Change notifications, the Refresh and Manage buttons
 * and the note-template link all lead back to RefreshData or to the items it built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using CO_DB;
using COLib;
using DevExpress.XtraEditors;
using MyDAO = CO_DB.CODAO;
using ZenleVo;

namespace ClinicOffice
{
    /// <summary>
    /// User control to show all consents for a person and what their consent status is
    /// </summary>
    public partial class ucConsentUI : DevExpress.XtraEditors.XtraUserControl, IChangeObserver
    {
        /// <summary>
        /// Items built by the last successful RefreshData, in Con_Description order; null before
        /// the first refresh.
        /// </summary>
        List<ucConsentItem> m_consentItems;
        long m_perID;
        ePerType m_perType;
        bool m_is_adult;
        /// <summary>
        /// Set for the length of RefreshData so that a nested call returns at once instead of
        /// rebuilding a list that is half built.
        /// </summary>
        bool m_isRefreshing;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.InfoPanel infoChildWarning;
        private DevExpress.XtraEditors.SimpleButton btManageConsent;
        private DevExpress.XtraEditors.SimpleButton btRefresh;
        private DraraTix.HyperlinkLabel lbEditNoteTemplates;
        private DraraTix.InfoPanel infoConsentSystemDisabled;

        #region Class definition
        /// <summary>
        /// Fixed values: the control always asks to be loaded, reports itself read-only and
        /// editing, and ignores ReadOnly assignments.
        /// </summary>
        public bool NeedsLoad { get { return true; } }

        public bool ReadOnly { get { return true; } set { } }

        public ucConsentUI()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Load all available consents from clinic_consent for this person
        /// </summary>
        public void LoadConsent(long aPerID, ePerType aPerType, DateTime? aDOB)
        {
            // The person is stored even when nothing is loaded, so later refreshes from buttons or
            // notifications use it; the list is only built for a positive person id when
            // Clinic_Defaults has the consent system switched on.
            m_perID = aPerID;
            m_perType = aPerType;
            if (m_perID > 0 && LogOn.DB.getBool("SELECT ConsentSystemEnabled FROM Clinic_Defaults"))
            {
                RefreshData();
                
            }

            // Independently of loading, on a test system with no clinic trading name the user is
            // offered the clinic information setup before consents are generated.
            if (Login.TestSystem && StringUtils.IsEmpty(Procedure.OrganisationTradingNameHTML))
            {
                if (Dialog.Question("Clinic information", "The clinic information needs to be setup before consents can be generated.\n\nWould you like us to set this up for you?") == DialogResult.Yes)
                {
                    Procedure.DoClinicInformationSettings();
                }
            }
        }

        public void ResetUI()
        {

        }

        public void SaveAllConsents()
        {
            
        }

        public void CancelEditing()
        { }

        public bool IsEditing { get { return true; } }

        public void PrintScreen()
        {
            
        }

        /// <summary>
        /// Rebuilds the whole list from the database rather than updating items in place.
        /// </summary>
        void RefreshData()
        {
            if (m_isRefreshing) return;
            try
            {
                Cursor = Cursors.WaitCursor;
                m_isRefreshing = true;
                SuspendLayout();

                infoChildWarning.Visible = false;

                // Disposing a child control removes it from its parent, so the count falls on each
                // pass and the loop ends once the area is empty.
                while (xtraScrollableControl1.Controls.Count > 0)
                    xtraScrollableControl1.Controls[0].Dispose();

                captionBar1.Caption = "Consents and bookings quick notes for " + MyDAO.PatName(m_perID, ePatNameStyle.Cap);

                List<ucConsentItem> consentItems = new List<ucConsentItem>();

                // Every consent row is kept once; ZE_ID is set only when this person has
                // ZClinic_Consent data for it.
                string strSql = "SELECT C.*,(SELECT MAX(Z.Con_ID) FROM ZClinic_Consent Z ";     // Z.Con_ID is the flag to know if there is data in ZClinic_Consent
                strSql += "WHERE Z.Con_ID=C.Con_ID ";
                strSql += "AND Z.Per_ID={0}) AS ZE_ID ";
                strSql += "FROM Clinic_Consent C ";
                strSql += "ORDER BY Con_Description";

                // The {0} placeholder is given m_perID; ZE_ID comes back null when this person has
                // no matching ZClinic_Consent row.
                DataTable dt = SQL.Table(strSql, CommandFlags.Parameters, m_perID);
                // Items are stacked from y=15 with a 15 pixel gap: two items 60 pixels high land
                // at 15 and 90 and leave yPos at 165.
                int yPos = 15;

                foreach (DataRow dr in dt.Rows)
                {
                    ucConsentItem newItem = new ucConsentItem(ConsentReportFactory.ConsentType.Consent_Default);
                    newItem.PerID = m_perID;
                    newItem.PerType = m_perType;
                    newItem.Con_ID = MyDAO.getInt(dr, "Con_ID");
                    newItem.Location = new Point(0, yPos);
                    newItem.Description = MyDAO.getString(dr, "Con_Description");
                    newItem.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                    // The item takes the control's width so that its right anchor stretches it
                    // along with the control.
                    newItem.Width = Width;
                    newItem.EnteredBy = MyDAO.getString(dr, "EnterID");
                    newItem.EnteredDate = MyDAO.getDateTime(dr, "EnterDateTimea");
                    newItem.ConsentTemplate = MyDAO.getString(dr, "Con_Template");
                    newItem.SigningRequired = MyDAO.getInt(dr, "Con_RequireSignature");
                    newItem.Consent_HasData = MyDAO.getInt(dr, "ZE_ID") > 0;

                    xtraScrollableControl1.Controls.Add(newItem);

                    yPos += newItem.Height + 15;
                    consentItems.Add(newItem);
                }

                // yPos only stays at 15 when the query returned no rows.
                if (yPos == 15) // hasn't added any items
                {
                    Label l = new Label();
                    l.Visible = true;
                    l.Text = "There are no consents currently set up. Click '"+ btManageConsent.Text +"' to add a consent.";
                    l.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                    l.AutoSize = false;
                    l.Width = this.Width;
                    l.Location = new Point(0, yPos);
                    l.Font = new Font(l.Font, FontStyle.Bold);
                    l.TextAlign = ContentAlignment.MiddleCenter;
                    xtraScrollableControl1.Controls.Add(l);
                }

                m_consentItems = consentItems;
                UpdateQuickNotes();

                // Only reached when the rebuild succeeds; an exception skips this, but the finally
                // block still resets the flag, the layout and the cursor.
                LogOn.DB.addChangeObserver(this);
            }
            finally
            {
                m_isRefreshing = false;
                ResumeLayout();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the Y just below the last item plus the 15 pixel gap, so an item at 90 with
        /// height 60 gives 165; returns 0 when the list is empty.
        /// </summary>
        int GetYPos()
        {
            int result;

            if (m_consentItems.Count > 0)
            {
                ucConsentItem item;
                item = m_consentItems[m_consentItems.Count - 1];
                result = item.Location.Y + item.Height + 15;
            }
            else
            {
                result = 0;
            }


            return result;
        }

        /// <summary>
        /// Collects the person's QuickNote first and then each item's ConsentText in list order,
        /// skipping empty ones, and passes the array to FrmSearchResults.ShowUpdateQuickNoteAsync.
        /// </summary>
        void UpdateQuickNotes()
        {
            List<string> sb = new List<string>();

            // Patient quick notes
            string s = LogOn.DB.getString("SELECT QuickNote FROM Person WHERE Per_ID=" + m_perID);
            if (StringUtils.IsPopulated(s))
                sb.Add(s);

            // Consent quick notes
            foreach (ucConsentItem item in m_consentItems)
            {
                s = item.ConsentText;
                if (StringUtils.IsPopulated(s))
                    sb.Add(s);
            }

            String[] qnTexts;
            qnTexts = sb.ToArray();
            FrmSearchResults.ShowUpdateQuickNoteAsync(qnTexts);          
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void lbEditNoteTemplates_Click(object sender, EventArgs e)
        {
            // The editor reports a template string back; when it is non-empty the work is posted
            // to this control's thread, and every consent item using that template prints its
            // document, so several matches print several times. Children that are not items, such
            // as the empty-list label, fail the cast and are skipped.
            Procedure.EditNoteTemplates(m_perID,s => {
                if (StringUtils.IsPopulated(s))
                {
                    this.SafeBeginInvoke(delegate
                    {
                        ucConsentItem uc = null;
                        for (int i = 0; i < xtraScrollableControl1.Controls.Count; i++)
                        {
                            uc = xtraScrollableControl1.Controls[i] as ucConsentItem;
                            if (uc != null && uc.ConsentTemplate == s)
                            {
                                uc.printDocument();
                            }
                        }
                    });
                }
            });
        }

        private void btManageConsent_Click(object sender, EventArgs e)
        {
            frmListEditor.del_OnNewRow onNewRow = delegate(object s, DataRow aRow)
            {
                // New rows get an age category from the current person: 1 when DateDiff(Year) from
                // PerDOB is under 16, otherwise 0, which also covers an id with no Person row.
                // DateDiff counts calendar-year boundaries, so a person whose birthday has not yet
                // come this year is counted a year older.
                switch (LogOn.DB.getInt(
                        "SELECT CASE WHEN (" + m_perID + " IN (SELECT Per_ID FROM Person WHERE DateDiff(Year, PerDOB, GETDATE()) < 16)) THEN 1 ELSE 0 END"))
                {
                    case 1:
                        aRow["Con_PerAgeCategory"] = "Under16Only";
                        break;
                    case 0:
                        aRow["Con_PerAgeCategory"] = "OverLTE16";
                        break;
                }
            };
            // The editor is modal, so RefreshData runs only after it closes and then picks up any
            // template changes.
            frmListEditor.EditTable_Modal(new Size(1200, 800), "Clinic_Consent", label: "Manage consent templates", form_type: frmListEditor.eListEditorForm.LE_Consent, onNewRow: onNewRow);
            RefreshData();
        } // btManageConsent_Click

        /// <summary>
        /// Deal with change notifications we receive - refresh data if someone else 
        /// is editing an item owned by the current appointment
        /// </summary>
        public void OnChangeNotification(cChangeInfo[] Infos)
        {
            // Changes are folded into one flag, so a batch triggers at most one refresh.
            bool refresh = false;

            foreach (cChangeInfo info in Infos)
            {
                switch (info.Type)
                {
                    // Note, person and per-person consent changes matter only when they concern
                    // the person shown.
                    case cChangeInfo.changeType.Notes:
                    case cChangeInfo.changeType.Inserted_ZClinicConsent:
                    case cChangeInfo.changeType.Updated_ZClinicConsent:
                    case cChangeInfo.changeType.Inserted_Person:
                    case cChangeInfo.changeType.Updated_Person:
                        if (info.PerID == m_perID)
                            refresh = true;
                        break;

                    // Template changes affect every person's list, so they refresh whatever the
                    // PerID.
                    case cChangeInfo.changeType.Inserted_ClinicConsent:
                    case cChangeInfo.changeType.Updated_ClinicConsent:
                        refresh = true;
                        break;

                    default:
                        if (info.global)
                            refresh = true;
                        break;
                }
            }

            // Queued with SafeBeginInvoke rather than run inline, so the rebuild happens on the
            // control's thread.
            if (refresh)
                this.SafeBeginInvoke(new MethodInvoker(RefreshData));
        } // OnChangeNotification

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a caption bar and two hidden info panels docked at the top, the scroll area
        /// filling the middle, and the two buttons and the template link anchored along the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.captionBar1 = new DraraTix.CaptionBar();
            this.infoChildWarning = new DraraTix.InfoPanel();
            this.infoConsentSystemDisabled = new DraraTix.InfoPanel();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.btManageConsent = new DevExpress.XtraEditors.SimpleButton();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.lbEditNoteTemplates = new DraraTix.HyperlinkLabel();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.Caption = "Consents";
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(600, 30);
            this.captionBar1.TabIndex = 0;
            // 
            // infoChildWarning
            // 
            this.infoChildWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoChildWarning.Location = new System.Drawing.Point(0, 30);
            this.infoChildWarning.Name = "infoChildWarning";
            this.infoChildWarning.Size = new System.Drawing.Size(600, 40);
            this.infoChildWarning.TabIndex = 1;
            this.infoChildWarning.Text = "This person is a child. Consent must be given by a parent or guardian.";
            this.infoChildWarning.Visible = false;
            // 
            // infoConsentSystemDisabled
            // 
            this.infoConsentSystemDisabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoConsentSystemDisabled.Location = new System.Drawing.Point(0, 70);
            this.infoConsentSystemDisabled.Name = "infoConsentSystemDisabled";
            this.infoConsentSystemDisabled.Size = new System.Drawing.Size(600, 40);
            this.infoConsentSystemDisabled.TabIndex = 2;
            this.infoConsentSystemDisabled.Text = "The consent system is disabled.";
            this.infoConsentSystemDisabled.Visible = false;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 110);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(600, 250);
            this.xtraScrollableControl1.TabIndex = 3;
            // 
            // btManageConsent
            // 
            this.btManageConsent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btManageConsent.Location = new System.Drawing.Point(8, 368);
            this.btManageConsent.Name = "btManageConsent";
            this.btManageConsent.Size = new System.Drawing.Size(130, 24);
            this.btManageConsent.TabIndex = 4;
            this.btManageConsent.Text = "Manage consents";
            this.btManageConsent.Click += new System.EventHandler(this.btManageConsent_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRefresh.Location = new System.Drawing.Point(144, 368);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(90, 24);
            this.btRefresh.TabIndex = 5;
            this.btRefresh.Text = "Refresh";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // lbEditNoteTemplates
            // 
            this.lbEditNoteTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbEditNoteTemplates.Location = new System.Drawing.Point(470, 372);
            this.lbEditNoteTemplates.Name = "lbEditNoteTemplates";
            this.lbEditNoteTemplates.Size = new System.Drawing.Size(120, 16);
            this.lbEditNoteTemplates.TabIndex = 6;
            this.lbEditNoteTemplates.Text = "Edit note templates";
            this.lbEditNoteTemplates.Click += new System.EventHandler(this.lbEditNoteTemplates_Click);
            // 
            // ucConsentUI
            // 
            this.Controls.Add(this.lbEditNoteTemplates);
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.btManageConsent);
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.infoConsentSystemDisabled);
            this.Controls.Add(this.infoChildWarning);
            this.Controls.Add(this.captionBar1);
            this.Name = "ucConsentUI";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);

        }
    }

}
