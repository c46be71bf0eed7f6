/*
 * A WinForms editor for one contact record (a cPer held in m_Per), docked through cDockHostHelper.
 * ReadCtrlsFromRec copies the record into the editors and WriteCtrlsToRec copies them back. A save
 * runs OnBeforeSaveRecord, which notes whether the name changed before the editors overwrite the
 * record, and then OnAfterSaveRecord, which pushes a changed name into ledger rows. When the form
 * is shown, three info panels summarise open invoices, pending charges and quotes for the contact.
 * Their context-menu items carry a (LinkText, ID) tuple that the click handlers read back to open
 * either one row or a filtered list. Ribbon handlers start transactions, convert, duplicate or
 * merge the contact, and most of them require m_Per to be loaded.
 */
namespace ClinicOffice {
    using cSharpUtilities;
    using CO_DB;

    using DraraTix;

    using ZalvaDor;

    using PSLoqate;

    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraTab;


    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;



    public partial class frmEditorContact : frmEditorBaseRec, IDockableHost {

        /// <summary>
        /// The record being edited. ReadCtrlsFromRec and WriteCtrlsToRec create it from CurRecordID
        /// when needed, and almost every handler below dereferences it without a null check.
        /// </summary>
        cPer m_Per;
        ucDocsAndFiles m_docsAndFiles;
        ucConsentUI m_consentUI;
        cDockHostHelper m_dockHostHelper;
        /// <summary>
        /// Set by edPortrait_ImageChanged. WriteCtrlsToRec copies the picture into the record only
        /// while this is true, so an untouched portrait is not written back.
        /// </summary>
        bool m_portraitChanged;
        bool m_invalidCode;
        cLoqateHelper m_loqateHelper;

        BarButtonItem m_bbiMergeRecord;
        BarButtonItem m_bbiHealthcode;

        DevExpress.XtraBars.Docking.DockPanel m_dpJournalSidebar;
        ucJournalSidebar m_JournalSidebar;

        /// <summary>
        /// When true, OnAfterLoadRecord presets the category to accounts contact and the email to
        /// m_onShown_NewAuxPerEmail.
        /// </summary>
        bool m_onShown_NewAuxPer;
        string m_onShown_NewAuxPerEmail;
        long? m_onShown_OpenAuxPer;

        /// <summary>
        /// When true, SaveAndClose treats the consent change as None and shows none of its
        /// warnings.
        /// </summary>
        bool m_ignoreConsentWarnings;
        /// <summary>
        /// Computed in OnBeforeSaveRecord and read in OnAfterSaveRecord. It carries the name
        /// comparison across the save, because after SaveToRec the record and the editors already
        /// match.
        /// </summary>
        bool m_nameChanged;

        /// <summary>
        /// The one company popup in use. It is null while no popup is open, and
        /// m_companyPopup_FormClosed sets it back to null so the next ShowCompanyPopup builds a new
        /// one.
        /// </summary>
        frmCompanyPopup m_companyPopup;

        System.ComponentModel.IContainer components;
        XtraTabControl xtraTabControl1;
        XtraTabPage xtraTabPage1;
        LayoutControl layoutControl1;
        TextEdit edAddress2;
        ButtonEdit edPostcode;
        MemoEdit memoEdit1;
        TextEdit edKnownAs;
        TextEdit edAddress3;
        HyperLinkEdit edWebpage;
        ButtonEdit edEmail;
        TextEdit edFax;
        ButtonEdit edMobile;
        ButtonEdit edWorkTel;
        ButtonEdit edTelephone;
        TextEdit edCountry;
        TextEdit edCounty;
        TextEdit edTownCity;
        TextEdit edAddress1;
        ButtonEdit edCompany;
        TextEdit edMiddlename;
        TextEdit edLastname;
        TextEdit edFirstname;
        TextEdit edTitle;
        LayoutControlGroup layoutControlGroup1;
        LayoutControlGroup layoutGroupNotepad;
        LayoutControlItem layoutControlItem21;
        LayoutControlGroup layoutGroupName;
        LayoutControlItem layoutControlItem1;
        LayoutControlItem layoutControlItem2;
        LayoutControlItem layoutControlItem3;
        LayoutControlItem layoutControlItem20;
        LayoutControlItem layoutControlItem4;
        XtraTabPage xtraTabPage2;
        XtraTabPage xtraTabPage3;
        XtraTabPage xtraTabPage4;
        XtraTabPage xtraTabPage5;
        PictureEdit edPortrait;
        LayoutControlItem layoutControlItem18;
        DevExpress.XtraBars.Docking.DockManager dockManager1;
        MyGridLookupEdit edCategory;
        LayoutControlItem lciCategory;
        MyGridLookupEdit edClinic;
        SpinEdit edInvDueDays;
        ButtonEdit edCode;
        LayoutControlItem lciCode;
        LayoutControlGroup layoutGroupAddress;
        LayoutControlGroup layoutGroupAddressFields;
        LayoutControlItem layoutControlItem5;
        LayoutControlItem layoutControlItem6;
        LayoutControlItem layoutControlItem8;
        LayoutControlItem layoutControlItem9;
        LayoutControlItem layoutControlItem10;
        LayoutControlItem layoutControlItem11;
        LayoutControlItem layoutControlItem24;
        LayoutControlItem layoutControlItem7;
        LayoutControlGroup layoutGroupContactFields;
        LayoutControlItem lciTelephone;
        LayoutControlItem lciWorkTel;
        LayoutControlItem layoutControlItem14;
        LayoutControlItem layoutControlItem15;
        LayoutControlItem layoutControlItem16;
        LayoutControlItem layoutControlItem17;
        LayoutControlItem lciClinic;
        LayoutControlGroup lcgBilling;
        LayoutControlItem lciInvDueDays;
        EmptySpaceItem emptySpaceItem3;
        EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// Refilled by UpdateOtherInvoicesPanel and shown when the invoices panel link is clicked.
        /// </summary>
        ContextMenuStrip cmsOtherInvoices;
        MyGridLookupEdit edStatus;
        LayoutControlItem lciStatus;
        LayoutControlGroup layoutGroupMoreDetails;
        EmptySpaceItem emptySpaceItem1;
        MyGridLookupEdit edStaff;
        LayoutControlItem lciAssignedTo;
        MyGridLookupEdit edOccupation;
        LayoutControlItem lciOccupation;
        ucPostcodeLookup ucPostcodeLookup1;
        LayoutControlItem layoutControlItem12;
        InfoPanel infoQuotes;
        InfoPanel infoCharges;
        InfoPanel infoOtherInvoices;
        ContextMenuStrip cmsQuotesInvoiced;
        /// <summary>
        /// Filled from pendingQuotes by the handler that UpdateQuotesPanel attaches, and shown by
        /// infoQuotes_OnLinkClicked.
        /// </summary>
        ContextMenuStrip cmsQuotesPending;
        /// <summary>
        /// Unlike the other menus, this one is created in its initializer.
        /// UpdatePendingChargesPanel refills it.
        /// </summary>
        ContextMenuStrip cmsPendingCharges = new ContextMenuStrip();

