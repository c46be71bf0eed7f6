/*
 * Implements the patient record editor: it builds the docked tabs, copies each patient field
 * between the editor controls and the m_Per record, and reacts to buttons for company links,
 * email, postcode lookup and new transactions. The frmEditorBaseRec overrides are the record
 * lifecycle. OnAfterNewRecord and OnAfterLoadRecord reset state and call SetupGridSources.
 * ReadCtrlsFromRec fills the controls and WriteCtrlsToRec writes them back, and OnBeforeSaveRecord
 * and OnAfterSaveRecord wrap the save. m_Per, m_JournalSidebar, m_portraitChanged and
 * m_companyPopup are shared by most methods. The Other Invoices and Pending Charges panels are
 * rebuilt from database queries and from the finances grid frame.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

using CO21Client.Appointments;
using CO21Client.Common;

using CO_DB;
using CO_DB.PatientServer;
using CO_DB.ServerClasses.ApptServer;

using CO_Plugin;

using PPostcodeLookup;
using AppServerProxyTypes;
using ZenleVo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraBars.Docking;
using COv1Types;
using Formatting = System.Xml.Formatting;
using DevExpress.Utils.Win;
using COv4_Skin;


#endregion

namespace ClinicOffice
{
  public partial class frmEditorPatient : frmEditorBaseRec, IDockableHost
  {
    /// <summary>
    /// Returns the helper that the constructor builds around dockManager1 and the journal sidebar,
    /// so the docked Patient Details, Documents, Clinical and Journal tabs can be reached from
    /// outside the form.
    /// </summary>
    public cDockHostHelper DockHostHelper
    {
      // NoInlining keeps this getter from being inlined by the JIT; every method and accessor in
      // this class carries the same attribute.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return m_dockHostHelper; }
    }

    // private members ...

    cPer m_Per;
    /// <summary>
    /// Documents and files control that the constructor creates around edPortrait and this form; it
    /// fills the Documents tab page, and before a save its pending document records are moved into
    /// m_Per.
    /// </summary>
    ucDocsAndFiles m_docsAndFiles;
    cDockHostHelper m_dockHostHelper;
    /// <summary>
    /// Set by edPortrait_ImageChanged and cleared on new, load and save and by ClearModified;
    /// WriteCtrlsToRec converts the image back to bytes only while this is true, so an untouched
    /// portrait is not re-encoded.
    /// </summary>
    bool m_portraitChanged;
    /// <summary>
    /// Read only by edCode_Properties_ButtonClick, where it decides whether the code box's second
    /// button shows the re-enter tooltip.
    /// </summary>
    bool m_invalidCode;

    /// <summary>
    /// Toolbar items for merging, password protection and online login; the matching ItemClick
    /// handlers appear further down this class.
    /// </summary>
    BarButtonItem m_bbiMergeRecord;
    BarButtonItem m_bbiPasswordProtect;
    BarButtonItem m_bbiAssignOnlineLogin;

    /// <summary>
    /// Journal sidebar shared by almost every method: it holds the journal grid used for
    /// transactions and the Go To In Diary menu, and its splitter state is restored when the form
    /// is shown and saved when the form closes.
    /// </summary>
    ucJournalSidebar m_JournalSidebar;
    /// <summary>
    /// Null whenever no company popup exists; CreateCompanyPopup assigns it, and both
    /// CloseCompanyPopup and the popup's FormClosed handler set it back to null.
    /// </summary>
    frmCompanyPopup m_companyPopup;

    /// <summary>
    /// Designer-created container and controls; most ed* editors below are each copied to and from
    /// one m_Per.Patient field by ReadCtrlsFromRec and WriteCtrlsToRec.
    /// </summary>
    System.ComponentModel.IContainer components;
    DevExpress.XtraLayout.LayoutControl layoutControl1;
    DevExpress.XtraEditors.TextEdit edMiddlename;
    DevExpress.XtraEditors.TextEdit edLastname;
    DevExpress.XtraEditors.TextEdit edFirstname;
    DevExpress.XtraEditors.TextEdit edTitle;
    DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    DevExpress.XtraEditors.ButtonEdit edCompany;
    DevExpress.XtraTab.XtraTabControl xtraTabControl1;
    DevExpress.XtraTab.XtraTabPage xtraTabPage1;
    DevExpress.XtraTab.XtraTabPage xtraTabPage2;
    DevExpress.XtraEditors.TextEdit edAddress1;
    DevExpress.XtraEditors.TextEdit edTownCity;
    DevExpress.XtraEditors.TextEdit edCounty;
    DevExpress.XtraEditors.TextEdit edCountry;
    DevExpress.XtraEditors.TextEdit edTelephone;
    DevExpress.XtraEditors.TextEdit edWorkTel;
    DevExpress.XtraEditors.ButtonEdit edMobile;
    DevExpress.XtraEditors.TextEdit edFax;
    DevExpress.XtraEditors.ButtonEdit edEmail;
    DevExpress.XtraEditors.HyperLinkEdit edWebpage;
    DevExpress.XtraEditors.PictureEdit edPortrait;
    DevExpress.XtraLayout.LayoutControlGroup layoutGroupName;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    DevExpress.XtraEditors.ButtonEdit edCode;
    DevExpress.XtraEditors.TextEdit edKnownAs;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
    DevExpress.XtraEditors.MemoEdit memoEdit1;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
    DevExpress.XtraTab.XtraTabPage xtraTabPage3;
    DevExpress.XtraTab.XtraTabPage xtraTabPage4;
    DevExpress.XtraEditors.ButtonEdit edPostcode;
    DevExpress.XtraEditors.TextEdit edAddress3;
    DevExpress.XtraEditors.TextEdit edAddress2;
    /// <summary>
    /// The constructor gives it images481 before any dock tab is added, and cDockHostHelper uses it
    /// to host the four docked pages.
    /// </summary>
    DevExpress.XtraBars.Docking.DockManager dockManager1;
    /// <summary>
    /// Shared image list; dock tab icons, the other-invoices menu icons and the fire service report
    /// item all pick images from it by index.
    /// </summary>
    protected internal System.Windows.Forms.ImageList images481;
    MyGridLookupEdit edPatCategory;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
    DevExpress.XtraEditors.ComboBoxEdit edSex;
    DevExpress.XtraEditors.DateEdit edDOB;
    DevExpress.XtraEditors.TextEdit edWeight;
    DevExpress.XtraEditors.TextEdit edHeight;
    MyPerLookupEdit edFamilyHead;
    MyPerLookupEdit edRefByPerson;
    MyPerLookupEdit edGP;
    MyGridLookupEdit edPractitioner;
    MyGridLookupEdit edOccupation;
    MyPerLookupEdit edInvoiceRecipient;
    DevExpress.XtraEditors.TextEdit edInsuranceRef;
    MyPerLookupEdit edInsuranceCo;
    MyGridLookupEdit edMaritalStatus;
    MyGridLookupEdit edPatientStatus;
    MyGridLookupEdit edReferredBy;
    MyPerLookupEdit edRespParty;
    DevExpress.XtraEditors.SpinEdit edDiscountPercent;
    DevExpress.XtraEditors.CheckEdit edIsContact;
    MyGridLookupEdit edClinic;
    /// <summary>
    /// Shows the date of birth together with an age control; recalcLabelDOB refreshes it whenever
    /// the record or edDOB changes.
    /// </summary>
    MyLabelDOB labelDOB1;
    DevExpress.XtraEditors.DateEdit edRegistrationDate;
    DevExpress.XtraEditors.CheckEdit cbConsent;
    /// <summary>
    /// Visible only when UpdateOtherInvoicesPanel finds at least one other invoice for a saved
    /// patient; its link opens cmsOtherInvoices.
    /// </summary>
    System.Windows.Forms.Panel pnlOtherInvoices;
    System.Windows.Forms.LinkLabel lbOtherInvoices;
    System.Windows.Forms.PictureBox imgInvoice;
    System.Windows.Forms.Label label2;
    /// <summary>
    /// Rebuilt from scratch on every UpdateOtherInvoicesPanel call, one item per invoice plus an
    /// optional fire service report notice.
    /// </summary>
    System.Windows.Forms.ContextMenuStrip cmsOtherInvoices;
    /// <summary>
    /// Account balance label; it takes part in the tab order next to the address fields.
    /// </summary>
    MyLabelAccBalance labelAccBalance1;
    DevExpress.XtraEditors.SpinEdit edInvDueDays;
    DevExpress.XtraLayout.LayoutControlGroup layoutGroupAddress;
    DevExpress.XtraLayout.LayoutControlGroup layoutGroupAddressFields;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
    DevExpress.XtraLayout.LayoutControlGroup layoutGroupContactFields;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem41;
    DevExpress.XtraLayout.LayoutControlGroup layoutGroupMedical;
    DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem43;
    DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem46;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem47;
    DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
    DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem45;
    DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem42;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem44;
    DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    DevExpress.XtraLayout.LayoutControlGroup layoutGroupCustom;
    DevExpress.XtraLayout.LayoutControlGroup layoutGroupNotepad;
    DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
    DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    /// <summary>
    /// Pending charges panel; UpdatePendingChargesPanel fills and shows it for the Credit and
    /// Charges states and hides it otherwise.
    /// </summary>
    System.Windows.Forms.Panel pnlCharges;
    System.Windows.Forms.LinkLabel lbLinkCharges;
    System.Windows.Forms.PictureBox imgCharges;
    System.Windows.Forms.Label lbPendingCharges;
    System.Windows.Forms.Label lbChargesSummary;

    // constructors ...


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public frmEditorPatient()
    {
      // Must run first: every statement below reads controls that only exist once the designer
      // code has created them.
      InitializeComponent();

      m_IsControlDoubleBuffered = true;

      // The documents control is given the portrait editor and this form, then its edit control is
      // parented to the Documents tab page (xtraTabPage4) and stretched to fill it.
      m_docsAndFiles = new ucDocsAndFiles(edPortrait, this);
      m_docsAndFiles.EditControl.Parent = xtraTabPage4;
      m_docsAndFiles.EditControl.Dock = DockStyle.Fill;

      // The journal sidebar gets the left splitter and the standard detail grid options and views;
      // the popup hook lets m_gridApps_AfterBuildGridPopupMenu add Go To In Diary to the
      // transaction view's context menu.
      m_JournalSidebar.Splitter = splitterLeft;
      m_JournalSidebar.JournalGrid.SetStandardDetailGridOptions();
      m_JournalSidebar.JournalGrid.SetupStandardViews();
      m_JournalSidebar.JournalGrid.TransactView.AfterBuildGridPopupMenu += m_gridApps_AfterBuildGridPopupMenu;

      // The base editor walks m_aTabPagesOrder for keyboard navigation, so the order of the Add
      // calls below is the visiting order; layout items and plain controls such as the notepad and
      // documents editors are mixed freely.
      m_TabbedControlGroup = layoutControlGroup1;
      m_aTabPagesOrder.Add(layoutControlItem1);
      m_aTabPagesOrder.Add(layoutControlItem2);
      m_aTabPagesOrder.Add(layoutControlItem3);
      m_aTabPagesOrder.Add(layoutControlItem19);
      m_aTabPagesOrder.Add(layoutControlItem4);
      m_aTabPagesOrder.Add(layoutControlItem6);
      m_aTabPagesOrder.Add(layoutControlItem3);
      m_aTabPagesOrder.Add(layoutControlItem23);
      m_aTabPagesOrder.Add(layoutControlItem19);
      // The date of birth part and the age part of labelDOB1 are added as two separate stops.
      m_aTabPagesOrder.Add(labelDOB1.DOBControl);
      m_aTabPagesOrder.Add(labelDOB1.YearsOldControl);
      m_aTabPagesOrder.Add(layoutControlItem42);
      m_aTabPagesOrder.Add(layoutControlItem20);
      m_aTabPagesOrder.Add(layoutControlItem44);
      m_aTabPagesOrder.Add(layoutControlItem26);
      m_aTabPagesOrder.Add(layoutControlItem27);
      m_aTabPagesOrder.Add(layoutControlItem43);
      m_aTabPagesOrder.Add(layoutControlItem47);
      m_aTabPagesOrder.Add(layoutControlItem46);
      m_aTabPagesOrder.Add(layoutControlItem24);
      m_aTabPagesOrder.Add(layoutControlItem5);
      m_aTabPagesOrder.Add(layoutControlItem7);
      m_aTabPagesOrder.Add(layoutControlItem41);
      m_aTabPagesOrder.Add(layoutControlItem44);
      m_aTabPagesOrder.Add(layoutControlItem17);
      m_aTabPagesOrder.Add(layoutControlItem16);
      m_aTabPagesOrder.Add(layoutControlItem15);
      m_aTabPagesOrder.Add(layoutControlItem14);
      m_aTabPagesOrder.Add(layoutControlItem13);
      m_aTabPagesOrder.Add(layoutControlItem12);
      m_aTabPagesOrder.Add(layoutControlItem18);
      // The documents editor and the patient notepad toolbar and editor are placed between the
      // notes item and the address and balance items.
      m_aTabPagesOrder.Add(m_docsAndFiles.EditControl);
      m_aTabPagesOrder.Add(layoutControlItem45);
      m_aTabPagesOrder.Add(layoutControlItem21);
      m_aTabPagesOrder.Add(m_patientNotepadToolbar);
      m_aTabPagesOrder.Add(m_patientNotepad.EditControl);
      m_aTabPagesOrder.Add(layoutControlItem8);
      m_aTabPagesOrder.Add(layoutControlItem9);
      m_aTabPagesOrder.Add(labelAccBalance1);
      m_aTabPagesOrder.Add(layoutControlItem10);
      m_aTabPagesOrder.Add(layoutControlItem30);
      m_aTabPagesOrder.Add(layoutControlItem29);
      m_aTabPagesOrder.Add(layoutControlItem11);
      m_aTabPagesOrder.Add(layoutControlItem35);
      m_aTabPagesOrder.Add(layoutControlItem34);
      m_aTabPagesOrder.Add(layoutControlItem33);
      m_aTabPagesOrder.Add(layoutControlItem31);
      m_aTabPagesOrder.Add(layoutControlItem3);

      // Set before any AddDockTab call, because the dock tabs take their icons from images481.
      dockManager1.Images = images481;

      // The sidebar is wired to the portrait, splitter and first layout item, and then appends its
      // own pages, so they come after every entry listed above.
      m_JournalSidebar.SetupActions(edPortrait, splitterLeft, layoutControlItem1);
      m_JournalSidebar.AddTabPagesToOrder();

      // Built after the sidebar is fully set up, since the helper receives it. Each AddDockTab
      // pairs a page with a caption, an icon from images481 and a key string such as
      // "PATIENT_DETAILS".
      m_dockHostHelper = new cDockHostHelper(this, dockManager1, m_JournalSidebar);
      m_dockHostHelper.AddDockTab(xtraTabPage1, "Patient Details", images481.Images[426] as Image, "PATIENT_DETAILS");
      m_dockHostHelper.AddDockTab(xtraTabPage4, "Documents", images481.Images[49] as Image, "PATIENT_DOCUMENTS");
      m_dockHostHelper.AddDockTab(xtraTabPage2, "Clinical", images481.Images[48] as Image, "PATIENT_CLINICAL");
      m_dockHostHelper.AddDockTab(m_JournalSidebar, "Journal", images481.Images[62] as Image, "PATIENT_JOURNAL");

      // Arranges the dock panels; it must follow the four AddDockTab calls so every tab exists
      // when the layout is applied.
      resetDockLayout();
    }

    /// <summary>
    /// Runs each time the journal grid builds its context menu and adds a fresh Go To In Diary
    /// item, created on dockManager1's bar manager and bound to GotoInDiary.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void m_gridApps_AfterBuildGridPopupMenu(object sender, PopupMenu popup)
    {
      BarButtonItem bbi = new BarButtonItem(dockManager1.Manager, "Go To In Diary", XPImageIndex(Glyphs.calendar16x16, 16));
      bbi.ItemClick += GotoInDiary;
      popup.AddItem(bbi);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void GotoInDiary(object sender, ItemClickEventArgs e)
    {
      // Nothing happens when no journal row is selected; otherwise the selected row supplies the
      // staff and appointment IDs.
      cJournalOrBookingRow pRow = m_JournalSidebar.JournalGrid.GetSelectedJournalRow();

      if (pRow != null)
      {
        // The calendar request shows the staff column, filters it to one staff member and asks the
        // diary to locate the row's appointment ID; BE_ApptsByStaff then opens that view with this
        // object as its parameter.
        CO21Client.BE_Client.CalendarView.CalendarViewRowObj obj = new CO21Client.BE_Client.CalendarView.CalendarViewRowObj();
        obj.ColType = "STAFF";
        // A positive staffID is used as is, and anything else becomes 0: staffID 12 gives
        // "[STAFF_ID]=12", while staffID -1 gives "[STAFF_ID]=0".
        obj.FilterParams = "[STAFF_ID]=" + (pRow.staffID > 0 ? pRow.staffID.ToString() : "0");
        obj.FindResType = "APP_ID";
        obj.FindResCriteria = pRow.appID.ToString();

        CommandString cs = new CommandString(CommandStrings.BE_ApptsByStaff, "");
        cs.useParam = true;
        cs.param = obj;
        App.DoCommand(cs);
      }
    }

    /// <summary>
    /// Points every data-driven part of the form at the current record; OnAfterNewRecord and
    /// OnAfterLoadRecord call it after the record IDs are set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetupGridSources()
    {
      // The journal sidebar is always set up, even for a new record, with the portrait, display
      // name, person and patient IDs, and all journal item types visible.
      m_JournalSidebar.Setup(edPortrait.EditValue as Image, displayName, m_currPerID, cJournalOrBookingGrid.JOURNAL_FOR.ofPerson, m_currPerPatID, cJournalOrBookingGrid.VISIBLE_ITEMS.vi_All, true);

      // A saved record feeds its connected companies, notepads and document query parameters into
      // the grids. After this branch, grid frame 0 (finances) receives -1 as the person ID for a
      // new record and the real ID otherwise, and frame 2 (treatment plans) receives request
      // parameters built from the patient ID.
      if (!m_isNew)
      {
        m_PointerGridHelper.Setup(m_Per.ConnectedCompanies, null);
        m_patientNotepad.SetupData(m_Per.Notepad, null, null);
        m_attendeesNotepad.SetupData(null, m_Per.AttendeeNotepad, null);
        m_docsAndFiles.ManagedInterface.SetRecSelectSQLParams(cRecDocs.getSQLParamsForRecSelect(m_currPerID, m_currPerPatID));
      }
      else
      {
        // A new record has nothing to load, so the companies grid, patient notepad and document
        // query are all given null.
        m_PointerGridHelper.Setup(null, null);
        m_patientNotepad.SetupData(null, null, null);
        m_docsAndFiles.ManagedInterface.SetRecSelectSQLParams(null);
      }

      (m_aGridFrames[0] as FinancesGridFrame).LWPerID = m_isNew ? -1 : m_currPerID;
      (m_aGridFrames[2] as TreatmentPlansGridFrame).LWParams = new TreatmentPlansRowLoader.cRequestParams(0, m_currPerPatID, TreatmentPlansRowLoader.cEnums.tpType.eUsePatient, null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RefreshDocs()
    {
      // Reloads the documents list; callers outside the form use this after documents change.
      m_docsAndFiles.RefreshDocs();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void ExecuteCommand(object CommandObj)
    {
      // The base class handles its commands first, and then the patient-specific names below are
      // checked.
      base.ExecuteCommand(CommandObj);

      CommandString commandString = CommandObj as CommandString;

      // QuickAppt presses the quick appointment button only if it is enabled; AddTransaction
      // starts a transaction in the journal grid; GiroStart opens the GIRO wizard.
      if (commandString.Name == CommandStrings.QuickAppt)
        bbiQuickAppt.ClickIfEnabled();
      else if (commandString.Name == CommandStrings.AddTransaction)
        m_JournalSidebar.JournalGrid.DoTransaction();
      else if (commandString.Name == CommandStrings.GiroStart)
      {
        // The wizard opens modally, centred on this form, for this patient, with LookupCo passed
        // in as the company lookup. The record is finalized once the wizard closes, whatever the
        // user did in it.
        GIROWizard wiz = new GIROWizard();
        wiz.StartPosition = FormStartPosition.CenterParent;

        // The first setup parameter is derived from DateTime.Now.ToBinary() divided by 10000; the
        // client parameters carry the accountant's display name and the current portrait.
        cGIROSetupLWParams p = new cGIROSetupLWParams((DateTime.Now.ToBinary() / 10000), 0);
        cGIROClientProcessParams p2 = new cGIROClientProcessParams(App.AccountantDisplayName, "", null, null, edPortrait.Image, "", 0);

        wiz.Setup(p, p2, m_Per.PatID, false, false, LookupCo);
        wiz.ShowDialog(this);
        finalizeRecord();
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void MyOnFormShown()
    {
      // The base handling runs first, and then the sidebar re-applies its saved splitter positions
      // to the now-visible controls.
      base.MyOnFormShown();
      m_JournalSidebar.SetupSplitterControls();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void MyOnFormClosing()
    {
      // The splitter layout is captured while closing, after the base handling, so it can be
      // restored the next time the form is shown.
      base.MyOnFormClosing();

      m_JournalSidebar.GetSplitterControlsState();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override bool OnCanLeaveRecord()
    {
      // Leaving the record is allowed only when PatientCreditLimitOk returns true; it receives
      // m_recordModified, so it knows whether unsaved edits exist.
      return PatientCreditLimitOk(m_recordModified ? true : false);   // if true, then we are going to leave because of a command (e.g. New) that occurred in the base class ...
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ResetInterface()
    {
      // Adds nothing to the base behaviour; OnAfterNewRecord calls it after setting its field
      // defaults.
      base.ResetInterface();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SetupAsReadOnly(bool Value)
    {
      // The sidebar is switched before the base handling; the editor groups that follow are the
      // same groups EnableDisableControlsForRecordLock uses.
      m_JournalSidebar.SetupAsReadOnly(Value);

      base.SetupAsReadOnly(Value);

      setAsReadOnly(Value, edMiddlename, edLastname, edFirstname, edTitle, edKnownAs, edSex, edDOB, labelDOB1.YearsOldControl, edOccupation, edPractitioner, edGP, edIsContact, edHeight, edWeight, edFamilyHead, edRefByPerson);
      setAsReadOnly(Value, edMaritalStatus, edClinic, edPatientStatus, edReferredBy, edRespParty, edInsuranceCo, edInsuranceRef, edInvoiceRecipient, edDiscountPercent);
      setAsReadOnly(Value, edCompany, edAddress1, edAddress2, edAddress3, edTownCity, edCounty, edPostcode, edCountry, edTelephone, edWorkTel, edMobile, edFax, edEmail, edWebpage);
      setAsReadOnly(Value, edInvDueDays);
      setAsReadOnly(Value, m_patientNotepad, m_patientNotepadToolbar, m_attendeesNotepad);

      // The medical history button, the finances frame, the documents interface and the journal
      // grid are also locked, so no part of the record can be changed while read-only.
      btnCheckMedicalHistory.Enabled = !Value;

      (m_aGridFrames[0] as FinancesGridFrame).ReadOnly = Value;
      m_docsAndFiles.ManagedInterface.setAsReadOnly(Value);
      m_JournalSidebar.JournalGrid.SetupAsReadOnly(Value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void EnableDisableControlsForRecordLock(bool Enable)
    {
      // A record lock toggles the same editor and notepad set as SetupAsReadOnly. Afterwards the
      // finances and treatment plan frames (grid frames 0 and 2) recompute their menu enables.
      setEnabled(Enable, edMiddlename, edLastname, edFirstname, edTitle, edKnownAs, edSex, edDOB, labelDOB1.YearsOldControl, edOccupation, edPractitioner, edGP, edIsContact, edHeight, edWeight, edFamilyHead, edRefByPerson);
      setEnabled(Enable, edMaritalStatus, edClinic, edPatientStatus, edReferredBy, edRespParty, edInsuranceCo, edInsuranceRef, edInvoiceRecipient, edDiscountPercent);
      setEnabled(Enable, edCompany, edAddress1, edAddress2, edAddress3, edTownCity, edCounty, edPostcode, edCountry, edTelephone, edWorkTel, edMobile, edFax, edEmail, edWebpage);
      setEnabled(Enable, edInvDueDays);
      setEnabled(Enable, m_patientNotepad, m_patientNotepadToolbar, m_attendeesNotepad);

      (m_aGridFrames[0] as FinancesGridFrame).SetMenuEnables();
      (m_aGridFrames[2] as TreatmentPlansGridFrame).SetMenuEnables();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void PrintThisScreen()
    {
      // Prints a screenshot of panelControl1, titled with the record name.
      panelControl1.PrintScreenShot(this.RecordName, null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RefreshJournal()
    {
      // Public so that callers outside the form can redraw the journal after a change.
      m_JournalSidebar.JournalGrid.Refresh();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SetupValuesFromString(string Values)
    {
      // Each LookupString call receives the same Values string, and the results are assigned in
      // this fixed order: patient number, last, first and middle name, title, known-as,
      // organisation, three address lines, locality, region, postcode, country, two phones,
      // mobile, fax, email, web page and category.
      m_Per.Patient.PatientNumber = LookupString(Values);
      m_Per.Patient.LastName = LookupString(Values);
      m_Per.Patient.FirstName = LookupString(Values);
      m_Per.Patient.MiddleName = LookupString(Values);
      m_Per.Patient.PatientTitle = LookupString(Values);
      m_Per.Patient.Known = LookupString(Values);
      m_Per.Patient.Organization = LookupString(Values);
      m_Per.Patient.Address1 = LookupString(Values);
      m_Per.Patient.Address2 = LookupString(Values);
      m_Per.Patient.Address3 = LookupString(Values);
      m_Per.Patient.Locality = LookupString(Values);
      m_Per.Patient.Region = LookupString(Values);
      m_Per.Patient.Postcode = LookupString(Values);
      m_Per.Patient.Country = LookupString(Values);
      m_Per.Patient.Phone1 = LookupString(Values);
      m_Per.Patient.Phone2 = LookupString(Values);
      m_Per.Patient.MobileNo = LookupString(Values);
      m_Per.Patient.Fax = LookupString(Values);
      m_Per.Patient.Email = LookupString(Values);
      m_Per.Patient.WWW = LookupString(Values);
      m_Per.Patient.PatCategory = LookupString(Values);

      // The parsed values are pushed into the controls, and then the record is marked new and
      // modified so that a save creates a patient rather than updating the loaded one.
      ReadCtrlsFromRec();
      m_isNew = true;
      recordModified();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override string getRecordName()
    {
      // displayName is rebuilt from the title and name editors at the end of both ReadCtrlsFromRec
      // and WriteCtrlsToRec.
      return displayName;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ReadCtrlsFromRec()
    {
      // Copies every field of m_Per.Patient into its editor; wrapped values such as email, sex,
      // responsible party and consent are unwrapped through their object properties.
      edCode.EditValue = m_Per.Patient.PatientNumber;
      edTitle.EditValue = m_Per.Patient.PatientTitle;
      edFirstname.EditValue = m_Per.Patient.FirstName;
      edMiddlename.EditValue = m_Per.Patient.MiddleName;
      edLastname.EditValue = m_Per.Patient.LastName;
      edKnownAs.EditValue = m_Per.Patient.Known;
      // An empty category defaults to "ADULT" only in the GB region: category "" with region GB
      // shows "ADULT", category "" elsewhere stays "", and any other stored category is shown
      // unchanged.
      edPatCategory.EditValue = (m_Per.Patient.PatCategory == "" && App.SystemRegionCode == cUtils.GB_REGION_CODE) ? "ADULT" : m_Per.Patient.PatCategory;

      // The company box is set through Text, and WriteCtrlsToRec compares that text against
      // Organization to decide whether the company link changed.
      edCompany.Text = m_Per.Patient.Organization;

      edAddress1.EditValue = m_Per.Patient.Address1;
      edAddress2.EditValue = m_Per.Patient.Address2;
      edAddress3.EditValue = m_Per.Patient.Address3;
      edTownCity.EditValue = m_Per.Patient.Locality;
      edCounty.EditValue = m_Per.Patient.Region;
      edPostcode.EditValue = m_Per.Patient.Postcode;
      edCountry.EditValue = m_Per.Patient.Country;
      edTelephone.EditValue = m_Per.Patient.Phone1;
      edWorkTel.EditValue = m_Per.Patient.Phone2;
      edMobile.EditValue = m_Per.Patient.MobileNo;
      edFax.EditValue = m_Per.Patient.Fax;
      edEmail.EditValue = m_Per.Patient.EmailObj.StrVal;
      edWebpage.EditValue = m_Per.Patient.WWW;

      // Sex is shown as text taken from the record's sex object; WriteCtrlsToRec reads edSex.Text
      // back into the plain Sex field.
      edSex.Text = m_Per.Patient.SexObj.EditValueStr;

      edDOB.EditValue = m_Per.Patient.aDateOfBirth;
      edOccupation.EditValue = m_Per.Patient.Occupation;
      edPractitioner.EditValue = m_Per.Patient.Practitioner;
      edInvoiceRecipient.EditValue = m_Per.Patient.InvoicingRecipient;
      edInsuranceCo.EditValue = m_Per.Patient.InvoiceInsuranceCo;
      edGP.EditValue = m_Per.Patient.GP;
      edIsContact.EditValue = m_Per.Patient.IsContact;
      edFamilyHead.EditValue = m_Per.Patient.FamilyHead;
      edHeight.EditValue = m_Per.Patient.Height;
      edWeight.EditValue = m_Per.Patient.Weight;
      edRefByPerson.EditValue = m_Per.Patient.ReferredBy;

      edMaritalStatus.EditValue = m_Per.Patient.MaritalStatus;
      edClinic.EditValue = m_Per.Patient.ClinicID;

      edPatientStatus.EditValue = m_Per.Patient.Status;
      edReferredBy.EditValue = m_Per.Patient.TextReferredBy;
      edRespParty.EditValue = m_Per.Patient.ResponsiblePartyObj.StrVal;

      edInsuranceRef.EditValue = m_Per.Patient.InvoicingReference;
      edDiscountPercent.EditValue = m_Per.Patient.ClinicDiscount;
      cbConsent.Checked = m_Per.Patient.ConsentObj.BoolVal;

      // Refreshes the date of birth and age label from the values just assigned.
      recalcLabelDOB();

      // A record without a portrait gets a generated empty portrait, so edPortrait always holds an
      // image. Either branch raises ImageChanged, as the comment below notes.
      if (m_Per.Patient.Portrait == null)
      {
        byte[] emptyPortait = cUtils.CreateEmptyPortrait();
        edPortrait.Image = cUtils.deserializeImage(emptyPortait);
      }
      else
        edPortrait.Image = cUtils.deserializeImage(m_Per.Patient.Portrait);     // will raise ImageChanged event, setting m_portraitChanged to TRUE.

      // Hands the patient's documents to the documents control.
      m_docsAndFiles.ManagedInterface.Setup(m_Per.Patient.Documents, null);

      // Built from the editors rather than the record, so it matches what the form shows;
      // getRecordName returns it.
      displayName = AppServerProxyTypes.CommonRoutines.getMinPersonNameFromParts(edTitle.Text, edFirstname.Text, edMiddlename.Text, edLastname.Text, "");
      // The category is editable only for a patient with ID 0 whose user has no default clinic.
      // Patient ID 0 with clinic ID 0 stays editable, while patient ID 57, or any non-zero default
      // clinic, makes it read-only.
      edPatCategory.Properties.ReadOnly = ((m_currPerPatID != 0) || (App.CurrentUserDefaultClinic.ClinicID != 0)) ? true : false;

      // Navigation and the form title are updated only after the form has loaded; during the first
      // fill they are skipped.
      if (IsLoaded)
      {
        UpdateNavFromName();
        RaiseFormTextChanged();
      }

      // Called with edCode as sender and null event data only to refresh the code button's tooltip
      // from m_invalidCode.
      edCode_Properties_ButtonClick(edCode, null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void WriteCtrlsToRec()
    {
      // Writes the editors back into m_Per.Patient, mostly through "as string" casts, so an editor
      // holding no string writes null.
      m_Per.Patient.PatientNumber = edCode.EditValue as string;
      m_Per.Patient.PatientTitle = edTitle.EditValue as string;
      m_Per.Patient.FirstName = edFirstname.EditValue as string;
      m_Per.Patient.MiddleName = edMiddlename.EditValue as string;
      m_Per.Patient.LastName = edLastname.EditValue as string;
      m_Per.Patient.Known = edKnownAs.EditValue as string;
      m_Per.Patient.PatCategory = edPatCategory.EditValue as string;

      // Company handling, first case: a blank box unlinks the company, with CompanyID 0 and an
      // empty Organization.
      if (edCompany.Text.Trim().Length == 0)
      {
        m_Per.Patient.CompanyID = 0;
        m_Per.Patient.Organization = "";
      }
      else if (edCompany.Text.ToUpper().Trim() == m_Per.Patient.Organization.ToUpper().Trim())
      {
        // keep existing association ...
      }
      else if (hasTransactions && m_currPerPatID != 0 && (m_Per as cPerPatient).editOrganisation(edCompany.Text.ToString()))
      {
        ReadCtrlsFromRec();
        WriteCtrlsToRec();
      }
      else
      {
        // Fourth case: LookupCo maps the typed name to a company ID. A result of 0 means no match,
        // so a new company row carrying the typed name is added and any popup for a previous link
        // is closed.
        long companyID = LookupCo(edCompany.EditValue as string);

        if (companyID == 0)
        {
          if (m_Per.Patient.CompanyID != 0)
            CloseCompanyPopup();

          cPerRow.cCompanyRow row = new cPerRow.cCompanyRow();
          row.Organization = edCompany.EditValue as string;
          m_Per.Patient.addCompanyRow(row);
        }
        else
        {
          // A matched company is linked by ID. When the patient's company row is present, its
          // Organization replaces the typed text, so the box shows the stored spelling.
          UpdateClinical();
          m_Per.Patient.CompanyID = companyID;
          if (m_Per.Patient.CompanyRow != null)
          {
            m_Per.Patient.Organization = m_Per.Patient.CompanyRow.Organization;
            // The company box is refreshed to show the company just linked. Unsaved edits to the
            // other fields are kept.
            edCompany.Text = m_Per.Patient.Organization;
          }

          CloseCompanyPopup();
        }
      }

      m_Per.Patient.Address1 = edAddress1.EditValue as string;
      m_Per.Patient.Address2 = edAddress2.EditValue as string;
      m_Per.Patient.Address3 = edAddress3.EditValue as string;
      m_Per.Patient.Locality = edTownCity.EditValue as string;
      m_Per.Patient.Region = edCounty.EditValue as string;
      m_Per.Patient.Postcode = edPostcode.EditValue as string;
      m_Per.Patient.Country = edCountry.EditValue as string;
      m_Per.Patient.Phone1 = edTelephone.EditValue as string;
      m_Per.Patient.Phone2 = edWorkTel.EditValue as string;
      m_Per.Patient.MobileNo = edMobile.EditValue as string;
      m_Per.Patient.Fax = edFax.EditValue as string;
      m_Per.Patient.EmailObj = new cEmail(edEmail.EditValue as string);
      m_Per.Patient.WWW = edWebpage.EditValue as string;

      m_Per.Patient.Sex = edSex.Text;

      // An empty date editor is stored as the empty long date; otherwise the DateTime is converted
      // to the stored date form.
      if (edDOB.EditValue == null)
        m_Per.Patient.aDateOfBirth = cUtils.getEmptyLongDate();
      else
        m_Per.Patient.aDateOfBirth = cUtils.DateTimeToCoDate((DateTime)edDOB.EditValue);

      // Every write marks the patient as not terminated.
      m_Per.Patient.Terminated = false;
      m_Per.Patient.Occupation = edOccupation.EditValue as string;
      m_Per.Patient.Practitioner = edPractitioner.EditValue as string;
      m_Per.Patient.InvoicingRecipient = edInvoiceRecipient.EditValue as string;
      m_Per.Patient.InvoiceInsuranceCo = edInsuranceCo.EditValue as string;

      m_Per.Patient.GP = edGP.EditValue as string;
      m_Per.Patient.IsContact = (bool)edIsContact.EditValue;
      m_Per.Patient.FamilyHead = edFamilyHead.EditValue as string;
      m_Per.Patient.Height = edHeight.EditValue as string;
      m_Per.Patient.Weight = edWeight.EditValue as string;
      m_Per.Patient.ReferredBy = edRefByPerson.EditValue as string;

      m_Per.Patient.MaritalStatus = edMaritalStatus.EditValue as string;

      // The clinic ID and clinic name change together, and only when the selection differs. Stored
      // 3 with selected 5 writes ID 5 and the clinic box's text as the name; selected 3 leaves
      // both untouched.
      long selectedClinicID = (long)edClinic.EditValue;
      if (selectedClinicID != m_Per.Patient.ClinicID)
      {
        m_Per.Patient.ClinicID = selectedClinicID;
        m_Per.Patient.ClinicName = edClinic.Text;
      }

      m_Per.Patient.Status = edPatientStatus.EditValue as string;
      // The responsible party and consent are wrapped in their value objects; the discount is
      // unboxed straight to decimal.
      m_Per.Patient.ResponsiblePartyObj = new DateLongVal(edRespParty.EditValue as string);

      m_Per.Patient.InvoicingReference = edInsuranceRef.EditValue as string;
      m_Per.Patient.ClinicDiscount = (decimal)edDiscountPercent.EditValue;
      m_Per.Patient.ConsentObj = new BoolVal((bool)cbConsent.Checked);

      // The image is converted back to bytes only after a real change, so an unchanged portrait
      // keeps its stored bytes.
      if (m_portraitChanged)
        m_Per.Patient.Portrait = cUtils.deserializeBytes(edPortrait.Image);

      // The display name is rebuilt so that the title and getRecordName reflect edits made before
      // the save.
      displayName = AppServerProxyTypes.CommonRoutines.getMinPersonNameFromParts(edTitle.Text, edFirstname.Text, edMiddlename.Text, edLastname.Text, "");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnAfterNewRecord()
    {
      // The base creates the blank record first; everything below fills in patient-specific
      // defaults.
      base.OnAfterNewRecord();

      // Assigning the image raises edPortrait_ImageChanged, which sets m_portraitChanged, so the
      // flag is cleared immediately afterwards; a new record therefore does not count its
      // placeholder portrait as a change.
      edPortrait.Image = cUtils.deserializeImage(cUtils.CreateEmptyPortrait());
      m_portraitChanged = false;

      // Document records left pending from the previous record are dropped, both notepads are
      // emptied and the company row is detached.
      m_docsAndFiles.ManagedInterface.ClearPendingDocRecsAndCtrls();

      m_Per.Notepad.clear();
      m_Per.AttendeeNotepad.clear();
      m_Per.Patient.CompanyRow = null;

      // A referrer waiting in Glob.LW_ReferredByCode is used only when it is a cPersonName, and
      // its Anything value becomes ReferredBy. The global is cleared after SetupGridSources, so it
      // applies to one new record only.
      cPersonName referredBy = Glob.LW_ReferredByCode as cPersonName;
      if (referredBy != null)
        m_Per.Patient.ReferredBy = referredBy.Anything as string;

      SetupGridSources();

      if (Glob.LW_ReferredByCode != null)
        Glob.LW_ReferredByCode = null;

      // These editors get explicit defaults: weight 0.0, no known-as name, and not a contact.
      edWeight.EditValue = 0.0F;
      edKnownAs.EditValue = null;
      edIsContact.EditValue = false;

      ResetInterface();

      // A new record starts out modified, so closing or navigating away treats it as unsaved.
      recordModified();  // new record -> recordModified = true
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnAfterLoadRecord()
    {
      // The portrait flag is cleared before the base load handling runs.
      m_portraitChanged = false;
      base.OnAfterLoadRecord();

      // Pending documents from a previous record are dropped before the grids are pointed at the
      // loaded IDs.
      m_docsAndFiles.ManagedInterface.ClearPendingDocRecsAndCtrls();

      SetupGridSources();

      ResetControlFields(null);

      recalcLabelDOB();

      // The postcode button's hint is refreshed for the loaded postcode.
      edPostcode.Properties.Buttons[0].Hint = CommonRoutines.GetAddressLookupHint(edPostcode.EditValue as string);  // Address Lookup Hint ...
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnAfterSaveRecord()
    {
      // After a save the stored portrait matches the editor, so the flag is cleared first.
      m_portraitChanged = false;
      // Re-applies the company connection for the saved patient, using m_old_companyID.
      updateCompanyForPatient(m_Per.Patient.PatID, m_old_companyID); // nb: CompanyID here is company Updated to

      // The handler is called directly with null arguments to refresh the date of birth label
      // after the save.
      edDOB_EditValueChanged(null, null);

      base.OnAfterSaveRecord();

      // Runs after the base save handling, so the company text and copy button reflect the saved
      // Organization and CompanyID.
      UpdateCompanyButtons();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ClearModified()
    {
      // Only the portrait flag is reset in this override.
      m_portraitChanged = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool CheckPatientLimit()
    {
      // Is this a new paient?

      if (m_isNew)
      {
        // New patients only: the clinic's patient statistics and billing options are fetched, and
        // the billing options are read only if the clinic database opened with NoError.
        cPatientStats stats = cClinicDB.CheckPatientStats(m_Per.Patient.ClinicID);

        cClinicDB clinicDb = new cClinicDB();
        cClinicDB_BillingOpts settings = null;
        bool opened = clinicDb.open() == eError.NoError;

        if (opened)
          settings = clinicDb.GetClinicInfoFromClinicID_BillingOpts(m_Per.Patient.ClinicID);

        // hasSpaceForPatients is told whether the clinic has a paid patient limit. When there is
        // no space, the user sees the limit from the billing options and the method returns false.
        if (!stats.hasSpaceForPatients(settings.HasPaidPatientLimit))
        {
          // The message is an information dialog owned by the parent form, with a single Ok
          // button; its text includes PaidPatientLimit.
          CPTaskDialog.ShowTaskDialogBox(this.ParentForm,
                                          "OnlinePay",
                                          "Patient Limit Reached",
                                          "",
                                          "You have reached your limit of " + settings.PaidPatientLimit +
                                           " patients on your current service plan." +
                                          "\r\n\r\nTo add further patients, you must upgrade your plan and/or restock your account." +
                                          "\r\n\r\nPlease contact OnlinePay for details.",
                                          "",// -> text box
                                          "", // source control
                                          "", // verification text
                                          "", // expanded text
                                          "Ok", // labels to use on standard buttons
                                          ETaskDialogIcon.Information,
                                          true);
          return false;
        }
      }
      
      // Existing patients always pass, and new patients pass when space remains.
      return true;
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnBeforeSaveRecord()
    {
      // Runs only for a patient with transactions and connected companies, when the typed company
      // differs from Organization. Unlike WriteCtrlsToRec, this check ignores spaces but not case,
      // so "Acme" against "ACME" takes this path.
      if (hasTransactions && m_Per.ConnectedCompanies.EditValue != null && (edCompany as ButtonEdit).Text.Trim() != m_Per.Patient.Organization.Trim())
      {
        // Removing the handler before adding it keeps exactly one subscription, however many saves
        // run.
        m_Per.ConnectedCompanies.RemoveCompanyFromPatient -= cPerConnectedCompanies.cLink.sRemoveCompanyFromPatient;
        m_Per.ConnectedCompanies.RemoveCompanyFromPatient += cPerConnectedCompanies.cLink.sRemoveCompanyFromPatient;

        // When editOrganisation changes the link, the controls are refreshed from the record and
        // written back, as in WriteCtrlsToRec.
        if ((m_Per as cPerPatient).editOrganisation((edCompany as ButtonEdit).Text.ToString()))
        {
          ReadCtrlsFromRec();
          WriteCtrlsToRec();
        }
      }

      // Documents added while editing are attached to m_Per before the base save writes the
      // record.
      if (m_docsAndFiles.ManagedInterface.HasPendingDocRecs)
        m_docsAndFiles.ManagedInterface.AddPendingDocRecToPerRec(m_Per);

      base.OnBeforeSaveRecord();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnChangeNotification(cChangeInfo[] Infos)
    {
      // After the base handling, the other-invoices panel is rebuilt, because a change elsewhere
      // may add or settle invoices for this patient.
      base.OnChangeNotification(Infos);
      UpdateOtherInvoicesPanel();
    }

    // private methods ...

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CreateCompanyPopup(long CompanyID)
    {
      // Opens a short-lived clinic database connection to get the active transactions for the
      // patient and m_Per.Patient.CompanyID, then closes it before building the popup.
      cClinicDB clDB = new cClinicDB();
      clDB.open();
      cPerConnectedCompanies_ActiveTransactions.cRow ftRow = clDB.getActiveTransactionsForConnectedCompany(m_Per.Patient.PatID, m_Per.Patient.CompanyID);
      clDB.close();

      // The popup is built from the patient's company row and that transaction row but is not
      // shown here; its four events are routed back to this form until CloseCompanyPopup detaches
      // them.
      m_companyPopup = new frmCompanyPopup(m_Per.Patient.CompanyRow, ftRow);
      m_companyPopup.FormClosed += m_companyPopup_FormClosed;
      m_companyPopup.OnOpenCompanyRecord += m_companyPopup_OnOpenCompanyRecord;
      m_companyPopup.OnClearCompany += m_companyPopup_OnClearCompany;
      m_companyPopup.OnCopyDetails += m_companyPopup_OnCopyDetails;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShowCompanyPopup(long CompanyID)
    {
      // Places the popup at the right edge of the company box, in screen coordinates. For example,
      // a box at (120, 40) with width 200 puts the popup at the parent's screen position plus
      // (320, 40).
      Point p = edCompany.Parent.PointToScreen(edCompany.Bounds.Location);
      p.Offset(edCompany.Bounds.Width, 0);
      m_companyPopup.Location = p;
      m_companyPopup.Show();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CloseCompanyPopup()
    {
      // Does nothing when no popup exists. The handlers are removed before Close, so
      // m_companyPopup_FormClosed does not run during this close; the form is then disposed and
      // forgotten.
      if (m_companyPopup != null)
      {
        m_companyPopup.FormClosed -= m_companyPopup_FormClosed;
        m_companyPopup.OnOpenCompanyRecord -= m_companyPopup_OnOpenCompanyRecord;
        m_companyPopup.OnClearCompany -= m_companyPopup_OnClearCompany;
        m_companyPopup.OnCopyDetails -= m_companyPopup_OnCopyDetails;
        m_companyPopup.Close();
        m_companyPopup.Dispose();
        m_companyPopup = null;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateCompanyButtons()
    {
      // The box is reset to the stored Organization. Button 1, which copies company details, is
      // enabled only for non-empty text with a non-zero CompanyID.
      edCompany.Text = m_Per.Patient.Organization;

      (edCompany.Properties.Buttons[1] as EditorButton).Enabled = (edCompany.Text.Length != 0 && m_Per.Patient.CompanyID != 0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void m_companyPopup_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Runs when the popup closes by itself; it detaches this handler and drops the reference, so
      // a later CloseCompanyPopup does nothing.
      m_companyPopup.FormClosed -= m_companyPopup_FormClosed;
      m_companyPopup = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void m_companyPopup_OnOpenCompanyRecord(object sender, EventArgs e)
    {
      // The popup is closed first, and then a RecordDoubleClick command for "CO" with the company
      // row's OwnerID opens that company's record.
      CloseCompanyPopup();

      CommandString cs = new CommandString(CommandStrings.RecordDoubleClick, "CO");
      cs.param = new cLongParam(m_Per.Patient.CompanyRow.OwnerID);
      cs.useParam = true;
      App.DoCommand(cs);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void m_companyPopup_OnClearCompany(object sender, EventArgs e)
    {
      // Unlinks the company in the record, refreshes the company box and buttons, restarts the
      // journal if it is bound to data, marks the record modified, closes the popup and returns
      // focus to the company box.
      m_Per.Patient.CompanyRow = null;
      m_Per.Patient.Organization = "";

      UpdateCompanyButtons();

      if (m_JournalSidebar.JournalGrid.Gridcontrol.IsDataBound)
        m_JournalSidebar.JournalGrid.Start();

      recordModified();

      CloseCompanyPopup();

      edCompany.Focus();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void m_companyPopup_OnCopyDetails(object sender, EventArgs e)
    {
      ShowCopyCompanyDetails();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edCompany_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      // Button 0 either clears the box, when its Tag is "CLEAR", or opens the company pick list;
      // button 1 copies the linked company's details. bbiNewInvoice_ItemClick and
      // bbiNewCreditNote_ItemClick call this with a null sender to simulate button 0.
      if (e.Button.Index == 0)
      {
        if (e.Button.Tag as string == "CLEAR")
        {
          // Clearing empties both the box and Organization and marks the record modified;
          // CompanyID is left for WriteCtrlsToRec, which unlinks a blank box.
          edCompany.Text = "";
          m_Per.Patient.Organization = "";
          recordModified();
        }
        else
        {
          cPickItem.ShowPickList(this, edCompany);

          // A null PickListResult means the pick list was cancelled, and the box is left
          // unchanged. Otherwise the chosen row's Name and ID are looked up, and the company's
          // displayed name goes into the box.
          if (Glob.PickListResult != null)
          {
            DataRowView rowView = Glob.PickListResult as DataRowView;

            IMCompany co = LookupCompany(rowView["Name"] as string, Glob.PickListResultID, false);
            edCompany.Text = co.OrganizationAsDisplayed;
          }
        }
      }
      else if (e.Button.Index == 1)
        ShowCopyCompanyDetails();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShowCopyCompanyDetails()
    {
      // Copies the linked company row's address, phone, fax, email and web page into the editors
      // only; they reach the record at the next WriteCtrlsToRec. Country, mobile and work phone
      // are left as they are.
      cPerRow.cCompanyRow companyRow = m_Per.Patient.CompanyRow;

      edAddress1.Text = companyRow.Address1;
      edAddress2.Text = companyRow.Address2;
      edAddress3.Text = companyRow.Address3;
      edTownCity.Text = companyRow.Locality;
      edCounty.Text = companyRow.Region;
      edPostcode.Text = companyRow.PostalCode;
      edTelephone.Text = companyRow.Phone1;
      edFax.Text = companyRow.Fax;
      edEmail.Text = companyRow.Email;
      edWebpage.Text = companyRow.WWW;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edName_Leave(object sender, EventArgs e)
    {
      // When the first name editor is visible and both names are filled, Organization becomes
      // "first last", for example "Ann" and "Lee" give "Ann Lee", and a bound journal grid
      // restarts.
      if (edFirstname.Visible == true && edFirstname.Text.Length > 0 && edLastname.Text.Length > 0)
      {
        m_Per.Patient.Organization = edFirstname.Text + " " + edLastname.Text;

        if (m_JournalSidebar.JournalGrid.Gridcontrol.IsDataBound)
          m_JournalSidebar.JournalGrid.Start();
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edAddress_Leave(object sender, EventArgs e)
    {
      // Each null editor value is turned into "" so the joining below never meets null.
      string adr1 = (edAddress1.EditValue as string) ?? "";
      string adr2 = (edAddress2.EditValue as string) ?? "";
      string adr3 = (edAddress3.EditValue as string) ?? "";
      string town = (edTownCity.EditValue as string) ?? "";
      string county = (edCounty.EditValue as string) ?? "";
      string postcode = (edPostcode.EditValue as string) ?? "";

      string combinedAddress = adr1;

      // Empty parts are skipped when joining, e.g. "1 High St", "", "Leeds" gives "1 High St,
      // Leeds". A null field is treated as empty.
      if (adr2.Length > 0)
        combinedAddress += (", " + adr2);
      if (adr3.Length > 0)
        combinedAddress += (", " + adr3);
      if (town.Length > 0)
        combinedAddress += (", " + town);
      if (county.Length > 0)
        combinedAddress += (", " + county);
      if (postcode.Length > 0)
        combinedAddress += (", " + postcode);

      // The postcode hint is refreshed only when every address part is blank after trimming; with
      // any part filled, the hint stays as it was.
      if ((string)AppServerProxyTypes.CommonRoutines.Lrtrim(combinedAddress) == "")
        edPostcode.Properties.Buttons[0].Hint = CommonRoutines.GetAddressLookupHint(edPostcode.EditValue as string);  // Address Lookup Hint ...
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edPostcode_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      // With a postcode, the box is first normalised to trimmed upper case, so " ab1 2cd " becomes
      // "AB1 2CD", and the current address is passed to the lookup by ref.
      string postcode = (edPostcode.EditValue as string) ?? "";
      if (postcode.Length > 0)
      {
        edPostcode.Text = postcode.Trim().ToUpper();

        PerAddress per_Addr = new PerAddress();

        per_Addr.Address1 = edAddress1.Text;
        per_Addr.Address2 = edAddress2.Text;
        per_Addr.Address3 = edAddress3.Text;
        per_Addr.Town = edTownCity.Text;
        per_Addr.County = edCounty.Text;
        per_Addr.Country = edCountry.Text;
        per_Addr.Postcode = edPostcode.Text;
        per_Addr.Telephone = edTelephone.Text;
        per_Addr.Fax = edFax.Text;
        per_Addr.Email = edEmail.Text;

        cPostcodeLookup.OpenPostcodeLookup(this, ref per_Addr);

        // Only the address lines, town, county, postcode and country are copied back; telephone,
        // fax and email are sent to the lookup but not taken from it.
        edAddress1.EditValue = per_Addr.Address1;
        edAddress2.EditValue = per_Addr.Address2;
        edAddress3.EditValue = per_Addr.Address3;
        edTownCity.EditValue = per_Addr.Town;
        edCounty.EditValue = per_Addr.County;
        edPostcode.EditValue = per_Addr.Postcode;
        edCountry.EditValue = per_Addr.Country;
      }
      else
        cPostcodeLookup.OpenPostcodeLookup(this, null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edMobile_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edEmail_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      // Button 0 picks an address from the patient emails list when the box is empty, and
      // otherwise shows the save-email dialog. Button 1 starts an email transaction.
      if (e.Button.Index == 0)
      {
        if (String.IsNullOrEmpty(edEmail.Text) == true)
        {
          cPickItem.DoExclusivePickItem(this, CommandStrings.PatientEmails, edEmail, null);

          // A null PickListResult means nothing was chosen; otherwise the row's "EMail" column
          // replaces the box text.
          if (Glob.PickListResult != null)
          {
            DataRowView rowView = Glob.PickListResult as DataRowView;

            edEmail.Text = rowView["EMail"] as string;
          }
        }
        else
          CPTaskDialog.ShowEmailSave(this, edEmail.Text, cPatientDialogs.showEmailPatientHasNone());
      }
      else if (e.Button.Index == 1)
      {
        // With an address, a new email transaction is created with the trimmed address and the
        // hosting form's DialogResult is set to OK; with none, the no-address message is shown.
        if (String.IsNullOrEmpty(edEmail.Text) == false)
        {
          new cCOTransaction(this).newEmailTransaction(edEmail.Text.Trim());
          edEmail.FindForm().DialogResult = DialogResult.OK;
        }
        else
          cPatientDialogs.showEmailNoEmailAddress();
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edEmail_KeyPress(object sender, KeyPressEventArgs e)
    {
      char c = e.KeyChar;

      // Control characters such as backspace pass through, and so does a key that replaces the
      // whole selected text.
      if (c < 32)
        return;

      if (edEmail.SelectionLength == edEmail.TextLength)
        return;

      // Otherwise a typed space is swallowed, so spaces cannot be typed into the middle of an
      // address.
      if (c == ' ')
      {
        e.Handled = true;
        return;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edEmail_DoubleClick(object sender, EventArgs e)
    {
      // Opens a mail link for the trimmed address with the system handler, then sets the hosting
      // form's DialogResult to OK; an empty box does nothing.
      if (String.IsNullOrEmpty(edEmail.Text) == false)
      {
        System.Diagnostics.Process.Start(mailToString(edEmail.Text.Trim()));
        edEmail.FindForm().DialogResult = DialogResult.OK;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edCode_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      // Sets button 1's tooltip from m_invalidCode: the re-enter hint when set, empty otherwise.
      // The sender must be a ButtonEdit, which ReadCtrlsFromRec ensures by passing edCode.
      if (m_invalidCode)
      {
        ButtonEdit button = sender as ButtonEdit;
        button.Properties.Buttons[1].ToolTip = "Click to re-enter the patient code.";
      }
      else
      {
        ButtonEdit button = sender as ButtonEdit;
        button.Properties.Buttons[1].ToolTip = "";
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiQuickTransaction_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Starts a transaction in the journal grid, as the AddTransaction command does.
      m_JournalSidebar.JournalGrid.DoTransaction();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiViewClinicalNotes_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Opens the treatment notes preview for this patient's ID.
      new cPatientDialogs(false).showTreatmentNotesPreview(new cPerPatID(m_Per.Patient.PatID));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiViewClinicalSummary_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Opens the treatment summary preview for this patient's ID.
      new cPatientDialogs(false).showTreatmentSummaryPreview(new cPerPatID(m_Per.Patient.PatID));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiRecallPatient_ItemClick(object sender, EventArgs e)
    {
      // The recall dialog opens only when the current accountant's command permissions allow
      // CreateRecall; otherwise the click does nothing.
      if (cCommandAllow.CommandEnabled(CommandStrings.CreateRecall, App.AccountantsCommandAllows, 0, false))
        new cPatientDialogs(false).showNewRecallReminderForPatient(new cPerPatID(m_Per.Patient.PatID));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiDuplicateRecord_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Shows the duplicate-record popup control anchored to the clicked bar item.
      cPopup.PopupWithControl(0, bbiDuplicateRecord_Popup, sender as BarButtonItem);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiMergeRecord_ItemClick(object sender, ItemClickEventArgs e)
    {
      string name = "";

      // The first pick editor's value, upper-cased, becomes the name given to the merge; with no
      // value the name stays "". The merge targets this patient's ID in eThis style.
      if (m_aPickEdit[0].EditValue != null)
        name = (m_aPickEdit[0].EditValue as string).ToUpper();

      frmMerge.MergeRecord(null, 0, name, m_currPerPatID, cMerge.eMergeStyle.eThis);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiPasswordProtect_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Shows the password-protection popup control anchored to the clicked bar item.
      cPopup.PopupWithControl(0, bbiPasswordProtect_Popup, sender as BarButtonItem);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiAssignOnlineLogin_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Create an online login for patients\contacts\whoever without an existing online login record in Clinicoffice

      if (CPTaskDialog.ShowTaskDialogBox(this,
                                          "OnlinePay",
                                          "Create OnlinePay Account",
                                          "Do you want to create an OnlinePay login for this Patient ?",
                                          "",
                                          "",                                                   // source control
                                          "",
                                          "x\rCreate another &account\rCancel",
                                          ETaskDialogIcon.Warning) == DialogResult.OK)
      {
        // Runs only when the dialog returns OK: the payer is resolved with no pay options, and a
        // login is created using the email box text.
        cOnlinePayData onlinePayData = m_Per.ResolvePayer();
        onlinePayData.PayOptions = cOnlinePayData.PayerOptionsValue.none;
        MergeChangedList aChanges = new MergeChangedList();
        long newID = onlinePayData.CreateOnlinePayLogin(this, edEmail.Text, aChanges);

        // A non-zero ID means the login was created. m_old_companyID is then taken from the
        // current link, or 0 when no company row exists, and re-applied so the company connection
        // survives.
        if (newID != 0)
        {
          m_old_companyID = m_Per.Patient.CompanyRow == null ? 0 : m_Per.Patient.CompanyID;
          updateCompanyForPatient(m_Per.Patient.PatID, m_old_companyID); // reset company to retain connection
        }

      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiNewInvoice_ItemClick(object sender, ItemClickEventArgs e)
    {
      // When the typed company differs from Organization (ignoring spaces, not case) and the
      // patient has transactions, the user must first decide about the connection; no invoice is
      // created on that path.
      if (edCompany.Text.Trim().Length != 0 && edCompany.Text.Trim() != m_Per.Patient.Organization.Trim() && hasTransactions)
      {
        // Two rows are added to tabPopup.dataTab, one offering to update the connection and one
        // offering to keep it; each row holds a title, a question, a detail text and a
        // generated-by line.
        DataRow cRow = tabPopup.dataTab.NewRow();
        string accConnName = App.AccountantInitials + " (" + App.AccountantDisplayName + ")";

        cRow[0] = "Update Connection ...";
        cRow[1] = "Update '" + displayName + "'s" + " connection from" + "\r.. '" + m_Per.Patient.Organization + "' to" + "\r.. '" + edCompany.Text + "' ?";
        cRow[2] = "From-To Details Updated By " + accConnName + " from: '" + m_Per.Patient.Organization + "' to '" + edCompany.Text + "'\r\r\r\r\r\r\r\r\r\r\r\r";
        cRow[3] = "This transaction was generated by: " + cRecInfo.LogOnString;

        tabPopup.dataTab.Rows.Add(cRow);

        cRow = tabPopup.dataTab.NewRow();

        cRow[0] = "Edit the connection and\r keep the transaction";
        cRow[1] = "Do not alter '" + displayName + "'s current connection";
        cRow[2] = "'Organisation details as of 'now', " + "\r" + System.DateTime.Now.ToLongDateString() + " at " + System.DateTime.Now.ToLongTimeString() + "\r\r" + "      " + m_Per.Patient.Organization;
        cRow[3] = "This transaction was generated by: " + App.AccountantDisplayName.ToUpper();

        tabPopup.dataTab.Rows.Add(cRow);

        // The dialog appears left of the cursor by the form's width and 50 pixels higher. A cursor
        // at (900, 500) with a form 700 wide gives (200, 450).
        Point p = Cursor.Position;
        Size s = this.Size;
        p.X = p.X - s.Width;
        p.Y = p.Y - 50;

        frmTabPopup tDlg = new frmTabPopup(tabPopup, p);

        tDlg.ShowDialog(this);

        // Decision 0, the first row, replays a press of company button 0, which opens the company
        // pick list.
        if (tDlg.Decision == 0)
        {
          edCompany_ButtonClick(null, new ButtonPressedEventArgs(edCompany.Properties.Buttons[0]));
        }

        tDlg.Close();
      }
      else
      {
        // Otherwise a pre-authorised invoice is created. Its header carries the accountant, this
        // patient's ID, the payer account, today's date, a newly allocated document number and the
        // accountant's initials; the patient's clinic discount and attendees are added before it
        // goes to the journal grid.
        cTransaction aTran = cTransaction.CreateInvoice();
        aTran.PayerStatus = cTransactionPayerInfo.cPayStat.preAutho;

        aTran.AccountTranHeader = new AccountTranHeadStandard(0, App.AccountantID, m_currPerPatID, 0, 0, aTran.PayerAccID, 0,
                                                              cUtils.CurrDateAsCoDate(), aTran.DocNums.allocNotedLocal(), 0, "", 0, "", 0, "", false, 0,
                                                              0M, 0M, "", "", "", "", App.AccountantInitials, 0, 0);

        aTran.Discount = m_Per.Patient.ClinicDiscount;
        aTran.Attendees = m_attendees;
        m_JournalSidebar.JournalGrid.DoTransaction(aTran);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiNewPayment_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Builds a payment with the same header fields as a new invoice and the patient's clinic
      // discount, but without attendees, and hands it to the journal grid.
      cTransaction aTran = cTransaction.CreatePayment();
      aTran.PayerStatus = cTransactionPayerInfo.cPayStat.preAutho;

      aTran.AccountTranHeader = new AccountTranHeadStandard(0, App.AccountantID, m_currPerPatID, 0, 0, aTran.PayerAccID, 0,
                                                            cUtils.CurrDateAsCoDate(), aTran.DocNums.allocNotedLocal(), 0, "", 0, "", 0, "", false, 0,
                                                            0M, 0M, "", "", "", "", App.AccountantInitials, 0, 0);
      aTran.Discount = m_Per.Patient.ClinicDiscount;

      m_JournalSidebar.JournalGrid.DoTransaction(aTran);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void bbiNewCreditNote_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Same connection check and two-option dialog as bbiNewInvoice_ItemClick; only when the
      // check fails is a credit note created.
      if (edCompany.Text.Trim().Length != 0 && edCompany.Text.Trim() != m_Per.Patient.Organization.Trim() && hasTransactions)
      {
        DataRow cRow = tabPopup.dataTab.NewRow();
        string accConnName = App.AccountantInitials + " (" + App.AccountantDisplayName + ")";

        cRow[0] = "Update Connection ...";
        cRow[1] = "Update '" + displayName + "'s" + " connection from" + "\r.. '" + m_Per.Patient.Organization + "' to" + "\r.. '" + edCompany.Text + "' ?";
        cRow[2] = "From-To Details Updated By " + accConnName + " from: '" + m_Per.Patient.Organization + "' to '" + edCompany.Text + "'\r\r\r\r\r\r\r\r\r\r\r\r";
        cRow[3] = "This transaction was generated by: " + cRecInfo.LogOnString;

        tabPopup.dataTab.Rows.Add(cRow);

        cRow = tabPopup.dataTab.NewRow();

        cRow[0] = "Edit the connection and\r keep the transaction";
        cRow[1] = "Do not alter '" + displayName + "'s current connection";
        cRow[2] = "'Organisation details as of 'now', " + "\r" + System.DateTime.Now.ToLongDateString() + " at " + System.DateTime.Now.ToLongTimeString() + "\r\r" + "      " + m_Per.Patient.Organization;
        cRow[3] = "This transaction was generated by: " + App.AccountantDisplayName.ToUpper();

        tabPopup.dataTab.Rows.Add(cRow);

        Point p = Cursor.Position;
        Size s = this.Size;
        p.X = p.X - s.Width;
        p.Y = p.Y - 50;

        frmTabPopup tDlg = new frmTabPopup(tabPopup, p);

        tDlg.ShowDialog(this);

        if (tDlg.Decision == 0)
        {
          edCompany_ButtonClick(null, new ButtonPressedEventArgs(edCompany.Properties.Buttons[0]));
        }

        tDlg.Close();
      }
      else
      {
        // The credit note gets the same header and discount as an invoice but no attendees.
        cTransaction aTran = cTransaction.CreateCreditNote();
        aTran.PayerStatus = cTransactionPayerInfo.cPayStat.preAutho;

        aTran.AccountTranHeader = new AccountTranHeadStandard(0, App.AccountantID, m_currPerPatID, 0, 0, aTran.PayerAccID, 0,
                                                              cUtils.CurrDateAsCoDate(), aTran.DocNums.allocNotedLocal(), 0, "", 0, "", 0, "", false, 0,
                                                              0M, 0M, "", "", "", "", App.AccountantInitials, 0, 0);

        aTran.Discount = m_Per.Patient.ClinicDiscount;
        m_JournalSidebar.JournalGrid.DoTransaction(aTran);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edPortrait_ImageChanged(object sender, EventArgs e)
    {
      // Also raised when code assigns edPortrait.Image, which is why the new, load and save paths
      // clear the flag afterwards.
      m_portraitChanged = true;  // new photo has been loaded

      recordModified();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void edDOB_EditValueChanged(object sender, EventArgs e)
    {
      // Keeps the date of birth label in step with edDOB; OnAfterSaveRecord also calls it
      // directly.
      recalcLabelDOB();
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void xtraTabControl1_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
      // Each time the Clinical page (xtraTabPage2) is selected, the chart is set up again for this
      // patient. The scan handler is removed before it is added, so repeated visits attach it
      // once.
      XtraTabControl tabControl = sender as XtraTabControl;
      if (tabControl.SelectedTabPage == xtraTabPage2)
      {
        cPatientChartLWParams p = new cPatientChartLWParams(m_Per.Patient.PatID);

        edPictChart.setup(p, new cPatientChartLoader());
        edPictChart.ItemScanLocated -= edPatientChart_ItemScanLocated;
        edPictChart.ItemScanLocated += edPatientChart_ItemScanLocated;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void lbOtherInvoices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Show the context menu for fire service reporting in correct location

      Point p = pnlOtherInvoices.Parent.PointToScreen(pnlOtherInvoices.Bounds.Location);
      // The menu opens just below the panel's bottom edge.
      p.Offset(0, pnlOtherInvoices.Height);
      cmsOtherInvoices.Show(p);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateOtherInvoicesPanel()
    {
      // The menu is emptied first, so each call rebuilds it from the current query results.
      cmsOtherInvoices.Items.Clear();

      // Unsaved patients, with ID 0 or NEW_RECORD_ID, have no other invoices, so the panel is
      // hidden without a query.
      if (m_currPerPatID == 0 || m_currPerPatID == cUtils.NEW_RECORD_ID)
      {
        pnlOtherInvoices.Visible = false;
        return;
      }

      cClinicDB db = new cClinicDB();
      long fsr;
      // Returns the invoice rows and, through fsr, a count of outstanding fire service reports;
      // the connection is closed right after.
      DataTable invoices = db.PersonGetOtherInvoicesForDisplay(m_currPerPatID, out fsr);
      db.close();

      // With no invoice rows the panel is hidden, so the fire service notice below appears only
      // alongside at least one invoice.
      if (invoices.Rows.Count == 0)
      {
        pnlOtherInvoices.Visible = false;
        return;
      }

      pnlOtherInvoices.Visible = true;

      foreach (DataRow invoice in invoices.Rows)
      {
        // Each row becomes a menu item captioned by Menu_Caption, tagged with TRAN_ID, and opened
        // by mi_OtherInvoiceClick.
        ToolStripMenuItem mi = new ToolStripMenuItem();
        mi.Text = invoice["Menu_Caption"] as string;
        mi.Tag = invoice["TRAN_ID"];
        mi.Image = images481.Images[260];
        mi.Click += new EventHandler(mi_OtherInvoiceClick);

        cmsOtherInvoices.Items.Add(mi);
      }

      // The notice is singular or plural: fsr 1 gives "A fire service report ...", and fsr 3 gives
      // "Fire service reports ...". A 5-pixel "-" item comes before it.
      if (fsr > 0)
      {
        string st;

        if (fsr == 1)
          st = " A fire service report for this patient is outstanding ...";
        else
          st = " Fire service reports for this patient are outstanding ...";

        ToolStripMenuItem miSep = new ToolStripMenuItem();
        miSep.Text = "-";
        miSep.AutoSize = false;
        miSep.Height = 5;
        cmsOtherInvoices.Items.Add(miSep);

        ToolStripMenuItem miFSR = new ToolStripMenuItem();
        miFSR.Text = st;
        miFSR.Image = images481.Images[264];
        cmsOtherInvoices.Items.Add(miFSR);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void mi_OtherInvoiceClick(object sender, EventArgs e)
    {
      // The Tag holds the row's TRAN_ID, which is unboxed to long, and the transaction details
      // open through BE_TR_Details.
      ToolStripMenuItem mi = sender as ToolStripMenuItem;
      CommandString cs = new CommandString(CommandStrings.BE_TR_Details, "CO");
      cs.param = new cLongParam((long)mi.Tag);
      cs.useParam = true;
      App.DoCommand(cs);
    }

    #region Finances tab control handling

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void FinancesGridFrame_UpdateHeader(object sender, EventArgs e)
    {
      // Update the pending charges panel
      UpdatePendingChargesPanel();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void lbLinkCharges_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Link data "P", set for charges, selects page 1 of xtraTabControl2; anything else, such as
      // the "R" refund link, selects page 0.
      if (e.Link.LinkData as string == "P")
        xtraTabControl2.SelectedTabPageIndex = 1;
      else
        xtraTabControl2.SelectedTabPageIndex = 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdatePendingChargesPanel()
    {
      // Grid frame 0 is the finances frame; the panel reads its aggregated model data.
      var finGridFrame = (FinancesGridFrame)m_aGridFrames[0]; // get index dynamically if required

      if (null == finGridFrame)
        return;

      var modelData = finGridFrame.ModelAggData;

      // With no model data yet, the panel stays hidden.
      if (null == modelData)
      {
        pnlCharges.Visible = false;
        return;
      }

      // None hides the panel; Credit and Charges each set the caption, amount, icon, link text and
      // link data, then show the panel.
      switch (modelData.PendingChargesState)
      {
        case FinancesGridFrame.PendingChargesState.None:
          {
            pnlCharges.Visible = false;
            break;
          }

        case FinancesGridFrame.PendingChargesState.Credit:
          {
            lbChargesSummary.Text = "This patient has a credit on their account of";
            // The amount is formatted "###,##0.00" with the current culture's separators, so
            // 1234.5 shows as "1,234.50" and 0.5 as "0.50".
            lbPendingCharges.Text = modelData.GetPmtDue().ToString("###,##0.00");
            imgCharges.Image = GetXPImage(Glyphs.info16x16);
            lbLinkCharges.Text = "Create a refund";
            lbLinkCharges.LinkArea = new LinkArea(0, lbLinkCharges.Text.Length);
            // The whole link text is made clickable, and "R" tells lbLinkCharges_LinkClicked to
            // open page 0.
            lbLinkCharges.Links[0].LinkData = "R";

            pnlCharges.Visible = true;
            break;
          }

        case FinancesGridFrame.PendingChargesState.Charges:
          {
            lbChargesSummary.Text = "This patient has been charged another/other fee(s) of";
            // Shows the pending charges amount with the same format; "P" in the link data sends
            // lbLinkCharges_LinkClicked to page 1.
            lbPendingCharges.Text = modelData.PendingChargesAmt.ToString("###,##0.00");
            imgCharges.Image = GetXPImage(Glyphs.warning16x16);
            lbLinkCharges.Text = "Create appropriate finance & update";
            lbLinkCharges.LinkArea = new LinkArea(0, lbLinkCharges.Text.Length);
            lbLinkCharges.Links[0].LinkData = "P";

            pnlCharges.Visible = true;
            break;
          }
      }
    }

    #endregion
  } ;
}
