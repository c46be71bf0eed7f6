using System;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

namespace ClinicOffice
{
    // The patient editor's controls (its first-commit file has their fields and no InitializeComponent):
    // the name above tabs Name fields, Address, Info, Finances, Documents and Appointments, each a column of
    // captioned edits.
    public partial class frmEditorPatient
    {
        private MyLabelInvDueDays invDueDays;
        private MemoEdit edNotes;
        private DevExpress.XtraGrid.GridControl m_gridAppsCtrl;
        private MyGridView m_gridAppsView;
        private Panel dockHost1;
        private TabControl dockSidebarControl1;
        private Panel pnlName;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControl1 = new LayoutControl { Dock = DockStyle.Fill, Name = "layoutControl1" };
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl { Dock = DockStyle.Fill, Name = "xtraTabControl1" };
            xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage("Name fields");
            pnlName = new Panel { Dock = DockStyle.Top, Height = 230, Name = "pnlName" };
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage("Address");
            xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage("Info");
            xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage("Finances");
            xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage("Documents");
            m_docsAndFiles = new ucDocsAndFiles { Dock = DockStyle.Fill };
            xtraTabPage4.Controls.Add(m_docsAndFiles);
            xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage("Appointments");
            xtraTabControl1.TabPages.AddRange(new TabPage[] { xtraTabPage1, xtraTabPage2, xtraTabPage3, xtraTabPage4, xtraTabPage5, xtraTabPage6 });
            layoutControl1.Controls.Add(xtraTabControl1);
            layoutControl1.Controls.Add(pnlName);
            dockManager1 = new DevExpress.XtraBars.Docking.DockManager(components) { Form = this };
            dockHost1 = new Panel { Dock = DockStyle.Right, Width = 0, Name = "dockHost1" };
            dockSidebarControl1 = new TabControl { Dock = DockStyle.Fill, Name = "dockSidebarControl1" };
            layoutControlGroup1 = new LayoutControlGroup { Name = "layoutControlGroup1" };
            layoutGroupName = new LayoutControlGroup { Name = "layoutGroupName", Text = "Name" };
            layoutGroupCustom = new LayoutControlGroup { Name = "layoutGroupCustom", Text = "Custom fields" };