        public cDockHostHelper DockHostHelper { get { return m_dockHostHelper; } }

        public frmEditorContact() { InitializeComponent(); }


        private void m_gridApps_AfterBuildGridPopupMenu(object sender, DevExpress.XtraBars.PopupMenu popup) {
        }


        private void GotoInDiary(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        }


        private void SetupGridSources() {
        }


        public void RefreshDocs() {
        }


        public override void ExecuteCommand(object CommandObj) {
        }


        /// <summary>
        /// The alias passed in is ignored, and the base always receives "Per".
        /// </summary>
        protected override void SetupLayoutControl(DevExpress.XtraLayout.LayoutControl control, string AliasTableName) {

            base.SetupLayoutControl(control, "Per");
        }


        /// <summary>
        /// Shows the form's first view. An existing record (ID above 0) gets focus on the code
        /// field, and a new one on the title field. The panel updates after this query by m_Per.ID,
        /// so the record must already be loaded.
        /// </summary>
        protected override void MyOnFormShown() {
            dockManager1.Form = this;

            if (m_Per != null && m_Per.ID > 0)
                edCode.Focus();
            else
                edTitle.Focus();


            //Invoices
            UpdateOtherInvoicesPanel();
            UpdatePendingChargesPanel();
            UpdateQuotesPanel();
            UpdateLatestEmote();
        }


        /// <summary>
        /// Calls DeleteIfNew on the record when the form closes, but only if one was ever created.
        /// </summary>
        protected override void MyOnFormClosing() {
            if (m_Per != null)
                m_Per.DeleteIfNew();
        }


        /// <summary>
        /// Leaving the record is never blocked by this form.
        /// </summary>
        protected override bool OnCanLeaveRecord() {
            return true;
        }


        public override void FlashButtons(bool FlashOn) {
        }


        /// <summary>
        /// Every tab page is shown only when the record has been saved (CurRecordID &gt; 0) and the
        /// system setting is on; otherwise every page is hidden. For example, CurRecordID 0 hides
        /// all tabs whatever the setting. PageVisible is assigned only when it differs from the
        /// wanted value.
        /// </summary>
        protected override void ResetInterface() {
            bool showInvoicingTab = CurRecordID > 0 && PSGeneral.Enabled(cGlobals.Sys.glt_PERS_ACCT_LKP_ON);

            foreach (XtraTabPage Tab in xtraTabControl1.TabPages)
                if (Tab.PageVisible != showInvoicingTab)
                    Tab.PageVisible = showInvoicingTab;
        }


        public override void SetupAsReadOnly(bool Value) {
            base.SetupAsReadOnly(Value);
        }


        protected override void EnableDisableControlsForRecordLock(bool Enable) {
        }


        /// <summary>
        /// Falls back to "Contact" while no record is loaded.
        /// </summary>
        protected override string getRecordName() {
            return m_Per != null ? m_Per.Description : "Contact";
        }


        /// <summary>
        /// A new record has no ID yet, so the ResetInterface call that follows LoadRec hides every
        /// tab page.
        /// </summary>
        protected override void OnAfterNewRecord() {
            LoadRec();
            ResetInterface();
        }


        protected override void ClearModified() {
            if (this.HasChanges)
                this.CtrlMgr.ClearModified();
        }


        /// <summary>
        /// Builds a new cPer only when none exists or when CurRecordID points at a different
        /// record. Reloading the same ID reuses the object, including any values WriteCtrlsToRec
        /// has already put into it.
        /// </summary>
        protected override void ReadCtrlsFromRec() {

            if (m_Per == null || m_Per.ID != this.CurRecordID)
                m_Per = new cPer(this.CurRecordID);

            // Text-like fields are bound by property name through SetEditValue. The lookup IDs and
            // the contact fields are assigned directly from the record's properties.
            edCategory.SetEditValue(m_Per, "Category");
            edClinic.EditValue = m_Per.ClinicID;
            edStatus.SetEditValue(m_Per, "Status");
            edStaff.EditValue = m_Per.StaffID;
            edOccupation.EditValue = m_Per.OccupationID;
            edCode.SetEditValue(m_Per, "Code");

            edPortrait.Image = m_Per.Portrait;

            edTitle.SetEditValue(m_Per, "Title");
            edFirstname.SetEditValue(m_Per, "Firstname");
            edMiddlename.SetEditValue(m_Per, "Middlename");
            edLastname.SetEditValue(m_Per, "Lastname");
            edKnownAs.SetEditValue(m_Per, "KnownAs");

            edAddress1.SetEditValue(m_Per, "Address1");
            edAddress2.SetEditValue(m_Per, "Address2");
            edAddress3.SetEditValue(m_Per, "Address3");
            edTownCity.SetEditValue(m_Per, "TownCity");
            edCounty.SetEditValue(m_Per, "County");
            edPostcode.SetEditValue(m_Per, "Postcode");
            edCountry.SetEditValue(m_Per, "Country");

            this.edEmail.EditValue = m_Per.Email;
            this.edTelephone.EditValue = m_Per.Telephone;
            this.edWorkTel.EditValue = m_Per.WorkTel;
            this.edMobile.EditValue = m_Per.Mobile;
            this.edFax.EditValue = m_Per.Fax;
            this.edWebpage.EditValue = m_Per.Webpage;

            // A SQL-null due-days value becomes DBNull, so the spin editor shows blank instead of
            // 0.
            this.edInvDueDays.EditValue = !PSGeneral.SQLValueNull(m_Per.InvDueDays) ? m_Per.InvDueDays : DBNull.Value;

            memoEdit1.SetEditValue(m_Per, "Notes");

            // The consent panel edits the table values returned by m_Per.ToTV().
            this.m_consentUI.SetDataSource(m_Per.ToTV());

            // The category's "PatConsentsOnline" setting decides this. A missing or empty setting
            // counts as false.
            bool showConsent = m_Per.Category.TpeSys("PatConsentsOnline").ToBoolN() == true;

            // When online consent is on, the notepad caption is cleared; otherwise it reads
            // "Notepad".
            layoutControlItem21.Text = showConsent ? "" : "Notepad";
        }


