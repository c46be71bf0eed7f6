using System;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;

namespace ClinicOffice
{
    // The contact editor's controls (its first-commit file has their fields and no InitializeComponent):
    // the Details page (name, address, contact numbers, category and clinic, billing, notes), and the
    // pages that show only for a saved contact when the account look-up option is on.
    public partial class frmEditorContact
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControl1 = new LayoutControl { Dock = DockStyle.Fill, Name = "layoutControl1" };
            xtraTabControl1 = new XtraTabControl { Dock = DockStyle.Bottom, Height = 120, Name = "xtraTabControl1" };
            xtraTabPage1 = new XtraTabPage("Details") { AutoScroll = true };
            xtraTabPage2 = new XtraTabPage("Invoices");
            xtraTabPage3 = new XtraTabPage("Payments");
            xtraTabPage4 = new XtraTabPage("Quotes");
            xtraTabPage5 = new XtraTabPage("Documents");
            xtraTabControl1.TabPages.AddRange(new TabPage[] { xtraTabPage2, xtraTabPage3, xtraTabPage4, xtraTabPage5 });
            Panel details = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "pnlDetails" };
            dockManager1 = new DevExpress.XtraBars.Docking.DockManager(components);
            layoutControlGroup1 = new LayoutControlGroup { Name = "layoutControlGroup1" };
            layoutGroupName = new LayoutControlGroup { Name = "layoutGroupName", Text = "Name" };
            layoutGroupAddress = new LayoutControlGroup { Name = "layoutGroupAddress", Text = "Address" };
            layoutGroupAddressFields = new LayoutControlGroup { Name = "layoutGroupAddressFields" };
            layoutGroupContactFields = new LayoutControlGroup { Name = "layoutGroupContactFields", Text = "Contact" };
            layoutGroupMoreDetails = new LayoutControlGroup { Name = "layoutGroupMoreDetails", Text = "More details" };
            layoutGroupNotepad = new LayoutControlGroup { Name = "layoutGroupNotepad", Text = "Notepad" };
            lcgBilling = new LayoutControlGroup { Name = "lcgBilling", Text = "Billing" };
            emptySpaceItem1 = new EmptySpaceItem();
            emptySpaceItem2 = new EmptySpaceItem();
            emptySpaceItem3 = new EmptySpaceItem();

            edCode = new ButtonEdit { Name = "edCode" };
            edCode.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Plus));
            edTitle = new TextEdit { Name = "edTitle" };
            edFirstname = new TextEdit { Name = "edFirstname" };
            edMiddlename = new TextEdit { Name = "edMiddlename" };
            edLastname = new TextEdit { Name = "edLastname" };
            edKnownAs = new TextEdit { Name = "edKnownAs" };
            edCompany = new ButtonEdit { Name = "edCompany", ReadOnly = true };
            edCompany.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.OK), new EditorButton(ButtonPredefines.Close), new EditorButton(ButtonPredefines.Delete) });
            edPortrait = new PictureEdit { Name = "edPortrait", Size = new Size(120, 140), Location = new Point(400, 12) };
            edAddress1 = new TextEdit { Name = "edAddress1" };
            edAddress2 = new TextEdit { Name = "edAddress2" };
            edAddress3 = new TextEdit { Name = "edAddress3" };
            edTownCity = new TextEdit { Name = "edTownCity" };
            edCounty = new TextEdit { Name = "edCounty" };
            edPostcode = new ButtonEdit { Name = "edPostcode" };
            edCountry = new TextEdit { Name = "edCountry" };
            ucPostcodeLookup1 = new PSLoqate.ucPostcodeLookup { Visible = false };
            edTelephone = Phone("edTelephone");
            edWorkTel = Phone("edWorkTel");
            edMobile = Phone("edMobile");
            edFax = new TextEdit { Name = "edFax" };
            edEmail = new ButtonEdit { Name = "edEmail" };
            edWebpage = new HyperLinkEdit { Name = "edWebpage" };
            edCategory = List("ConCategory");
            edStatus = List("ConStatus");
            edOccupation = List("Occupation");
            edStaff = Lookup("edStaff", SQL.Table("SELECT id, name FROM staff ORDER BY name"));
            edClinic = Lookup("edClinic", SQL.Table("SELECT id, name FROM clinic ORDER BY name"));
            edInvDueDays = new SpinEdit { Name = "edInvDueDays", Minimum = -365, Maximum = 365 };
            memoEdit1 = new MemoEdit { Name = "memoEdit1", Height = 90 };
            m_consentUI = new ucConsentUI { Visible = false };
            infoQuotes = new DraraTix.InfoPanel { Visible = false };
            infoCharges = new DraraTix.InfoPanel { Visible = false };
            infoOtherInvoices = new DraraTix.InfoPanel { Visible = false };
            cmsOtherInvoices = new ContextMenuStrip(components);
            cmsQuotesInvoiced = new ContextMenuStrip(components);
            cmsQuotesPending = new ContextMenuStrip(components);

            lciCode = Item(details, "Code", edCode);
            layoutControlItem1 = Item(details, "Title", edTitle);
            layoutControlItem2 = Item(details, "First name", edFirstname);
            layoutControlItem3 = Item(details, "Middle name", edMiddlename);
            layoutControlItem4 = Item(details, "Last name", edLastname);
            layoutControlItem20 = Item(details, "Known as", edKnownAs);
            layoutControlItem18 = Item(details, "Company", edCompany);
            layoutControlItem5 = Item(details, "Address", edAddress1);
            layoutControlItem6 = Item(details, "", edAddress2);
            layoutControlItem7 = Item(details, "", edAddress3);
            layoutControlItem8 = Item(details, "Town/City", edTownCity);
            layoutControlItem9 = Item(details, "County", edCounty);
            layoutControlItem10 = Item(details, "Postcode", edPostcode);
            layoutControlItem11 = Item(details, "Country", edCountry);
            lciTelephone = Item(details, "Telephone", edTelephone);
            lciWorkTel = Item(details, "Work tel.", edWorkTel);
            layoutControlItem14 = Item(details, "Mobile", edMobile);
            layoutControlItem15 = Item(details, "Fax", edFax);
            layoutControlItem16 = Item(details, "Email", edEmail);
            layoutControlItem17 = Item(details, "Web page", edWebpage);
            lciCategory = Item(details, "Category", edCategory);
            lciStatus = Item(details, "Status", edStatus);
            lciOccupation = Item(details, "Occupation", edOccupation);
            lciAssignedTo = Item(details, "Assigned to", edStaff);
            lciClinic = Item(details, "Clinic", edClinic);
            lciInvDueDays = Item(details, "Invoices due in", edInvDueDays);
            layoutControlItem24 = Item(details, "Quotes", infoQuotes);
            layoutControlItem12 = Item(details, "Charges", infoCharges);
            Item(details, "Other invoices", infoOtherInvoices);
            layoutControlItem21 = Item(details, "Notepad", memoEdit1);
            details.Controls.Add(edPortrait);
            details.Controls.Add(ucPostcodeLookup1);
            layoutControl1.Controls.Add(details);
            layoutControl1.Controls.Add(xtraTabControl1);

            edTitle.Leave += edName_Leave;
            edFirstname.Leave += edName_Leave;
            edLastname.Leave += edName_Leave;
            foreach (Control c in new Control[] { edAddress1, edAddress2, edAddress3, edTownCity, edCounty, edPostcode, edCountry })
                c.Leave += edAddress_Leave;
            edTelephone.ButtonClick += edTelephone_ButtonClick;
            edWorkTel.ButtonClick += edWorkTel_ButtonClick;
            edMobile.ButtonClick += edMobile_ButtonClick;
            edCode.ButtonClick += edCode_Properties_ButtonClick;
            edCompany.ButtonClick += edCompany_ButtonClick;
            edPortrait.ImageChanged += edPortrait_ImageChanged;
            infoQuotes.OnLinkClicked += infoQuotes_OnLinkClicked;
            infoCharges.OnLinkClicked += infoCharges_OnLinkClicked;
            infoOtherInvoices.OnLinkClicked += infoOtherInvoices_OnLinkClicked;

            ClientSize = new Size(700, 760);
            Controls.Add(layoutControl1);
            layoutControl1.BringToFront();
            Name = "frmEditorContact";
            Text = "Contact";
            SetupParts();
            SetupLayoutControl(layoutControl1, "per");
        }

        /// <summary>A telephone edit whose first button (ID 1) places a call.</summary>
        private static ButtonEdit Phone(string Name)
        {
            ButtonEdit ed = new ButtonEdit { Name = Name };
            ed.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Forward) { ID = 1 });
            return ed;
        }
    }
}