            // Name
            edCode = new ButtonEdit { Name = "edCode" };
            edCode.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Plus));
            edTitle = new TextEdit { Name = "edTitle" };
            edFirstname = new TextEdit { Name = "edFirstname" };
            edMiddlename = new TextEdit { Name = "edMiddlename" };
            edLastname = new TextEdit { Name = "edLastname" };
            edKnownAs = new TextEdit { Name = "edKnownAs" };
            edCompany = new ButtonEdit { Name = "edCompany", ReadOnly = true };
            edCompany.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.OK), new EditorButton(ButtonPredefines.Close), new EditorButton(ButtonPredefines.Delete) });
            edPortrait = new PictureEdit { Name = "edPortrait", Size = new Size(120, 140) };
            lciCode = Item(pnlName, "Code", edCode);
            layoutControlItem1 = Item(pnlName, "Title", edTitle);
            layoutControlItem2 = Item(pnlName, "First name", edFirstname);
            layoutControlItem3 = Item(pnlName, "Middle name", edMiddlename);
            layoutControlItem4 = Item(pnlName, "Last name", edLastname);
            layoutControlItem20 = Item(pnlName, "Known as", edKnownAs);
            layoutControlItem18 = Item(pnlName, "Company", edCompany);
            edPortrait.Location = new Point(400, 12);
            pnlName.Controls.Add(edPortrait);

            // Address
            edAddress1 = new TextEdit { Name = "edAddress1" };
            edAddress2 = new TextEdit { Name = "edAddress2" };
            edAddress3 = new TextEdit { Name = "edAddress3" };
            edTownCity = new TextEdit { Name = "edTownCity" };
            edCounty = new TextEdit { Name = "edCounty" };
            edPostcode = new ButtonEdit { Name = "edPostcode" };
            edCountry = new TextEdit { Name = "edCountry" };
            edTelephone = new ButtonEdit { Name = "edTelephone" };
            edTelephone.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Forward), new EditorButton(ButtonPredefines.Redo) });
            edWorkTel = new ButtonEdit { Name = "edWorkTel" };
            edMobile = new ButtonEdit { Name = "edMobile" };
            edMobile.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Forward), new EditorButton(ButtonPredefines.Redo) });
            edFax = new TextEdit { Name = "edFax" };
            edEmail = new ButtonEdit { Name = "edEmail" };
            edWebpage = new HyperLinkEdit { Name = "edWebpage" };
            memoEdit1 = new MemoEdit { Name = "memoEdit1", Height = 90 };
            ucPostcodeLookup1 = new PSLoqate.ucPostcodeLookup { Visible = false };
            layoutControlItem5 = Item(xtraTabPage1, "Address", edAddress1);
            layoutControlItem7 = Item(xtraTabPage1, "", edAddress2);
            layoutControlItem24 = Item(xtraTabPage1, "", edAddress3);
            layoutControlItem6 = Item(xtraTabPage1, "Town/City", edTownCity);
            layoutControlItem8 = Item(xtraTabPage1, "County", edCounty);
            lciLoqate = Item(xtraTabPage1, "Postcode", edPostcode);
            layoutControlItem9 = Item(xtraTabPage1, "Country", edCountry);
            layoutControlItem12 = Item(xtraTabPage1, "Telephone", edTelephone);
            layoutControlItem13 = Item(xtraTabPage1, "Work tel.", edWorkTel);
            layoutControlItem14 = Item(xtraTabPage1, "Mobile", edMobile);
            layoutControlItem15 = Item(xtraTabPage1, "Fax", edFax);
            layoutControlItem16 = Item(xtraTabPage1, "Email", edEmail);
            layoutControlItem17 = Item(xtraTabPage1, "Web page", edWebpage);
            layoutControlItem21 = Item(xtraTabPage1, "Address as written", memoEdit1);

            // Info
            edSex = new ComboBoxEdit { Name = "edSex" };
            edSex.Properties.Items.AddRange(new object[] { 'M', 'F' });
            edDOB = new DateEdit { Name = "edDOB", ShowCheckBox = true, Format = DateTimePickerFormat.Short };
            labelDOB1 = new MyLabelDOB { AutoSize = true };
            edRegistrationDate = new DateEdit { Name = "edRegistrationDate", ShowCheckBox = true, Format = DateTimePickerFormat.Short };
            edPatCategory = List("PatCategory");
            edWeight = new TextEdit { Name = "edWeight" };
            edHeight = new TextEdit { Name = "edHeight" };
            edPractitioner = Lookup("edPractitioner", SQL.Table("SELECT id, name FROM staff ORDER BY name"));
            edGP = new MyPerLookupEdit { Name = "edGP" };
            edFamilyHead = new MyPerLookupEdit { Name = "edFamilyHead" };
            edOccupation = List("Occupation");
            edRefByPerson = new MyPerLookupEdit { Name = "edRefByPerson" };
            edReferredBy = List("ReferredBy");
            edIsContact = new CheckEdit { Name = "edIsContact", Text = "Also a contact" };
            edClinic = Lookup("edClinic", SQL.Table("SELECT id, name FROM clinic ORDER BY name"));
            edNotes = new MemoEdit { Name = "edNotes", Height = 60 };
            layoutControlItem22 = Item(xtraTabPage2, "Sex", edSex);
            lciDOB = Item(xtraTabPage2, "Date of birth", edDOB);
            Item(xtraTabPage2, "", labelDOB1);
            layoutControlItem23 = Item(xtraTabPage2, "Registered", edRegistrationDate);
            layoutControlItem25 = Item(xtraTabPage2, "Category", edPatCategory);
            layoutControlItem26 = Item(xtraTabPage2, "Weight", edWeight);
            layoutControlItem27 = Item(xtraTabPage2, "Height", edHeight);
            layoutControlItem32 = Item(xtraTabPage2, "Practitioner", edPractitioner);
            layoutControlItem33 = Item(xtraTabPage2, "GP", edGP);
            layoutControlItem31 = Item(xtraTabPage2, "Family head", edFamilyHead);
            layoutControlItem35 = Item(xtraTabPage2, "Occupation", edOccupation);
            layoutControlItem34 = Item(xtraTabPage2, "Referred by (person)", edRefByPerson);
            layoutControlItem10 = Item(xtraTabPage2, "Referred by", edReferredBy);
            layoutControlItem11 = Item(xtraTabPage2, "", edIsContact);
            layoutControlItem43 = Item(xtraTabPage2, "Clinic", edClinic);
            layoutControlItem44 = Item(xtraTabPage2, "Notes", edNotes);
            layoutGroupCustom.AddItem(layoutControlItem10);

            // Finances
            edInvoiceRecipient = new MyPerLookupEdit { Name = "edInvoiceRecipient" };
            edMaritalStatus = List("MaritalStatus");
            edInsuranceCo = new MyPerLookupEdit { Name = "edInsuranceCo" };
            edInsuranceRef = new TextEdit { Name = "edInsuranceRef" };
            edPatientStatus = List("PatStatus");
            edRespParty = new MyPerLookupEdit { Name = "edRespParty" };
            edDiscountPercent = new SpinEdit { Name = "edDiscountPercent", DecimalPlaces = 2 };
            edInvDueDays = new SpinEdit { Name = "edInvDueDays", Minimum = -365, Maximum = 365 };
            invDueDays = new MyLabelInvDueDays { AutoSize = true };
            labelAccBalance1 = new MyLabelAccBalance { AutoSize = true };
            cbConsent = new CheckEdit { Name = "cbConsent", Text = "Consent given" };
            infoQuotes = new DraraTix.InfoPanel { Visible = false, AllowHtmlString = true };
            infoCharges = new DraraTix.InfoPanel { Visible = false, AllowHtmlString = true };
            infoOtherInvoices = new DraraTix.InfoPanel { Visible = false, AllowHtmlString = true };
            layoutControlItem28 = Item(xtraTabPage3, "Invoice recipient", edInvoiceRecipient);
            layoutControlItem42 = Item(xtraTabPage3, "Marital status", edMaritalStatus);
            layoutControlItem36 = Item(xtraTabPage3, "Insurer", edInsuranceCo);
            layoutControlItem37 = Item(xtraTabPage3, "Insurance ref.", edInsuranceRef);
            layoutControlItem40 = Item(xtraTabPage3, "Patient status", edPatientStatus);
            layoutControlItem38 = Item(xtraTabPage3, "Responsible party", edRespParty);
            layoutControlItem39 = Item(xtraTabPage3, "Discount %", edDiscountPercent);
            layoutControlItem41 = Item(xtraTabPage3, "Invoices due in", edInvDueDays);
            Item(xtraTabPage3, "", invDueDays);
            layoutControlItem47 = Item(xtraTabPage3, "", labelAccBalance1);
            lciConsent = Item(xtraTabPage3, "", cbConsent);
            layoutControlItem30 = Item(xtraTabPage3, "Quotes", infoQuotes);
            layoutControlItem46 = Item(xtraTabPage3, "Charges", infoCharges);
            layoutControlItem29 = Item(xtraTabPage3, "Other invoices", infoOtherInvoices);
            cmsQuotesPending = new ContextMenuStrip(components);
            cmsQuotesInvoiced = new ContextMenuStrip(components);
            cmsOtherInvoices = new ContextMenuStrip(components);

            // Appointments
            m_gridAppsCtrl = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill, ReadOnly = true };
            m_gridAppsView = new MyGridView();
            m_gridAppsCtrl.MainView = m_gridAppsView;
            m_gridAppsView.GridControl = m_gridAppsCtrl;
            xtraTabPage5.Controls.Add(m_gridAppsCtrl);

            // Events
            edTitle.Leave += edName_Leave;
            edFirstname.Leave += edName_Leave;
            edLastname.Leave += edName_Leave;
            foreach (Control c in new Control[] { edAddress1, edAddress2, edAddress3, edTownCity, edCounty, edPostcode, edCountry })
                c.Leave += edAddress_Leave;
            edTelephone.ButtonClick += edTelephone_ButtonClick;
            edWorkTel.ButtonClick += edWorkTel_ButtonClick;
            edMobile.ButtonClick += edMobile_ButtonClick;
            edCode.ButtonClick += edCode_Properties_ButtonClick;
            edCode.KeyPress += edCode_KeyPress;
            edCompany.ButtonClick += edCompany_ButtonClick;
            edPortrait.ImageChanged += edPortrait_ImageChanged;
            edDOB.ValueChanged += edDOB_EditValueChanged;
            infoQuotes.OnLinkClicked += infoQuotes_OnLinkClicked;
            infoCharges.OnLinkClicked += infoCharges_OnLinkClicked;
            infoOtherInvoices.OnLinkClicked += infoOtherInvoices_OnLinkClicked;

            ClientSize = new Size(900, 760);
            Controls.Add(layoutControl1);
            Controls.Add(dockHost1);
            layoutControl1.BringToFront();
            Name = "frmEditorPatient";
            Text = "Patient";
            SetupParts();
            SetupLayoutControl(layoutControl1, "per");
        }
    }
}