        private void UpdateLatestEmote() {
        }


        /// <summary>
        /// The mirror of ReadCtrlsFromRec. It creates the record from CurRecordID if none is
        /// loaded, then copies every editor into it.
        /// </summary>
        protected override void WriteCtrlsToRec() {
            if (m_Per == null)
                m_Per = new cPer(this.CurRecordID);

            m_Per.ClinicIDRaw = edClinic.EditValue;
            m_Per.Category = edCategory.GetEditValue();
            m_Per.Status = edStatus.GetEditValue();
            m_Per.Staff = edStaff.EditValue;
            m_Per.Occupation = edOccupation.EditValue;
            m_Per.Code = edCode.GetEditValue();

            if (m_portraitChanged)
                m_Per.Portrait = edPortrait.Image;

            m_Per.Title = edTitle.GetEditValue();
            m_Per.Firstname = edFirstname.GetEditValue();
            m_Per.Middlename = edMiddlename.GetEditValue();
            m_Per.Lastname = edLastname.GetEditValue();
            m_Per.KnownAs = edKnownAs.GetEditValue();

            m_Per.Address1 = edAddress1.GetEditValue();
            m_Per.Address2 = edAddress2.GetEditValue();
            m_Per.Address3 = edAddress3.GetEditValue();
            m_Per.TownCity = edTownCity.GetEditValue();
            m_Per.County = edCounty.GetEditValue();
            m_Per.Postcode = edPostcode.GetEditValue();
            m_Per.Country = edCountry.GetEditValue();

            // Contact fields are taken from the editors' displayed Text, not from EditValue.
            m_Per.Email = this.edEmail.Text;
            m_Per.Telephone = this.edTelephone.Text;
            m_Per.WorkTel = this.edWorkTel.Text;
            m_Per.Mobile = this.edMobile.Text;
            m_Per.Fax = this.edFax.Text;
            m_Per.Webpage = this.edWebpage.Text;

            // Blank or whitespace text is stored as DBNull, not 0. For example, "30" stores the
            // spin value 30, and "" stores DBNull.
            m_Per.InvDueDays = !string.IsNullOrWhiteSpace(edInvDueDays.Text) ? (object)this.edInvDueDays.Value : DBNull.Value;

            // The consent panel writes into two separate value sets on the record, TVPer and
            // TVPerTemplates.
            m_consentUI.SaveToData(m_Per.TVPer);
            m_consentUI.SaveToData(m_Per.TVPerTemplates);

            m_Per.Notes = memoEdit1.GetEditValue();
        }


        /// <summary>
        /// Runs only after SaveRecord succeeds. Removing a consent template shows an OK warning and
        /// then closes. Adding one asks Yes/No with No as the default, and No returns without
        /// closing, though the save has already happened. Every other consent result closes
        /// straight away.
        /// </summary>
        public override void SaveAndClose() {
            if (SaveRecord()) {
                cPerConsentHelper.ConsentType consentType = m_ignoreConsentWarnings ? cPerConsentHelper.ConsentType.None : m_consentUI.detectGDPRCheckboxChange(m_Per.Category);
                switch (consentType) {
                    case cPerConsentHelper.ConsentType.SelectedToDeselected:
                        XtraMessageBox.Show("You are about to remove a Marketing Consent Capture Template!\n\nChange will not take effect until you have Saved this Record.", "Exiting without Saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case cPerConsentHelper.ConsentType.DeselectedToSelected:
                        if (XtraMessageBox.Show("You are about to add a Marketing Consent Capture Template!\n\nThis will not take effect until you have made the Consent UI Panel visible in this window.\n\nDo you want to continue?", "Exiting without Saving", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            return;
                        break;
                }

                BaseClose();
            }
        }


        /// <summary>
        /// The names are compared before SaveToRec copies the editors into m_Per; after that copy
        /// they would always match. The record is then written with DBSaveRec(true).
        /// </summary>
        protected override void OnBeforeSaveRecord() {
            m_nameChanged = m_Per.Firstname != edFirstname.GetEditValue() ||
                            m_Per.Middlename != edMiddlename.GetEditValue() ||
                            m_Per.Lastname != edLastname.GetEditValue();

            SaveToRec();

            this.m_Per.DBSaveRec(true);
        }


        /// <summary>
        /// After a name change, contacts in the accounts-contact category are skipped, as is any
        /// case where the allsExactly check on "Email" and the typed first and last names returns
        /// true. Otherwise, if the contact has a BookingID, every Acc_Ledger row whose BKID equals
        /// it gets Name set to the new Description.
        /// </summary>
        protected override void OnAfterSaveRecord() {
            if (m_nameChanged) {
                if (m_Per.Category == cPerCategories.eNONEHCPerCat_ACCOUNTSCONTACT || cGlobals.Val.allsExactly("Email", this.edFirstname.Text, this.edLastname.Text))
                    return;

                if (m_Per.BookingID != null)
                    cGlobals.Val.alterAllsWhere("Acc_Ledger", new cAlterAllItem("Name", this.m_Per.Description), "BKID", SQLAccess.SQLValue(m_Per.BookingID));
            }
        }


        /// <summary>
        /// Runs in this order: consent layout, tab visibility, due-days tooltip, links with the
        /// owner form, new-auxiliary presets, then dock panel setup. The presets are applied after
        /// the record is loaded, so they stay in the editors as unsaved changes.
        /// </summary>
        protected override void OnAfterLoadRecord() {
            m_consentUI.UpdateControlLayout();
            ResetInterface();

            edInvDueDays.ToolTip = cFormHelper.DefaultInvDueDaysToolTip("Patient");

            //Launching window
            frmContactDetails frmCD_Owner = OpenFormHelper.LaunchingWindow as frmContactDetails;
            if (frmCD_Owner != null) {
                frmCD_Owner.editor = this;
                this.OwnedBy = frmCD_Owner;
            }

            if (m_onShown_NewAuxPer) {
                this.edCategory.EditValue = cPerCategories.eNONEHCPerCat_ACCOUNTSCONTACT;
                this.edEmail.EditValue = m_onShown_NewAuxPerEmail;
            }

            this.DockHostHelper.InitDockPanel(this);
            this.DockHostHelper.UpdateDockableFormCommandStates(true);
        }


        public void UpdateConsentTabHeader() {
        }


        /// <summary>
        /// Previews the "Journal" report for the current record ID.
        /// </summary>
        protected override void PrintThisScreen() {
            object[] reportArgs = new object[] { this.CurRecordID };

            PSReport report = PSReport.CreateReport("Journal", reportArgs);
            report.ShowPreview();
        }


        public void RefreshJournal() {
        }


        public void RefreshAuxContacts() {
        }


        public override void OnChangeNotification(cChangeInfo[] Infos) {
        }


        /// <summary>
        /// Creates the popup and subscribes to its close event and its three command events.
        /// FormClosed clears m_companyPopup, so a closed popup is never reused.
        /// </summary>
        private void CreateCompanyPopup(long CompanyID) {
            m_companyPopup = new frmCompanyPopup(CompanyID);

            m_companyPopup.FormClosed += m_companyPopup_FormClosed;
            m_companyPopup.OnOpenCompanyRecord += new cOnCompanyPopupHandler(m_companyPopup_OnOpenCompanyRecord);
            m_companyPopup.OnClearCompany += new cOnCompanyPopupHandler(m_companyPopup_OnClearCompany);
            m_companyPopup.OnCopyDetails += new cOnCompanyPopupHandler(m_companyPopup_OnCopyDetails);
        }


        /// <summary>
        /// Sets the company on the record and refreshes the company buttons.
        /// </summary>
        private void SetCompanyID(long CompanyID) {
            m_Per.CompanyID = CompanyID;
            this.UpdateCompanyButtons();
        }


        /// <summary>
        /// Reuses the open popup by reloading it with the new company ID, or creates one if none is
        /// open. Either way, the popup is anchored to the company editor.
        /// </summary>
        private void ShowCompanyPopup(long CompanyID) {
            if (m_companyPopup == null)
                CreateCompanyPopup(CompanyID);
            else
                m_companyPopup.LoadData(CompanyID);

            m_companyPopup.OwnerControl = edCompany;
            m_companyPopup.PlacementControl = edCompany;
        }


        private void CloseCompanyPopup() {
            if (m_companyPopup != null)
                m_companyPopup.Close();
        }


        private void UpdateCompanyButtons() {
        }


        private void m_companyPopup_FormClosed(object sender, FormClosedEventArgs e) {
            m_companyPopup = null;
        }


        private void m_companyPopup_OnOpenCompanyRecord(object sender, EventArgs e) {
            OpenFormHelper.NewEditRecord("Company", m_Per.CompanyID);
        }


        private void m_companyPopup_OnClearCompany(object sender, EventArgs e) {
            this.SetCompanyID(0);
        }


        private void m_companyPopup_OnCopyDetails(object sender, EventArgs e) {
            this.CopyCompanyDetails();
        }


        /// <summary>
        /// Button index 1 opens the popup when a company is set (CompanyID &gt; 0), and otherwise
        /// closes any open popup. Index 2 sets CompanyID to 0 directly on the record.
        /// </summary>
        private void edCompany_ButtonClick(object sender, ButtonPressedEventArgs e) {
            switch (e.Button.Index) {
                case 1:
                    if (m_Per.CompanyID > 0)
                        ShowCompanyPopup(m_Per.CompanyID);
                    else
                        CloseCompanyPopup();
                    break;
                case 2: m_Per.CompanyID = 0; break;
            }
        }


        /// <summary>
        /// Loads the linked company and copies its town, county, country and telephone into the
        /// editors' Text. The record receives these values on the next WriteCtrlsToRec.
        /// </summary>
        private void CopyCompanyDetails() {
            cCmp oldCmp = new cCmp(m_Per.CompanyID);

            edTownCity.Text = oldCmp.TownCity;
            edCounty.Text = oldCmp.County;
            edCountry.Text = oldCmp.Country;
            edWorkTel.Text = oldCmp.Telephone;
        }


        private void edPortrait_ImageChanged(object sender, EventArgs e) {
            m_portraitChanged = true;
        }


        /// <summary>
        /// Only the button with ID 1 places a call. It passes the number text, the record and the
        /// company text.
        /// </summary>
        private void edTelephone_ButtonClick(object sender, ButtonPressedEventArgs e) {
            int num = e.Button.ID.ToInt();

            if (num == 1)
                cPSCall.PSCall(edTelephone.Text, m_Per, edCompany.Text, true, false);
        }


        private void edWorkTel_ButtonClick(object sender, ButtonPressedEventArgs e) {
            int num = e.Button.ID.ToInt();

            if (num == 1)
                cPSCall.PSCall(edWorkTel.Text, m_Per, edCompany.Text, true, false);
        }


        private void edMobile_ButtonClick(object sender, ButtonPressedEventArgs e) {
            int num = e.Button.ID.ToInt();

            if (num == 1)
                cPSCall.PSCall(edMobile.Text, m_Per, edCompany.Text, true, false);
        }


        /// <summary>
        /// Shared pattern with the other transaction buttons. Unsaved changes must be saved first,
        /// and Cancel aborts. If the record still has no ID afterwards, nothing opens. An owning
        /// frmContactDetails is closed through CloseButPromptWashout before the new form appears.
        /// </summary>
        private void bbiQuickTransaction_ItemClick(object sender, ItemClickEventArgs e) {
            if (this.HasChanges) {
                System.Windows.Forms.DialogResult dlgResult = XtraMessageBox.Show("This will save the Contact.  Continue?", "Quick Transaction", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);

                if (dlgResult != System.Windows.Forms.DialogResult.OK)
                    return;

                this.SaveRecord();
            }

            if (this.CurRecordID == 0)
                return;

            frmQuickTransaction frmTranForm = new frmQuickTransaction();

            // Mode 0 with every other ID 0 and an empty final string. This form, unlike the other
            // three, is shown with OpenFormHelper.Owner as its owner.
            frmTranForm.LoadForm(0, this.CurRecordID, 0, 0, 0, 0, "");

            if (Owner != null && Owner is frmContactDetails)
                (Owner as frmContactDetails).CloseButPromptWashout();

            frmTranForm.Show(OpenFormHelper.Owner);
        }


        private void bbiNewInvoice_ItemClick(object sender, ItemClickEventArgs e) {
            if (this.HasChanges) {
                var qdResult = XtraMessageBox.Show("This will save the Contact.  Continue?", "New Invoice", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (qdResult != DialogResult.OK)
                    return;

                SaveRecord();
            }
            if (CurRecordID == 0)
                return;

            frmQuickTransaction frmTranForm = new frmQuickTransaction();
            // Same flow as the quick transaction, but the form opens in NewInvoice mode and is
            // shown without an owner.
            frmTranForm.LoadForm((int)frmQuickTransaction.FormMode.NewInvoice, CurRecordID, 0, 0, 0, 0);

            if (Owner is frmContactDetails frmCD_Owner)
                frmCD_Owner.CloseButPromptWashout();

            frmTranForm.Show();
        }


        private void bbiNewPayment_ItemClick(object sender, ItemClickEventArgs e) {
            if (HasChanges) {
                var qdResult = XtraMessageBox.Show("This will save the Contact.  Continue?", "New Payment", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (qdResult != DialogResult.OK)
                    return;

                SaveRecord();
            }
            if (CurRecordID == 0)
                return;

            frmQuickTransaction frmTranForm = new frmQuickTransaction();
            frmTranForm.LoadForm((int)frmQuickTransaction.FormMode.NewPayment, CurRecordID, 0, 0, 0, 0);

            if (Owner is frmContactDetails frmCD_Owner)
                frmCD_Owner.CloseButPromptWashout();

            frmTranForm.Show();
        }


        private void bbiNewCreditNote_ItemClick(object sender, ItemClickEventArgs e) {
            if (HasChanges) {
                var qdResult = XtraMessageBox.Show("This will save the Contact.  Continue?", "New Credit Note", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (qdResult != DialogResult.OK)
                    return;

                SaveRecord();
            }
            if (CurRecordID == 0)
                return;

            frmQuickTransaction frmTranForm = new frmQuickTransaction();
            frmTranForm.LoadForm((int)frmQuickTransaction.FormMode.NewCreditNote, CurRecordID, 0, 0, 0, 0);

            if (Owner is frmContactDetails frmCD_Owner)
                frmCD_Owner.CloseButPromptWashout();

            frmTranForm.Show();
        }


        private void bbiNewQuote_ItemClick(object sender, ItemClickEventArgs e) {
            if (HasChanges) {
                var qdResult = XtraMessageBox.Show("This will save the Contact.  Continue?", "New Quote", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (qdResult != DialogResult.OK)
                    return;

                SaveRecord();
            }
            if (CurRecordID == 0)
                return;

            frmQuickTransaction frmTranForm = new frmQuickTransaction();
            frmTranForm.LoadForm((int)frmQuickTransaction.FormMode.NewQuote, CurRecordID, 0, 0, 0, 0);

            if (Owner is frmContactDetails frmCD_Owner)
                frmCD_Owner.CloseButPromptWashout();

            frmTranForm.Show();
        }


        /// <summary>
        /// ConvertToPerPat returns the new patient ID, or null, in which case nothing more happens.
        /// On Yes inside a frmContactAndPatientsFlipper, the flipper is washed out and the patient
        /// opens. On Yes elsewhere, the patient opens, a message confirms the conversion and this
        /// form's dock panel is removed. On No, only the confirmation appears.
        /// </summary>
        private void bbiConvertToPatient_ItemClick(object sender, ItemClickEventArgs e) {
            long? newContactPerID = m_Per.ConvertToPerPat();

            if (newContactPerID != null) {
                if (XtraMessageBox.Show("Open new Patient record?", cGlobals.Sys.glt_APP_UPPER, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    if (this.Owner is frmContactAndPatientsFlipper) {
                        (this.Owner as frmContactAndPatientsFlipper).Washout();
                        OpenFormHelper.Owner.NewEditRecord("Patient", newContactPerID.Value);
                    }
                    else {
                        OpenFormHelper.Owner.NewEditRecord("Patient", newContactPerID.Value);
                        XtraMessageBox.Show("Contact record converted to patient record!", cGlobals.Sys.glt_APP_UPPER, MessageBoxButtons.OK, MessageBoxIcon.None);
                        DevExpress.XtraBars.Docking.DockPanel dockPanel = DockHostHelper.FindDockPanel(this);
                        dockPanel.DockManager.RemoveFloatingPageViaDrag(dockPanel);
                    }
                }
                else {
                    XtraMessageBox.Show("Contact record converted to patient record!", cGlobals.Sys.glt_APP_UPPER, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
        }


        /// <summary>
        /// The duplicate is labelled with the first and last names joined by a space. On success, a
        /// data-change notice is sent for m_Per.ID, and that same ID is opened if the user answers
        /// Yes (the default is No).
        /// </summary>
        private void bbiDuplicateRecord_ItemClick(object sender, ItemClickEventArgs e) {
            if (m_Per.DBDuplicateRec(false, this.edFirstname.Text + " " + edLastname.Text)) {
                //Send message to update other windows
                cGlobals.DataChangeNotification.Notify((int)ClinicAppMessageEnums.cMsgIDEnum.m_MsgID_DataChange, new cChangeInfo("Per", m_Per.ID));

                if (XtraMessageBox.Show("Record duplicated as new\n\nDo you want to open the new record?", "Duplicate Record", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    OpenFormHelper.Owner.NewEditRecord("Per", m_Per.ID);
            }
            else {
                XtraMessageBox.Show("Error duplicating record\n\n(Full details have been logged)", "Duplicate Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// After a confirmation that defaults to No, the user picks another active contact. The
        /// current ID is excluded and the list is prefilled with this contact's search string. The
        /// chosen ID must come back as a long.
        /// </summary>
        private void bbiMergeRecord_ItemClick(object sender, ItemClickEventArgs e) {
            if (XtraMessageBox.Show("This will assign all records against this contact over to another contact record.\n\nNO RECORDS WILL BE DELETED!\n\nDue to the volume of records that could be changed, this action CAN NOT BE UNDONE!\n\nDo you still want to continue?", "Merge Records", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                object result = cSelectHelper.SelectFromView("Per", cPerCategories.wldPer_Active, new cRangedIntFilter("ID", cGlobals.Val.CMPNe, true, this.CurRecordID, false, 0), DevExpress.XtraGrid.Views.Grid.DataController.CreateGroupRowFilter(m_Per.SearchString, false), false);
                if (result is long) {
                    cPer toPer = new cPer((long)result);

                    // Ledger, diary and history rows get both PerID and the Patient name of the
                    // chosen contact. Contact methods get PerID only. The diary is matched on its
                    // Patper column, and this contact's own record is left unchanged.
                    string updateString = "PerID = " + SQLAccess.SQLValue(toPer.ID) + ", Patient = " + SQLAccess.SQLValue(toPer.Description);

                    cGlobals.Val.alterAllWhere("Acc_Ledger", updateString, "PerID", cGlobals.Val.CMPEq, (int)m_Per.ID);

                    cGlobals.Val.alterAllWhere("diary", updateString, "Patper", cGlobals.Val.CMPEq, (int)m_Per.ID);

                    cGlobals.Val.alterAllWhere("History", updateString, "PerID", cGlobals.Val.CMPEq, (int)m_Per.ID);

                    cGlobals.Val.alterAllWhere("PerContactMethods", "PerID = " + SQLAccess.SQLValue(toPer.ID), "PerID", cGlobals.Val.CMPEq, (int)m_Per.ID);
                }
            }
        }


        /// <summary>
        /// Opens the Healthcode import/export with the email text currently in the editor.
        /// </summary>
        private void bbiHealthcode_ItemClick(object sender, ItemClickEventArgs e) {
            ucHealthcodeImportExport ucHC = new ucHealthcodeImportExport();

            ucHC.ShowHealthcode(this.edEmail.Text);
        }


        private void xtraTabControl1_SelectedPageChanging(object sender, TabPageChangingEventArgs e) {
        }
        

        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
        }


        /// <summary>
        /// Reads this contact's open invoices (Type 'I', non-zero totNet), newest ID first. With no
        /// rows the panel is hidden and the menu is left untouched.
        /// </summary>
        private void UpdateOtherInvoicesPanel() {
            var tv = cGlobals.Dbms.getTableValuesStr("Acc_Ledger", ",, totNet, ID", "Type='I' and PerID=" + SQLAccess.SQLValue(m_Per.ID) + " and totNet<>0 and " + SQLAccess.Ledger.OpenFilter, "ID desc");
            if (tv.NumRows == 0) {
                infoOtherInvoices.Visible = false;
                return;
            }

            cFormHelper.DefaultInvoicePendingAlert(infoOtherInvoices, tv.Table, "totNet", 2, 1);

            cmsOtherInvoices.Items.Clear();
            // At most three menu items, whose text comes from column 2 (totNet) and whose ID comes
            // from column 3. The third item becomes "LOAD ALL" only when there are more than three
            // rows. For example, 5 rows give two amounts plus LOAD ALL, and 3 rows give three
            // amounts.
            for (int i = 0; i < Math.Min(3, tv.NumRows); i++) {
                string text = (i == 2 && tv.NumRows > 3) ? "********** LOAD ALL **********" : AccountsTotalsHelper.CurrencyStr(tv.TableRowAsDoubleArray(i)[2]);
                cmsOtherInvoices.Items.Add(text, null, mi_OtherInvoiceClick).Tag = (LinkText: text, ID: tv.TableRowAsInt64(i)[3]);
            }
        }


        /// <summary>
        /// Pops the invoice menu up at the panel's link button.
        /// </summary>
        private void infoOtherInvoices_OnLinkClicked(object sender, string LinkText) {
            cmsOtherInvoices.Show(infoOtherInvoices, infoOtherInvoices.LinkButtonRectangle);
        }


        /// <summary>
        /// A data-change notice for this contact goes out before anything opens. The tuple's values
        /// are read back as values[0] (LinkText) and values[1] (ID).
        /// </summary>
        private void mi_OtherInvoiceClick(object sender, EventArgs e) {
            cGlobals.DataChangeNotification.Notify((int)ClinicAppMessageEnums.cMsgIDEnum.m_MsgID_DataChange, new cChangeInfo("Per", m_Per.ID));

            object tag = (sender as ToolStripItem).Tag;
            object[] values = tag.GetType().GetValues(tag, new string[1] { "LinkText" });

            // Matched case-insensitively, LOAD ALL opens the ledger view for this contact with the
            // search-type and charge-end-date filters at their defaults. Any other item opens the
            // one ledger row by its ID.
            if (values[0].Str().Equals("********** LOAD ALL **********", StringComparison.OrdinalIgnoreCase)) {
                var filterDict = new Dictionary<string, string>() {
                    { cLedgerFiltering.cLedgerFilter.srch_type.Code,     cLedgerFiltering.cLedgerFilter.srch_type.defVal },
                    { cLedgerFiltering.cLedgerFilter.ChargeEndDate.Code, cLedgerFiltering.cLedgerFilter.ChargeEndDate.defVal }
                };

                OpenFormHelper.Owner.NewViewRecord("Acc_Ledger", (long)this.CurRecordID, 0, 0, "Search: Invoices", true, null, JSONFilterHelper.ObtainFilterString(filterDict));
            }
            else {
                OpenFormHelper.Owner.NewEditRecord("Acc_Ledger", values[1].Int64());
            }
        }


        /// <summary>
        /// Same scheme as the invoices panel, but for charges: Type 'C', non-zero totNet, the
        /// open-yard condition, an error icon, up to four items, and "VIEW ALL" as the fourth when
        /// there are more than four rows.
        /// </summary>
        private void UpdatePendingChargesPanel() {
            var tv = cGlobals.Dbms.getTableValuesStr("Acc_Ledger", ",,totNet,ID", "PerID=" + SQLAccess.SQLValue(m_Per.ID) + " and Type='C' and totNet<>0 and " + SQLAccess.Ledger.getOpenYardCondition(), "ID desc");

            if (tv.NumRows == 0) {
                infoCharges.Visible = false;
                return;
            }

            cFormHelper.DefaultInvoicePendingAlert(infoCharges, tv.Table, "totNet", 3, 1);

            infoCharges.LinkButtonImage = SystemIcons.Error.ToBitmap();

            cmsPendingCharges.Items.Clear();
            for (int i = 0; i < Math.Min(4, tv.NumRows); i++) {
                string text = i == 3 && tv.NumRows > 4 ? "********** VIEW ALL **********" : AccountsTotalsHelper.CurrencyStr(tv.TableRowAsDoubleArray(i)[2]);
                cmsPendingCharges.Items.Add(text, null, mi_PendingChargeClick).Tag = (LinkText: text, ID: tv.TableRowAsInt64(i)[3]);
            }
        }


        /// <summary>
        /// Pops the pending-charges menu up at the panel's link button.
        /// </summary>
        private void infoCharges_OnLinkClicked(object sender, string LinkText) {
            cmsPendingCharges.Show(infoCharges, infoCharges.LinkButtonRectangle);
        }


        /// <summary>
        /// The panel is made visible first so that an earlier hide is undone, then hidden again if
        /// all five counts are 0. Only non-void quotes for this PerID are counted. Rows with
        /// inAccount = 2 count as estimates, and only at Status 0. Status 0 to 3 split the other
        /// rows into pending, invoiced, paid in advance and unsuccessful.
        /// </summary>
        private void UpdateQuotesPanel() {
            string accountEquivalence = $"PerID = {m_Per.ID}";
            infoQuotes.Visible = true;

            int quoteCount     = cGlobals.Dbms.getRecordCount("Quotes", $"Status = 0 AND Void = 0 AND inAccount <> 2 AND ({accountEquivalence}) ");
            int invEstCount    = cGlobals.Dbms.getRecordCount("Quotes", $"Status = 0 AND Void = 0 AND inAccount =  2 AND ({accountEquivalence}) ");
            int invoicedCount  = cGlobals.Dbms.getRecordCount("Quotes", $"Status = 1 AND Void = 0 AND inAccount <> 2 AND ({accountEquivalence}) ");
            int acceptedCount  = cGlobals.Dbms.getRecordCount("Quotes", $"Status = 2 AND Void = 0 AND inAccount <> 2 AND ({accountEquivalence}) ");
            int nonAcceptCount = cGlobals.Dbms.getRecordCount("Quotes", $"Status = 3 AND Void = 0 AND inAccount <> 2 AND ({accountEquivalence}) ");

            PSCodeFirmness pendingQuotes = new PSCodeFirmness();
            PSCodeFirmness invResults    = new PSCodeFirmness();

            // Pending quotes and estimates go into pendingQuotes, and the other three groups go
            // into invResults. Each non-empty group gets a singular or plural subtitle followed by
            // its rows. For example, 2 pending quotes give "Pending Quotations".
            if (quoteCount >= 1) {
                pendingQuotes.AddSubTitle(quoteCount == 1 ? "Pending Quotation" : "Pending Quotations");
                // Each row selects three labelled text columns joined with || and the quote ID,
                // oldest QuoteDate first. The WHERE clause repeats the filter of the matching
                // count.
                pendingQuotes.AddDB_Row($"select 'Quote Date: '||\"QuoteDate\", 'Total Incl. Tax: '||\"ExclusiveTotTax\", 'Ref: '||\"RefNo\", \"ID\" from \"Quotes\" where \"Status\" = 0 AND \"Void\" = 0 AND \"inAccount\" <> 2 AND ({accountEquivalence}) order by \"QuoteDate\";" );
            }

            if (invEstCount >= 1) {
                pendingQuotes.AddSubTitle(invEstCount == 1 ? "Pending Invoice Estimate" : "Pending Invoice Estimates");
                pendingQuotes.AddDB_Row($"select 'Quote Date: '||\"QuoteDate\", 'Total Incl. Tax: '||\"ExclusiveTotTax\", 'Ref: '||\"RefNo\", \"ID\" from \"Quotes\" where \"Status\" = 0 AND \"Void\" = 0 AND \"inAccount\" =  2 AND ({accountEquivalence}) order by \"QuoteDate\";" );
            }

            if (invoicedCount >= 1) {
                invResults.AddSubTitle(invoicedCount == 1 ? "Invoiced Quotation" : "Invoiced Quotations");
                invResults.AddDB_Row($"select 'Quote Date: '||\"QuoteDate\", 'Total Incl. Tax: '||\"ExclusiveTotTax\", 'Ref: '||\"RefNo\", \"ID\" from \"Quotes\" where \"Status\" = 1 AND \"Void\" = 0 AND \"inAccount\" <> 2 AND ({accountEquivalence}) order by \"QuoteDate\";" );
            }

            if (acceptedCount >= 1) {
                invResults.AddSubTitle(acceptedCount == 1 ? "Paid in Advance" : "Paid in Advance");
                invResults.AddDB_Row($"select 'Quote Date: '||\"QuoteDate\", 'Total Incl. Tax: '||\"ExclusiveTotTax\", 'Ref: '||\"RefNo\", \"ID\" from \"Quotes\" where \"Status\" = 2 AND \"Void\" = 0 AND \"inAccount\" <> 2 AND ({accountEquivalence}) order by \"QuoteDate\";" );
            }

            if (nonAcceptCount >= 1) {
                invResults.AddSubTitle(nonAcceptCount == 1 ? "Unsuccessful Quotation" : "Unsuccessful Quotations");
                invResults.AddDB_Row($"select 'Quote Date: '||\"QuoteDate\", 'Total Incl. Tax: '||\"ExclusiveTotTax\", 'Ref: '||\"RefNo\", \"ID\" from \"Quotes\" where \"Status\" = 3 AND \"Void\" = 0 AND \"inAccount\" <> 2 AND ({accountEquivalence}) order by \"QuoteDate\";" );
            }

            int invCount = quoteCount + invEstCount + invoicedCount + acceptedCount + nonAcceptCount;

            if (invCount == 0) {
                infoQuotes.Visible = false;
                return;
            }

            // A click on the panel link pops the pendingQuotes content up in cmsQuotesPending at
            // the link button.
            infoQuotes.OnLinkClicked += (object sender, string e) => pendingQuotes.PopupMenu(cmsQuotesPending, infoQuotes.LinkButtonRectangle);
            infoQuotes.DefaultAlertState();
        }


        /// <summary>
        /// Shows the pending-quotes menu at the panel's link button.
        /// </summary>
        private void infoQuotes_OnLinkClicked(object sender, string LinkText) {
            cmsQuotesPending.Show(infoQuotes, infoQuotes.LinkButtonRectangle);
        }


        /// <summary>
        /// Like mi_OtherInvoiceClick, but "VIEW ALL" opens the ledger view with only the
        /// search-type filter.
        /// </summary>
        private void mi_PendingChargeClick(object sender, EventArgs e) {
            cGlobals.DataChangeNotification.Notify((int)ClinicAppMessageEnums.cMsgIDEnum.m_MsgID_DataChange, new cChangeInfo("Per", m_Per.ID));

            object tag = (sender as ToolStripItem).Tag;
            object[] values = tag.GetType().GetValues(tag, new string[1] { "LinkText" });

            if (values[0].Str().Equals("********** VIEW ALL **********", StringComparison.OrdinalIgnoreCase)) {
                var filterDict = new Dictionary<string,string>() {
                    { cLedgerFiltering.cLedgerFilter.srch_type.Code, cLedgerFiltering.cLedgerFilter.srch_type.defVal }
                };

                OpenFormHelper.Owner.NewViewRecord("Acc_Ledger", (long)this.CurRecordID, 0, 0, "Search: Invoices", true, null, JSONFilterHelper.ObtainFilterString(filterDict));
            }
            else {
                OpenFormHelper.Owner.NewEditRecord("Acc_Ledger", values[1].Int64());
            }
        }


        /// <summary>
        /// "VIEW ALL" opens this contact's quotes view with an empty filter string. Any other item
        /// opens the quote whose ID is in the tag.
        /// </summary>
        private void mi_QuoteClick(object sender, EventArgs e) {
            cGlobals.DataChangeNotification.Notify((int)ClinicAppMessageEnums.cMsgIDEnum.m_MsgID_DataChange, new cChangeInfo("Per", m_Per.ID));

            object tag = (sender as ToolStripItem).Tag;
            object[] values = tag.GetType().GetValues(tag, new string[1] { "LinkText" });

            if (values[0].Str().Equals("********** VIEW ALL **********", StringComparison.OrdinalIgnoreCase)) {
                OpenFormHelper.Owner.NewViewRecord("Quotes", (long)this.CurRecordID, 0, 0, "Search: Quotes", true, null, "");
            }
            else {
                OpenFormHelper.Owner.NewEditRecord("Quotes", values[1].Int64());
            }
        }


        private void FinancesGridFrame_UpdateHeader(object sender, EventArgs e) {
        }


        /// <summary>
        /// If the record's Email holds the literal text "Email", it is blanked. Only m_Per changes
        /// here, not the editor.
        /// </summary>
        private void edName_Leave(object sender, EventArgs e) {
            if (m_Per.Email == "Email")
                m_Per.Email = "";
        }


        /// <summary>
        /// If Address1 on the record holds the literal text "Email Address", it is blanked on the
        /// record.
        /// </summary>
        private void edAddress_Leave(object sender, EventArgs e) {
            if (m_Per.Address1 == "Email Address")
                m_Per.Address1 = "";
        }


        /// <summary>
        /// Button index 0 replaces the code text with the result of evaluating the "Per.Code" field
        /// for this form.
        /// </summary>
        private void edCode_Properties_ButtonClick(object sender, ButtonPressedEventArgs e) {
            if (e.Button.Index == 0) {
                edCode.Text = MagicFormulaHelper.EvaluateField(tabMagicFunctions, "Per.Code", this, false);
            }
        }


        /// <summary>
        /// Previews the "AccountCharges" report for this contact, owned by OpenFormHelper.Owner.
        /// </summary>
        private void lbLinkCharges_Click(object sender, EventArgs e) {
            object[] reportArgs = new object[] { this.m_Per.ID };

            PSReport report = PSReport.CreateReport("AccountCharges", reportArgs);
            report.ShowPreview(OpenFormHelper.Owner);
        }


        /// <summary>
        /// Passes the form kind, the record and the notes editor to the payment helper.
        /// </summary>
        private void bbiProcessPayment_ItemClick(object sender, ItemClickEventArgs e) {
            cPaymentHelper.ProcessPayment(cPaymentHelper.consumerForm.EditorContact, this.m_Per, memoEdit1);
        }
    }
}
