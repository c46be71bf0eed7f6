/*
 * Edits one person or patient record, held in m_Per, through DevExpress editors: ReadCtrlsFromRec
 * copies the record into the controls, and WriteCtrlsToRec copies them back. Each read also
 * rebuilds the content around the fields: the upcoming-appointments grid, the quotes,
 * unbilled-charges and other-invoices info panels, the journal and SMS sidebars, documents,
 * consent and the admin adapter. Toolbar and editor-button handlers mostly pass the current record
 * ID to AppCommands or ExecutiveUtils, and several of them save first through SaveAndLoad. The
 * company link is shown in a short-lived frmCompanyPopup, and whether that popup exists and is
 * visible decides which buttons edCompany offers. Dock panels are tied to the tab control, so they
 * are enabled only while xtraTabPage1 is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using CO_DB;
using DraraTix;
using ZenleVo;

namespace ClinicOffice
{
	public partial class frmEditorPatient : frmEditorBaseRec, IDockableHost
	{
		#region Fields

		/// <summary>
		/// Record being edited; every read, write and handler below works on it and does not check
		/// it for null, except getRecordName.
		/// </summary>
		private cPer						m_Per;
		private cDockHostHelper				m_dockHostHelper;
		/// <summary>
		/// Set by edPortrait_ImageChanged and cleared after each read, so WriteCtrlsToRec writes
		/// the portrait back only when the image changed after loading.
		/// </summary>
		private bool						m_portraitChanged;
		private ContextMenuStrip			cmsQuotesPending;
		private ContextMenuStrip			cmsQuotesInvoiced;
		private ContextMenuStrip			cmsOtherInvoices;
		private ucDocsAndFiles				m_docsAndFiles;
		private ucAdminFormAdapter			m_adminFormAdapter;
		/// <summary>
		/// While true, OnCanLeaveRecord refuses to leave the record and sends the user back to the
		/// code field.
		/// </summary>
		private bool						m_invalidCode;
		private PSLoqate.ucPostcodeLookup	ucPostcodeLookup1;
		private cLoqateHelper				m_loqateHelper;
		private BarButtonItem				m_bbiMergeRecord;
		private BarButtonItem				m_bbiAssignAccess;
		private BarButtonItem				m_bbiPasswordProtect;
		private BarButtonItem				m_bbiAssignOnlineLogin;
		private BarButtonItem				m_bbiViewClinicalNotes;
		private BarButtonItem				m_bbiViewClinicalSummary;
		private ucConsentUI					m_consentUI;
		private ucJournalSidebar			m_journalSidebar;
		private ucSMSChatSidebar			m_smsChatSidebar;
		/// <summary>
		/// Cleared on every record read, so consent-warning suppression never carries over from one
		/// record to the next.
		/// </summary>
		private bool						m_ignoreConsentWarnings;
		private bool						m_nameChanged;
		/// <summary>
		/// Null whenever no company popup is open; m_companyPopup_FormClosed resets it, and
		/// UpdateCompanyButtons reads it to choose the button set.
		/// </summary>
		private frmCompanyPopup				m_companyPopup;
		/// <summary>
		/// Time of the last accepted click on the clinical-notes button, used to drop repeat clicks
		/// that arrive within 200 ms.
		/// </summary>
		private DateTime					m_last_bbiViewClinicalNotes_ItemClick;

		#endregion
		#region Designer fields

		private System.ComponentModel.IContainer	components;
		private LayoutControl						layoutControl1;
		private TextEdit							edMiddlename;
		private TextEdit							edLastname;
		private TextEdit							edFirstname;
		private TextEdit							edTitle;
		private LayoutControlGroup					layoutControlGroup1;
		private ButtonEdit							edCompany;
		private DevExpress.XtraTab.XtraTabControl	xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage		xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage		xtraTabPage2;
		private TextEdit							edAddress1;
		private TextEdit							edTownCity;
		private TextEdit							edCounty;
		private TextEdit							edCountry;
		private ButtonEdit							edTelephone;
		private ButtonEdit							edWorkTel;
		private ButtonEdit							edMobile;
		private TextEdit							edFax;
		private ButtonEdit							edEmail;
		private HyperLinkEdit						edWebpage;
		private PictureEdit							edPortrait;
		private LayoutControlGroup					layoutGroupName;
		private LayoutControlItem					layoutControlItem1;
		private ButtonEdit							edCode;
		private TextEdit							edKnownAs;
		private LayoutControlItem					layoutControlItem2;
		private LayoutControlItem					layoutControlItem3;
		private LayoutControlItem					layoutControlItem20;
		private LayoutControlItem					layoutControlItem4;
		private LayoutControlItem					lciCode;
		private MemoEdit							memoEdit1;
		private LayoutControlItem					layoutControlItem18;
		private DevExpress.XtraTab.XtraTabPage		xtraTabPage3;
		private DevExpress.XtraTab.XtraTabPage		xtraTabPage4;
		private DevExpress.XtraTab.XtraTabPage		xtraTabPage6;
		private ButtonEdit							edPostcode;
		private TextEdit							edAddress3;
		private TextEdit							edAddress2;
		private DockManager							dockManager1;
		private MyGridLookupEdit						edPatCategory;
		private LayoutControlItem					layoutControlItem23;
		private ComboBoxEdit						edSex;
		private DateEdit							edDOB;
		private TextEdit							edWeight;
		private TextEdit							edHeight;
		private MyPerLookupEdit						edFamilyHead;
		private MyPerLookupEdit						edRefByPerson;
		private MyPerLookupEdit						edGP;
		private MyGridLookupEdit					edPractitioner;
		private MyGridLookupEdit					edOccupation;
		private MyPerLookupEdit						edInvoiceRecipient;
		private TextEdit							edInsuranceRef;
		private MyPerLookupEdit						edInsuranceCo;
		private MyGridLookupEdit					edMaritalStatus;
		private MyGridLookupEdit					edPatientStatus;
		private MyGridLookupEdit					edReferredBy;
		private MyPerLookupEdit						edRespParty;
		private SpinEdit							edDiscountPercent;
		private CheckEdit							edIsContact;
		private MyGridLookupEdit					edClinic;
		private MyLabelDOB							labelDOB1;
		private DateEdit							edRegistrationDate;
		private CheckEdit							cbConsent;
		private MyLabelAccBalance					labelAccBalance1;
		private SpinEdit							edInvDueDays;
		private LayoutControlGroup					layoutGroupAddress;
		private LayoutControlGroup					layoutGroupAddressFields;
		private LayoutControlItem					layoutControlItem5;
		private LayoutControlItem					layoutControlItem6;
		private LayoutControlItem					layoutControlItem8;
		private LayoutControlItem					layoutControlItem9;
		private LayoutControlItem					layoutControlItem10;
		private LayoutControlItem					layoutControlItem11;
		private LayoutControlItem					layoutControlItem24;
		private LayoutControlItem					layoutControlItem7;
		private LayoutControlGroup					layoutGroupContactFields;
		private LayoutControlItem					layoutControlItem12;
		private LayoutControlItem					layoutControlItem13;
		private LayoutControlItem					layoutControlItem14;
		private LayoutControlItem					layoutControlItem15;
		private LayoutControlItem					layoutControlItem16;
		private LayoutControlItem					layoutControlItem17;
		private LayoutControlItem					layoutControlItem41;
		private LayoutControlGroup					layoutGroupMedical;
		private LayoutControlGroup					layoutControlGroup2;
		private LayoutControlItem					layoutControlItem28;
		private LayoutControlItem					layoutControlItem36;
		private LayoutControlItem					layoutControlItem32;
		private LayoutControlItem					layoutControlItem25;
		private LayoutControlItem					layoutControlItem27;
		private LayoutControlItem					layoutControlItem22;
		private LayoutControlItem					layoutControlItem26;
		private LayoutControlItem					layoutControlItem43;
		private LayoutControlGroup					layoutControlGroup3;
		private LayoutControlItem					layoutControlItem37;
		private LayoutControlItem					layoutControlItem39;
		private LayoutControlItem					layoutControlItem38;
		private LayoutControlItem					layoutControlItem40;
		private LayoutControlItem					layoutControlItem46;
		private LayoutControlItem					layoutControlItem47;
		private EmptySpaceItem						emptySpaceItem5;
		private EmptySpaceItem						emptySpaceItem1;
		private LayoutControlGroup					layoutControlGroup4;
		private LayoutControlItem					layoutControlItem29;
		private LayoutControlItem					layoutControlItem30;
		private LayoutControlItem					lciConsent;
		private LayoutControlGroup					layoutControlGroup5;
		private LayoutControlItem					layoutControlItem33;
		private LayoutControlItem					layoutControlItem31;
		private LayoutControlItem					layoutControlItem35;
		private LayoutControlItem					layoutControlItem34;
		private LayoutControlItem					layoutControlItem42;
		private LayoutControlItem					layoutControlItem44;
		private EmptySpaceItem						emptySpaceItem2;
		private LayoutControlGroup					layoutGroupCustom;
		private LayoutControlGroup					layoutGroupNotepad;
		private LayoutControlItem					layoutControlItem21;
		private EmptySpaceItem						emptySpaceItem3;
		private LayoutControlItem					lciLoqate;
		private LayoutControlItem					lciDOB;
		private DraraTix.InfoPanel					infoQuotes;
		private DraraTix.InfoPanel					infoCharges;
		private DraraTix.InfoPanel					infoOtherInvoices;
		private DevExpress.XtraTab.XtraTabPage		xtraTabPage5;

		#endregion
		#region Properties

		/// <summary>
		/// Exposes the docking helper so IDockableHost callers can reach the sidebars set up in
		/// SetupLayoutControl.
		/// </summary>
		public cDockHostHelper DockHostHelper => m_dockHostHelper;

		#endregion
		#region Constructor

		public frmEditorPatient()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
		}

		#endregion
		#region Grid events

		/// <summary>
		/// Runs each time the appointments grid builds its context menu and adds a "Go to diary"
		/// item. The popup is stored in the item's Tag so GotoInDiary can find the row that was
		/// right-clicked.
		/// </summary>
		private void m_gridApps_AfterBuildGridPopupMenu(object sender, PopupMenu popup)
		{
			BarButtonItem item = new BarButtonItem( layoutItemController().BarManager, "Go to diary" );
			// The item must be registered with the BarManager before it can be shown in a
			// DevExpress popup menu.
			layoutItemController().BarManager.Items.Add( item );
			item.Tag = popup;
			item.ItemClick += GotoInDiary;

			popup.AddCustomItem( item );
		}
		
		/// <summary>
		/// Opens the diary at the appointment under the context menu, using the ID column filled in
		/// by SetupGridSources.
		/// </summary>
		private void GotoInDiary(object sender, ItemClickEventArgs e)
		{
			try
			{
				BarButtonItem item = (BarButtonItem)sender;
				PopupMenu popup = (PopupMenu)item.Tag;

				// The context row is null when the menu was opened over empty grid space; nothing
				// happens then.
				DataRow currentRow = popup.GetPopupContextRow() as DataRow;
				if( currentRow != null )
				{
					// ReadInt32 falls back to 0 when the column cannot be read, and the NonNull
					// test decides whether navigation goes ahead.
					long diaryRecordID = DB.ReadInt32( currentRow, "ID", 0 );
					if( DB.NonNull( diaryRecordID ) )
						AppCommands.GotoDiaryRecord( diaryRecordID );
				}
			}
			catch{}
		}

		#endregion
		#region SetupGridSources

		/// <summary>
		/// Rebuilds the upcoming-appointments grid from m_Per.UpcomingApptCache in a fresh
		/// DataTable on each call. It runs from ReadCtrlsFromRec, so the grid always follows the
		/// record that was last loaded.
		/// </summary>
		private void SetupGridSources()
		{
			#region ... Upcoming appointments

			DataTable patApptsTable = new DataTable();
			patApptsTable.Columns.Add( new DataColumn("ID", typeof(long)) );
			patApptsTable.Columns.Add( new DataColumn("Start", typeof(DateTime)) );
			patApptsTable.Columns.Add( new DataColumn("Practitioner", typeof(string)) );
			patApptsTable.Columns.Add( new DataColumn("Type", typeof(string)) );

			// BeginDataUpdate and EndDataUpdate bracket the clear and rebind, so the view redraws
			// once rather than once per change.
			m_gridAppsView.BeginDataUpdate();
			m_gridAppsView.ClearDocument();
	
			cDDEApptCache apptCache = (cDDEApptCache)AppBase.DDECacheController;
			// Adds ID descending to the shared sort order so appointments with equal sort keys
			// still come out in a fixed order, newest ID first.
			string sortExpr = apptCache.SortExprAllPatientsLimited + ", ID DESC";
			foreach( cDDEApptRec rec in m_Per.UpcomingApptCache.GetFilterUsingSortExpr(sortExpr,null) )
			{
				// Inactive appointments are skipped, so the grid lists only active upcoming ones.
				if( rec.IsActive )
				{
					DataRow row = patApptsTable.NewRow();
					row["ID"] = rec.RecordID;
					row["Start"] = rec.Start;
					// Practitioner and type are stored as display text resolved from cache IDs, so
					// the grid needs no lookup columns.
					row["Practitioner"] = cDDECacheController.GetPerName(rec.DocID);
					row["Type"] = cDDECacheController.GetApptTypeDescription(rec.ApptTypeID);
					patApptsTable.Rows.Add( row );
				}
			}
			
			m_gridAppsCtrl.DataSource = patApptsTable;
			// Unsubscribing before subscribing keeps exactly one handler attached, even though
			// this method runs on every record load; without it the diary menu item would be added
			// once more per load.
			m_gridAppsView.AfterBuildGridPopupMenu -= m_gridApps_AfterBuildGridPopupMenu;
			m_gridAppsView.AfterBuildGridPopupMenu += m_gridApps_AfterBuildGridPopupMenu;
			
			m_gridAppsView.EndDataUpdate();

			#endregion
		}

		#endregion
		#region Docs Tab

		/// <summary>
		/// Reloads the documents view if the documents control exists; with no documents control
		/// this does nothing.
		/// </summary>
		public void RefreshDocs()
		{
			if( m_docsAndFiles != null )
				m_docsAndFiles.DoRefreshView();
		}

		#endregion

		#region ExecuteCommand

		/// <summary>
		/// Reacts only to commands raised by this same form: a journal-entry command starts an edit
		/// in the journal sidebar, and both command types then focus the notes editor.
		/// </summary>
		public override void ExecuteCommand( object CommandObj )
		{
			if( CommandObj is cCmdData_CreateJournalEntry )
			{
				cCmdData_CreateJournalEntry cmdData = (cCmdData_CreateJournalEntry)CommandObj;
				// Commands from other editor forms reach this method too, so the CallingForm check
				// stops them from changing this form.
				if( cmdData.CallingForm == this && m_journalSidebar != null )
				{
					cCmdData_StartEdit data = new cCmdData_StartEdit();
					m_journalSidebar.ExecuteCommand(data);
					edNotes.Focus();
				}
			}

			else if( CommandObj is cCmdData_CreateNoteEntry )
			{
				cCmdData_CreateNoteEntry cmdData = (cCmdData_CreateNoteEntry)CommandObj;
				if( cmdData.CallingForm == this )
					edNotes.Focus();
			}
		}

		#endregion
		#region SetupLayoutControl

		/// <summary>
		/// Extends the base layout setup with the docking sidebars, tab-driven dock enabling, memo
		/// text and several visibility rules read from configuration and the lookup cache.
		/// </summary>
		protected override void SetupLayoutControl(LayoutControl control, string AliasTableName)
		{
			base.SetupLayoutControl(control, AliasTableName);

			// The journal and SMS chat sidebars are both handed to the dock helper as one list;
			// either may still be null at this point, and the helper receives them as they are.
			List<ucDockSidebar> journalSideBars = new List<ucDockSidebar>();

			journalSideBars.Add( m_journalSidebar );
			journalSideBars.Add( m_smsChatSidebar );

			m_dockHostHelper.Setup( dockHost1, dockSidebarControl1, journalSideBars );
			
			#region IDockableHost Implementation
			
			// Registers dockManager1 with the helper under key 1.
			m_dockHostHelper.AddDockManager(1, dockManager1);

			// After any tab switch, the dock manager is enabled only when the new page is
			// xtraTabPage1; the Changing handler below does the same before the switch.
			xtraTabControl1.SelectedPageChanged += (object s, DevExpress.XtraTab.TabPageChangedEventArgs args)
				=> { dockManager1.SetEnabled(args.Page == xtraTabPage1); };
			xtraTabControl1.SelectedPageChanging += xtraTabControl1_SelectedPageChanging;

			#endregion

			#region Load memo text

			try
			{
                // The stored memo text is applied only when it is non-empty, so the designer text
                // stays otherwise; any failure reading it is ignored.
                string text = AppDocs.MemoPatient;
                if( text.Length > 0 )
					memoEdit1.Text = text;
			}
			catch{}

			#endregion

			#region Hide Name tab altogether if NameField List is empty
			{
				// With no custom name fields defined, the name tab is removed entirely rather than
				// shown empty.
				if( !CustomFieldDefs.HasAnyEntries(FieldsListNames.PatNameFields) )
					xtraTabControl1.TabPages.Remove(xtraTabPage6);
			}
			#endregion

			#region Hide Address 2 and 3

			// When the setting is on, both extra address lines and their layout items are hidden
			// completely.
			if( AppConfig.Display.Get_or_Set_Bool("PatientsHideAddress23") )
			{
				edAddress2.Visible = false;
				edAddress3.Visible = false;
				layoutControlItem7.Visible = false;
				layoutControlItem24.Visible = false;
			}
			else
			{
				// Otherwise these two layout items keep their slots but hide their content, fixed
				// to the town field's width and the first address line's height so the address
				// block stays aligned.
				layoutControlItem7.ContentVisible = false;
				layoutControlItem7.MinSize = new Size(edTownCity.Width,edAddress1.Height);
				layoutControlItem7.MaxSize = new Size(edTownCity.Width,edAddress1.Height);
				layoutControlItem7.SizeConstraintsType = SizeConstraintsType.Custom;
				layoutControlItem24.ContentVisible = false;
				layoutControlItem24.MinSize = new Size(edTownCity.Width,edAddress1.Height);
				layoutControlItem24.MaxSize = new Size(edTownCity.Width,edAddress1.Height);
				layoutControlItem24.SizeConstraintsType = SizeConstraintsType.Custom;
			}

			#endregion

			#region Reduce data entry points for Financial Adjustments

			// These financial layout items are always hidden, and the custom group starts
			// collapsed, whatever the record.
			layoutControlItem28.Visible = false;
			layoutControlItem36.Visible = false;
			layoutControlItem37.Visible = false;
			layoutControlItem38.Visible = false;
			layoutControlItem39.Visible = false;
			layoutGroupCustom.Expanded = false;

			#endregion
			#region Hide refered by?
			// The referred-by field is hidden when the cache holds no active referred-by entries;
			// WriteCtrlsToRec uses the same test to skip writing that field.
			if( cDDECacheController.PatDocumentary.CountActive<ReferredByDataTableGenerator>() < 1 )
			{
				layoutControlItem10.Visible = false;
				// cannot find a cleaner way to stop the field to move to the first position
				layoutGroupCustom.Text = "";
				// Setting the text to empty and back forces the group to lay out again after the
				// item was hidden.
				layoutGroupCustom.Text = "Custom fields";
			}
			#endregion
			#region Layout padding

			// Removes outer padding from the root group and lets the name group use its own
			// background color.
			layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
			layoutGroupName.AppearanceGroup.Options.UseBackColor = true;

			#endregion
		}

		#endregion
		#region OnFormShown and OnFormClosing

		/// <summary>
		/// Once the form is shown, focus starts on the patient code field.
		/// </summary>
		protected override void MyOnFormShown()
		{
			base.MyOnFormShown();
			edCode.Focus();
		}

		/// <summary>
		/// Tears down the docking controls first, while the form and its controls still exist, and
		/// then lets the base class close.
		/// </summary>
		protected override void MyOnFormClosing()
		{
			m_dockHostHelper.KillCtrls();
			base.MyOnFormClosing();
		}

		#endregion

        #region OnCanLeaveRecord

        /// <summary>
        /// Returns false to stop navigation away from the current record. The checks are skipped
        /// when the form is already closing after a save.
        /// </summary>
        protected override bool OnCanLeaveRecord()
		{
			// Do not invalidate the form if we have been asked to save and we are
			// closing anyway, having saved the record.

			if( !mJustSaveAndClosing )
			{
				// Prevent an invalid code being saved.

				if( m_invalidCode )
				{
					// Names the duplicate code in the message, then moves to the tab holding the
					// code field so the user can correct it there.
					Program.ShowMessageBox(	"Code \"" + edCode.EditValue.ToString() + "\" is already in use. Please enter a unique value for this field"
											,"Invalid Code"
											,MessageBoxButtons.OK
											,MessageBoxIcon.Exclamation );

					xtraTabControl1.SelectedTabPage = xtraTabPage6;
					edCode.Focus();

					return (false);
				}

				// An address-lookup error also blocks leaving: the address tab and postcode field
				// are brought forward and the user is asked to authenticate again.
				if( m_loqateHelper.IsError() )
				{
					xtraTabControl1.SelectedTabPage = xtraTabPage1;
					edPostcode.Focus();
					m_loqateHelper.AskAuthenticateAndGoToTabIfFailed(true, null);
					return (false);
				}
			}

			// Leaving is allowed when neither check fails, or always while closing after a save.
			return (true);
		}

		#endregion
		#region ResetInterface

		/// <summary>
		/// Makes the record navigation and find buttons visible again whenever the interface is
		/// reset.
		/// </summary>
		protected override void ResetInterface()
		{
			m_bbiNewRecord.Visibility = BarItemVisibility.Always;
			m_bbiPreviousRecord.Visibility = BarItemVisibility.Always;
			m_bbiNextRecord.Visibility = BarItemVisibility.Always;
			m_bbiViewDeletedRecords.Visibility = BarItemVisibility.Always;
			m_bbiFind.Visibility = BarItemVisibility.Always;
		}

		#endregion
		#region SetupAsReadOnly

		/// <summary>
		/// After the base read-only setup, the code field is always read-only. Title, first and
		/// last name can be edited only with the kEditPatTitleName special access, whatever Value
		/// is.
		/// </summary>
		public override void SetupAsReadOnly(bool Value)
		{
			base.SetupAsReadOnly(Value);

			edCode.Properties.ReadOnly = true;
			edTitle.Properties.ReadOnly = !mainWin.SpecialAccessEnabled(cDBRoleInfo.cSpecialAccess.kEditPatTitleName);
			edFirstname.Properties.ReadOnly = !mainWin.SpecialAccessEnabled(cDBRoleInfo.cSpecialAccess.kEditPatTitleName);
			edLastname.Properties.ReadOnly = !mainWin.SpecialAccessEnabled(cDBRoleInfo.cSpecialAccess.kEditPatTitleName);
		}

		#endregion
		#region EnableDisableControlsForRecordLock

		/// <summary>
		/// Record locking switches only the code and the three main name fields; other editors keep
		/// their state.
		/// </summary>
		protected override void EnableDisableControlsForRecordLock( bool Enable )
		{
			edCode.Enabled = Enable;
			edTitle.Enabled = Enable;
			edFirstname.Enabled = Enable;
			edLastname.Enabled = Enable;
		}

		#endregion
		#region PrintThisScreen

		/// <summary>
		/// Prints the patient report for the current table alias, on US Letter or the default paper
		/// as the display setting says.
		/// </summary>
		protected override void PrintThisScreen()
		{
			BaseReport.Patient theReport = new BaseReport.Patient( AppConfig.Display.UseUSLetter );

			theReport.Print( m_TableAlias );
		}

		#endregion
		#region RefreshJournal

		/// <summary>
		/// Reloads the journal sidebar when there is one; ReadCtrlsFromRec calls this for each
		/// record it loads.
		/// </summary>
		public void RefreshJournal()
		{
			if( m_journalSidebar != null )
				m_journalSidebar.RefreshView();
		}

		#endregion
		#region RefreshSMSChat

		/// <summary>
		/// Reloads the SMS chat sidebar when there is one.
		/// </summary>
		public void RefreshSMSChat()
		{
			if( m_smsChatSidebar != null )
				m_smsChatSidebar.RefreshView();
		}

        #endregion

        #region ReadCtrlsFromRec

        /// <summary>
        /// Gives a display name made from title, first and last name, or null when no record is
        /// loaded or building the name throws.
        /// </summary>
        protected override string getRecordName()
		{
			try
			{
				if( m_Per != null )
					return (cString.ConcatNames(m_Per.Name.Title, m_Per.Name.FirstName, m_Per.Name.LastName));
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Fills every editor from m_Per and then refreshes the dependent panels, sidebars and
		/// grids. Control-state updates are suppressed while the fields are set and restored before
		/// the panels are refreshed.
		/// </summary>
		protected override void ReadCtrlsFromRec()
		{
			// The previous flag value is kept so that a nested call puts back the caller's state
			// rather than forcing false.
			bool OLD_mDoNotUpdateCtrlsState = mDoNotUpdateCtrlsState;
			mDoNotUpdateCtrlsState = true;

			var NAME = m_Per.Name;
			var ADDR = NAME.Addr;

			#region Name and address tabs

			edTitle.Text = NAME.Title;
			edFirstname.Text = NAME.FirstName;
			edMiddlename.Text = NAME.InitialMiddleName;
			edLastname.Text = NAME.LastName;
			// KnownAs is read only when the database version has that column; the field is enabled
			// only when it holds text, so an empty known-as name cannot be typed in here.
			if( cDBVersionInfo.KnownAsExists )
				edKnownAs.Text = NAME.KnownAs;
			edKnownAs.Enabled = (edKnownAs.Text.Length > 0);
			edCompany.Text = NAME.CompanyName;
			edAddress1.Text = ADDR.Address1;
			edAddress2.Text = ADDR.Address2;
			edAddress3.Text = ADDR.Address3;
			edTownCity.Text = ADDR.TownCity;
			edCounty.Text = ADDR.County;
			edPostcode.Text = ADDR.Postcode;
			edCountry.Text = ADDR.Country;
			edTelephone.Text = ADDR.Telephone;
			edWorkTel.Text = ADDR.WorkTel;
			edMobile.Text = ADDR.Mobile;
			edFax.Text = ADDR.Fax;
			edEmail.Text = ADDR.Email;

			#endregion
			#region Portrait

			// Loading the stored image happens before the changed flag is cleared below, so the
			// load itself never counts as an edit.
			edPortrait.Image = m_Per.PortraitImage;

			if( m_bbiSendInMsg.Visibility == BarItemVisibility.Never )
				m_bbiSendInMsg.Visibility = BarItemVisibility.Always;

			ShowPortraitImage();
			m_portraitChanged = false;

			#endregion
			#region Non Required

			edCode.Text = m_Per.Code;
			// The discount is shown only to users allowed to edit it; others keep whatever the
			// control held before.
			if (mainWin.SpecialAccessEnabled(cDBRoleInfo.cSpecialAccess.kEditDiscountPercent))
				EditValueToCtrl(edDiscountPercent, m_Per.PatDiscountPercent);

			edIsContact.Checked = m_Per.IsContact;
			// Setting the company ID also checks that a link record exists and resets the ID to 0
			// when it does not.
			SetCompanyID( m_Per.CompanyID );

			#endregion
			#region Info tab

			EditValueToCtrl(edSex, m_Per.Sex);
			// After the sex value is set, the selected item's text is copied into the editor so
			// the shown text matches the value.
			Update_edSex();
			EditValueToCtrl(edDOB, m_Per.DOB);
			EditValueToCtrl(edRegistrationDate, m_Per.RegistrationDate);
			EditValueToCtrl(edPatCategory, m_Per.PatCategoryID);
			EditValueToCtrl(edWeight, m_Per.Weight);
			EditValueToCtrl(edHeight, m_Per.Height);
			EditValueToCtrl(edPractitioner, m_Per.DocID );
			// The lookup editors are given the stored ID and then show the matching name
			// themselves.
			edGP.SetAndShowStringID( m_Per.GpID );
			edFamilyHead.SetAndShowStringID( m_Per.FamilyHeadID );
			EditValueToCtrl(edOccupation, m_Per.OccupationID);

			#endregion
			#region Fin tab

			EditValueToCtrl(edInvoiceRecipient, m_Per.InvRecipientID);
			EditValueToCtrl(edMaritalStatus, m_Per.MaritalStatusID);
			EditValueToCtrl(edInsuranceCo, m_Per.InsurerID);
			EditValueToCtrl(edPatientStatus, m_Per.PatientStatusID);
			EditValueToCtrl(edInsuranceRef, m_Per.InsuranceRef);
			EditValueToCtrl(edReferredBy, m_Per.PatReferredByID);
			EditValueToCtrl(edRespParty, m_Per.ResponsiblePartyID);
			EditValueToCtrl(edRefByPerson, m_Per.RefByActiveAtAnyRefLevelID);
			EditValueToCtrl( edClinic, m_Per.ClinicID );

			#endregion
			#region Fin tab (3)

			labelDOB1.UpdatePanel(cMedex.BirthAge, cMedex.DeathAge, cMedex.IsDeceased);
			// For records where IsNatural is false, the balance and due-days panels are zeroed and
			// hidden; for natural persons both are filled from the record and shown.
			if( !m_Per.IsNatural )
			{
				labelAccBalance1.UpdatePanel(0);
				labelAccBalance1.Visible = false;
				invDueDays.UpdatePanel(0);
				invDueDays.Visible = false;
			}
			else
			{
				labelAccBalance1.UpdatePanel(m_Per.AccountBalance);
				labelAccBalance1.Visible = true;
 				// The personal value goes into the editor, while the panel shows the global due
 				// days from the arrears control record.
 				edInvDueDays.EditValue = m_Per.InvoiceDueDays;
				invDueDays.UpdatePanel(cDDECacheController.GetArrearsControlRec().InvDueDays);
				// The label follows the sign of the personal value: 0 means the global rule
				// applies, a negative value such as -14 means days from the invoice date, and a
				// positive value such as 5 means days before the end of the calendar month.
				invDueDays.NoteText = (m_Per.InvoiceDueDays == 0)
										? "days from invoice date (Global)"
										: ((m_Per.InvoiceDueDays < 0)
												? "days from invoice date (Personal)"
												: "days before end of calendar month\n(Personal)");
				invDueDays.Visible = true;
			}
			#endregion
			#region Consent

			// Consent, other invoices and the consent tab header are refreshed for the new record;
			// m_IgnoreBeforeClose is cleared along the way.
			if (m_consentUI != null)
				m_consentUI.UpdateFor(m_Per.RecordIdentity);
			UpdateOtherInvoicesPanel();
			m_IgnoreBeforeClose = false;
			UpdateConsentTabHeader();

			#endregion
			#region Consent warnings

			m_ignoreConsentWarnings = false;
		
			#endregion
			
			RefreshJournal();

			// An empty password selects the "Password protect..." wording. The button stays
			// enabled when a password exists, or for users with full access.
			m_bbiPasswordProtect.Caption = (m_Per.Password == "") ? "Password protect..." : "Modify password protection...";
			m_bbiPasswordProtect.Enabled = (m_Per.Password != "") || AppBase.Security.FullAccessEnabled;

			mDoNotUpdateCtrlsState = OLD_mDoNotUpdateCtrlsState;

			// These panels run database counts, so they are refreshed after the editors are filled
			// and the update-suppression flag is restored.
			UpdateQuotesPanel();
			UpdatePendingChargesPanel();

			m_loqateHelper.Update();

			AppBase.Loyalty.CheckRankHasInfo();

			// Rebuilds the appointments grid for the newly loaded record.
			SetupGridSources();

			// The documents control gets the new person ID before it is told a new record was
			// loaded, so it refreshes against the right person.
			if( m_docsAndFiles != null )
				m_docsAndFiles.Per_ID = m_Per.RecordIdentity;
			if( m_docsAndFiles != null )
				m_docsAndFiles.PostNewRecord();

			if( m_smsChatSidebar != null )
				m_smsChatSidebar.Setup();

			// Set state controls and fields etc...

			xtraTabControl1.SelectedTabPage = xtraTabPage1;
			// Each read starts on the first tab, with the consent checkbox disabled so it cannot
			// be edited here.
			this.cbConsent.Enabled = false;

			// With delete rights, role assignment is allowed only for records with no quotes,
			// invoices or payments, and shredding also needs that plus its previous enabled state.
			// Without delete rights, both are disabled.
			if( mainWin.SpecialAccessEnabled(cDBRoleInfo.cSpecialAccess.kDeletePatient) )
			{
				m_bbiAssignAccess.Enabled = m_Per.HasAnyQuotes == false && m_Per.HasAnyInvoices == false && m_Per.HasAnyPayments == false;
				m_bbiShredRecord.Enabled = m_bbiShredRecord.Enabled && m_bbiAssignAccess.Enabled;
			}
			else
			{
				m_bbiAssignAccess.Enabled = false;
				m_bbiShredRecord.Enabled = false;
			}

			SetTabPageHeaders();

			if( m_adminFormAdapter != null )
				m_adminFormAdapter.UpdateFor( m_Per.RecordIdentity );

			// Focus on code field if new record

			if( mAppFunct == cAppFunctIDs.kNewRec )
			{
				// For a new record, the tab with the code field is selected and focused,
				// overriding the first-tab selection above.
				xtraTabControl1.SelectedTabPage = xtraTabPage6;
				edCode.Focus();
			}
		}

		#endregion
		#region WriteCtrlsToRec

		/// <summary>
		/// Copies the editors back into m_Per, the reverse of ReadCtrlsFromRec, with a few fields
		/// written only under conditions.
		/// </summary>
		protected override void WriteCtrlsToRec()
		{
			var NAME = m_Per.Name;
			var ADDR = NAME.Addr;

			#region Name and address tabs

			NAME.Title = edTitle.Text;
			NAME.FirstName = edFirstname.Text;
			NAME.InitialMiddleName = edMiddlename.Text;
			NAME.LastName = edLastname.Text;
			if( cDBVersionInfo.KnownAsExists )
				NAME.KnownAs = edKnownAs.Text;
			NAME.CompanyName = edCompany.Text;
			ADDR.Address1 = edAddress1.Text;
			ADDR.Address2 = edAddress2.Text;
			ADDR.Address3 = edAddress3.Text;
			ADDR.TownCity = edTownCity.Text;
			ADDR.County = edCounty.Text;
			ADDR.Postcode = edPostcode.Text;
			ADDR.Country = edCountry.Text;
			ADDR.Telephone = edTelephone.Text;
			ADDR.WorkTel = edWorkTel.Text;
			ADDR.Mobile = edMobile.Text;
			ADDR.Fax = edFax.Text;
			ADDR.Email = edEmail.Text;

			#endregion
			#region Portrait

			// The portrait is written only if the image changed after the last read, so an
			// unchanged image is not stored again.
			if( m_portraitChanged )
				m_Per.PortraitImage = (Image)edPortrait.EditValue;

			#endregion
			#region Info tab

			// An empty code box leaves the stored code as it was instead of clearing it.
			if( DB.NonNull(edCode.Text) )
			{
				// only write the Code if it isn't empty

				m_Per.Code = edCode.Text;
			}

			// The sex editor's value is stored as a char, with 0 when it is empty.
			m_Per.Sex = (char)CtrlToIntEditValue(edSex, 0);
			// On databases without separate pronoun support, the pronoun is derived from the sex
			// just written.
			if( !cDBVersionInfo.HasMaleFemalePronouns )
				m_Per.Pronoun = cPronounUtils.ValueFromSex(m_Per.Sex);
			m_Per.DOB = CtrlToDateTimeEditValue(edDOB);
			// The discount is written only by users allowed to edit it, matching the read.
			if (mainWin.SpecialAccessEnabled(cDBRoleInfo.cSpecialAccess.kEditDiscountPercent))
				m_Per.PatDiscountPercent = CtrlToEditValue(edDiscountPercent);

			m_Per.IsContact = edIsContact.Checked;
			m_Per.PatCategoryID = CtrlToIntEditValue(edPatCategory, 0);
			m_Per.Weight = CtrlToNumberEditValue(edWeight);
			m_Per.Height = CtrlToNumberEditValue(edHeight);
			m_Per.DocID = edPractitioner.StringIDToLong();
			m_Per.GpID = edGP.StringIDToLong();
			m_Per.FamilyHeadID = edFamilyHead.StringIDToLong();
			m_Per.OccupationID = CtrlToIntEditValue(edOccupation, 0);

			// The referred-by person is treated as having its instructions omitted when the
			// tooltip ends with the kRefByInstructionsOmited marker.
			m_Per.RefByInstructionsOmitted = edRefByPerson.ToolTip.EndsWith( cGlobals.kRefByInstructionsOmited );

			// Referred-by values are written only when active referred-by entries exist, the same
			// test that hides the field in SetupLayoutControl. The person link is also skipped
			// when instructions were omitted.
			if( cDDECacheController.PatDocumentary.CountActive<ReferredByDataTableGenerator>() > 0 )
			{
				m_Per.PatReferredByID = CtrlToIntEditValue(edReferredBy, 0);
				if( m_Per.RefByInstructionsOmitted == false )
					m_Per.RefByActiveAtAnyRefLevelID = edRefByPerson.StringIDToLong();
			}

			#endregion
			#region Fin tab

			m_Per.InvRecipientID = edInvoiceRecipient.StringIDToLong();
			m_Per.MaritalStatusID = CtrlToIntEditValue(edMaritalStatus, 0);
			m_Per.InsurerID = edInsuranceCo.StringIDToLong();
			m_Per.PatientStatusID = CtrlToIntEditValue(edPatientStatus, 0);
			m_Per.InsuranceRef = edInsuranceRef.Text;
			m_Per.ResponsiblePartyID= edRespParty.StringIDToLong();

			// An empty due-days editor means null, so the record falls back to the global rule;
			// otherwise the spin value is used.
			var invDueDays = edInvDueDays.IsEmpty() ? (int?)null : (int?)edInvDueDays.Value;
			// The arrears-cycle change is posted with the old value still in the record. For
			// example, going from null to 30 posts a command carrying null and 30, and the field
			// itself is written further down.
			if( m_Per.InvoiceDueDays != invDueDays )
				PostRecordCommand( new cCmdData_ChangedArrearsCycle(m_Per.RecordID, null,m_Per.InvoiceDueDays,invDueDays) );

			// The clinic lookup is read as a long and stored as an int, with 0 when nothing is
			// selected.
			m_Per.ClinicID = (int)CtrlToLongEditValue( edClinic, 0 );

			#endregion
			#region Fin tab (3)

			m_Per.InvoiceDueDays = (edInvDueDays.IsEmpty() ? (int?)null : (int?)edInvDueDays.Value);

			#endregion
		}

		#endregion
		#region Interface events

		/// <summary>
		/// When a name field loses focus, the record's known-as name is rebuilt from its name
		/// parts, and the address memo is refreshed if the preference asks for titles there.
		/// </summary>
		private void edName_Leave(object sender, EventArgs e)
		{
			m_Per.Name.SetKnownAsFromParts();
			if( AppConfig.GetPrefString( cGlobals.kCfgUseTitleInMemoUI, cGlobals.kDefaultPrefString) == cGlobals.kUseTitle )
				memoEdit1.Text = m_Per.Name.GetStandardAddress();
		}

		/// <summary>
		/// Refreshes the address memo from the record when an address field loses focus, under the
		/// same preference as for name fields.
		/// </summary>
		private void edAddress_Leave(object sender, EventArgs e)
		{
			if( AppConfig.GetPrefString( cGlobals.kCfgUseTitleInMemoUI, cGlobals.kDefaultPrefString) == cGlobals.kUseTitle )
				memoEdit1.Text = m_Per.Name.GetStandardAddress();
		}

		#endregion
		#region Get telephone number

		/// <summary>
		/// The telephone editor's buttons are told apart by kind: Forward copies the number, Redo
		/// starts an SMS to the person, and Globe calls the WhatsApp contact-or-log routine.
		/// </summary>
		private void edTelephone_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if( e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Forward )
				cUtils.SetClipboardText( edTelephone.Text );
			else if( e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo )
				ExecutiveUtils._SMS_Contact( m_Per );
			else if( e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Globe )
				ExecutiveUtils._WhatsApp_ContactOrLog( m_Per );
		}

		/// <summary>
		/// The work phone editor has one action, whichever button is pressed: copy the number to
		/// the clipboard.
		/// </summary>
		private void edWorkTel_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			cUtils.SetClipboardText( edWorkTel.Text );
		}

		/// <summary>
		/// Same button kinds as the telephone editor, plus Plus, which updates appointment-reminder
		/// messaging for this record.
		/// </summary>
		private void edMobile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if( e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Forward )
				cUtils.SetClipboardText( edMobile.Text );
			else if( e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo )
				ExecutiveUtils._SMS_Contact( m_Per );
			else if( e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus )
				MsgApptRem.UpdateOnRecordBasis( m_Per );
			else if( e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Globe )
				ExecutiveUtils._WhatsApp_ContactOrLog( m_Per );
		}

		/// <summary>
		/// Plus fills in the default code from the recording-status table when one is available.
		/// Any button press then sends a query-changed notification for this patient.
		/// </summary>
		private void edCode_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus) 
			{
				cInfo newPatCode = cDDECacheController.PatRecordingStatusTable.GetDefaultCode();
				if (newPatCode != null)
				{
					edCode.Text = newPatCode.Code;
				}
			}
			mainWin.AfterSpecificDocEvent( cDocEvents.kQUERY_CHANGED_NOTIFICATION, new object[] {new cChangeInfo(cDBTables.kPatients, m_Per.RecordID, null)} );
		}

		#endregion
		#region Get and Set Sex

		/// <summary>
		/// Plus guesses the sex from the date of birth and refreshes the shown text to match.
		/// </summary>
		private void edSex_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
			{
				edSex.EditValue = m_Per.SexFromDOB();
				Update_edSex();
			}
		}

		/// <summary>
		/// Copies the selected item's text into the editor; it does nothing when the editor is
		/// empty or has no valid selection.
		/// </summary>
		private void Update_edSex()
		{
			if (!edSex.IsEmpty() && edSex.SelectedIndex >= 0)
				edSex.Text = edSex.Properties.Items[edSex.SelectedIndex].ToString();
		}

		#endregion
		#region Quick payment

		/// <summary>
		/// Opens quick self-payment for the current record ID.
		/// </summary>
		private void bbiQuickTransaction_ItemClick( object sender, ItemClickEventArgs e )
		{
            AppCommands.OpenFormForQuickSelfPayment( m_RecordID );

        }

        #endregion
        #region bbi... methods

        /// <summary>
        /// Opens the clinical notes form for the current record. Clicks within 200 ms of the last
        /// accepted click are ignored, and errors are swallowed.
        /// </summary>
        private void bbiViewClinicalNotes_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				// Example: a click 150 ms after the last accepted one returns here, and the
				// timestamp is not moved. The first click always passes, because the field starts
				// at DateTime.MinValue.
				if( (DateTime.Now - m_last_bbiViewClinicalNotes_ItemClick).TotalMilliseconds < 200 )
					return;
				else
					m_last_bbiViewClinicalNotes_ItemClick = DateTime.Now;

				frmDocPartPatientClinicalNotes frm = new frmDocPartPatientClinicalNotes();

				long currentRecordID = RecordID;

				frm.InitializeForMDI(AppBase.DB.cConn, mainWin, currentRecordID);
				frm.Show();
			}
			catch{}
		}

		/// <summary>
		/// Opens the clinical summary form for the current record.
		/// </summary>
		private void bbiViewClinicalSummary_ItemClick(object sender, ItemClickEventArgs e)
		{
			frmDocPartPatient frm = new frmDocPartPatient();

			long currentRecordID = RecordID;

			frm.InitializeForMDI( AppBase.DB.cConn, mainWin, currentRecordID );
			frm.Show();
		}
		
		/// <summary>
		/// Runs the recall message for this person, then moves the diary to today.
		/// </summary>
		private void bbiRecallPatient_ItemClick(object sender, EventArgs e)
		{
			ExecutiveUtils._RecallInducedMsg( m_Per );
			AppCommands.GotoDiaryPageAtDate( DateTime.Today, PSPlusOrMinus.Plus );
		}

		/// <summary>
		/// Rights are checked again when clicked, so a shred goes ahead only with delete-patient
		/// access even if the button was left enabled.
		/// </summary>
		private void bbiShredRecord_ItemClick(object sender, ItemClickEventArgs e)
		{
			if( mainWin.SpecialAccessEnabled( cDBRoleInfo.cSpecialAccess.kDeletePatient) )
				AppCommands.ShredPatients( this.Handle, new long[]{m_Per.RecordID}, false );
		}

		/// <summary>
		/// After a successful duplicate, the form saves and moves to the next record if the current
		/// one can be left. Otherwise the record is marked modified so the user must resolve the
		/// problem first.
		/// </summary>
		private void bbiDuplicateRecord_ItemClick(object sender, ItemClickEventArgs e)
		{
			if( AppCommands.DuplicatePatient(m_Per.RecordID) )
			{
				if( OnCanLeaveRecord() )
					SaveAndLoad( cAppFunctIDs.kMoveNext );
				else
					SetModified();
			}
		}

		/// <summary>
		/// After a successful merge, the form saves and moves to the next record.
		/// </summary>
		private void bbiMergeRecord_ItemClick(object sender, ItemClickEventArgs e)
		{
			if( AppCommands.MergePatient(this, m_RecordID) )
				SaveAndLoad( cAppFunctIDs.kMoveNext );
		}

		/// <summary>
		/// Opens role assignment for this person; ReadCtrlsFromRec enables the button only for
		/// records with no financial history.
		/// </summary>
		private void bbiAssignAccess_ItemClick(object sender, ItemClickEventArgs e)
		{
			AppCommands.AssignPatientRoles( this, m_Per.RecordID );
		}

		/// <summary>
		/// Asks for confirmation, with different text for adding or changing a password, then takes
		/// the new password and saves without moving. Cancel leaves the password unchanged.
		/// </summary>
		private void bbiPasswordProtect_ItemClick(object sender, ItemClickEventArgs e)
		{
			if( Program.ShowConfirmationDialog( 
							null
							, (m_Per.Password == "")
									? "Enter the patient's password to protect their Patient Detail Screens with. "
											+ "If required, please make sure that your patient knows what this password is. "
											+ "When you have entered a password, access to the record's Quote, Invoice and Payment transactions will be password protected. "
											+ "No password will be set for this record if you click Cancel."
									: "Modify this patient's password to access the record's Quote, Invoice and Payment transactions. "
											+ "To change or remove a password, alter the contents of the password field then click OK. "
											+ "No change to the password will take place if you click Cancel."
							,"Patient's Password"
							, MessageBoxButtons.OKCancel)
				== DialogResult.OK )
			{
				m_Per.Password = frmInputTextPassword.GetPassword(m_Per.Password);
				SaveAndLoad( cAppFunctIDs.kNoAction );
			}
		}

		/// <summary>
		/// Opens online login management for the current record.
		/// </summary>
		private void bbiAssignOnlineLogin_ItemClick(object sender, ItemClickEventArgs e)
		{
			AppCommands.ManageOnlineLogin(this.Handle, this.RecordID);
		}

		/// <summary>
		/// Starts a new invoice for this person and their linked company; the payment, credit note
		/// and quote handlers below differ only in document type.
		/// </summary>
		private void bbiNewInvoice_ItemClick(object sender, ItemClickEventArgs e)
		{
			AppCommands.StartEntryOfAccTransaction( cAccDocRec.cAccDocType.kInvoice
													, null
													, m_Per.RecordID
													, m_Per.CompanyID  
													, new cCommandLine(cAppObjects.kCmdSetDoc) );
		}

		private void bbiNewPayment_ItemClick(object sender, ItemClickEventArgs e)
		{
			AppCommands.StartEntryOfAccTransaction( cAccDocRec.cAccDocType.kPayment
													, null
													, m_Per.RecordID
													, m_Per.CompanyID
													, new cCommandLine(cAppObjects.kCmdSetDoc) );
		}

		private void bbiNewCreditNote_ItemClick(object sender, ItemClickEventArgs e)
		{
			AppCommands.StartEntryOfAccTransaction( cAccDocRec.cAccDocType.kCreditNote
													, null
													, m_Per.RecordID
													, m_Per.CompanyID
													, new cCommandLine(cAppObjects.kCmdSetDoc) );
		}

		private void bbiNewQuote_ItemClick(object sender, ItemClickEventArgs e)
		{
			AppCommands.StartEntryOfAccTransaction( cAccDocRec.cAccDocType.kQuote
													, null
													, m_Per.RecordID
													, m_Per.CompanyID
													, new cCommandLine(cAppObjects.kCmdSetDoc) );
		}

		/// <summary>
		/// Opens full self-payment for the current record ID.
		/// </summary>
		private void bbiProcessPayment_ItemClick(object sender, ItemClickEventArgs e)
		{
            AppCommands.OpenFormForSelfPayment( m_RecordID );
        }

		#endregion

		/// <summary>
		/// Any image change marks the portrait as edited; ReadCtrlsFromRec clears the flag after
		/// loading the stored image.
		/// </summary>
		private void edPortrait_ImageChanged(object sender, EventArgs e)
		{
			m_portraitChanged = true;
		}

        #region Write

        /// <summary>
        /// Updates the age label from the record's current age in months, not from the editor
        /// value, and marks the person as not deceased.
        /// </summary>
        private void edDOB_EditValueChanged(object sender, EventArgs e)
		{
			labelDOB1.UpdatePanel( m_Per.CurrentAgeInMonths,m_Per.CurrentAgeInMonths,false );
		}

		/// <summary>
		/// Runs before the tab changes: leaving the first page disables docking and resets the
		/// documents view to all folders, and entering it enables docking.
		/// </summary>
		private void xtraTabControl1_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
		{
			if( xtraTabControl1.SelectedTabPage == xtraTabPage1 )
			{
				dockManager1.SetEnabled(false);
				if( m_docsAndFiles != null )
					m_docsAndFiles.SelectAllFolders();
			}

			else if( e.Page == xtraTabPage1 )
				dockManager1.SetEnabled(true);
		}

		/// <summary>
		/// Counts the person's invoices and payments that are not the usual kind raised to the
		/// patient, and shows a link panel when the total is above zero.
		/// </summary>
		private void UpdateOtherInvoicesPanel()
		{
			// Invoices whose IDs appear in quote-expiry rows for this person.
			int countFutureInvoices = AppBase.DB.Count<Invoices>(
				$@"{TableDB.RecordID}
					IN( SELECT {DB.Col<QuoteExpiry>(x => x.InvoiceID)} 
						FROM {QuoteExpiry.TableName} 
						WHERE {DB.ColPR<QuoteExpiry>(p => p.PerRecordID)} = {m_RecordID} )
					AND {Invoices.GetActiveCondition()}");

			// Invoices this person pays for someone else, as payer but not recipient.
			int countNonPatientInvoices = AppBase.DB.Count<Invoices>(
				$@"{DB.Col<Invoices>(x => x.PayerPerID)} = {m_RecordID}
					AND {DB.Col<Invoices>(x => x.RecipientPerID)} <> {m_RecordID}
					AND {DB.Col<Invoices>(x => x.Type)} = '{cAccDocRec.cAccDocType.kInvoice}'
					AND {Invoices.GetActiveCondition()}");

			// Payments this person makes for someone else, as payer but not recipient.
			int countNonPatientPayments = AppBase.DB.Count<Payments>(
				$@"{DB.Col<Payments>(x => x.PayerPerID)} = {m_RecordID}
					AND {DB.Col<Payments>(x => x.RecipientPerID)} <> {m_RecordID}
					AND {DB.Col<Payments>(x => x.Type)} = '{cAccDocRec.cAccDocType.kPayment}'
					AND {Payments.GetActiveCondition()}");

			// Example: 2 expiry-linked invoices, 1 invoice paid for someone else and 0 such
			// payments give 3.
			int countOtherInvoices = countFutureInvoices + countNonPatientInvoices + countNonPatientPayments;

			// Company records also count invoices where they are the staff person.
			if( m_Per.IsCompany )
			{
				int countStaffFinances = AppBase.DB.Count<Invoices>(
					$@"{DB.Col<Invoices>(x => x.StaffPerID)} = {m_RecordID}
						AND {DB.Col<Invoices>(x => x.Type)} = '{cAccDocRec.cAccDocType.kInvoice}'
						AND {Invoices.GetActiveCondition()}");

				countOtherInvoices += countStaffFinances;
			}

			if( countOtherInvoices > 0 )
			{
				// The text is wrapped in a link tag so the panel raises OnLinkClicked, which opens
				// the other-invoices menu.
				infoOtherInvoices.Text = $"<link>{countOtherInvoices} additional invoices and payments.</link>";
				infoOtherInvoices.Visible = true;
				layoutControlItem29.Visible = true;
				layoutControlItem29.AppearanceItemCaption.FontSizeDelta = 1;
				layoutControlItem29.AppearanceItemCaption.ForeColor = Color.Black;
				// The caption is bold only under the VisualStudio skin; other skins use regular
				// weight.
				layoutControlItem29.AppearanceItemCaption.FontStyleDelta = DevExpress.Skins.SkinProductId.VisualStudio == mainWin.DefaultLookAndFeel.ActiveSkinName
					? FontStyle.Bold
					: FontStyle.Regular;
			}
			else
			{
				infoOtherInvoices.Visible = false;
				layoutControlItem29.Visible = false;
			}
		}

		/// <summary>
		/// Shows the menu at the panel's top-left corner and attaches the click handler to each
		/// item as the menu opens on demand.
		/// </summary>
		private void infoOtherInvoices_OnLinkClicked(object sender, string LinkText)
		{
			cmsOtherInvoices.Tag = null;
			cmsOtherInvoices.Show( infoOtherInvoices, new Point(0,0) );
			cmsOtherInvoices.OnDemandMenuOpening( null, 
													(mi) =>
													{
														mi.Click += mi_OtherInvoiceClick;
														return true;
													});
		}

		/// <summary>
		/// Companies open the staff-invoices view. Others open the patient's full view when this
		/// record is its own patient, or all documents when it is not.
		/// </summary>
		private void mi_OtherInvoiceClick(object sender,EventArgs e)
		{
			if( m_Per.IsCompany )
				AppCommands.ViewPatientAccounts(this.RecordID, pView.CompanyInvoicesToStaff);
			else
				AppCommands.ViewPatientAccounts(this.RecordID, (RecordID == m_Per.PatientID) ? pView.AllOfPatient : pView.AllDocs);
		}

		/// <summary>
		/// Each menu item carries the view to open in its Tag.
		/// </summary>
		private void mi_OtherPerFinancesClick(object sender,EventArgs e)
		{
			var menuItem = sender as ToolStripMenuItem;
			if( menuItem != null )
			{
				AppCommands.ViewPatientAccounts(m_Per.RecordID, (pView)menuItem.Tag);
			}
		}

		/// <summary>
		/// Counts the person's unbilled charges and shows or hides the charges panel to match.
		/// </summary>
		private void UpdatePendingChargesPanel()
		{
			int countPendingUnbilled = AppBase.DB.Count<Charges>(PendingChargesSQL());

			if( countPendingUnbilled > 0 )
			{
				infoCharges.Text = $"<link>{countPendingUnbilled} unbilled charges (open UBC).</link>";
				infoCharges.Visible = true;
				layoutControlItem46.Visible = true; //Pending charges
				layoutControlItem46.AppearanceItemCaption.FontSizeDelta = 1;
				layoutControlItem46.AppearanceItemCaption.ForeColor = Color.Black;
				layoutControlItem46.AppearanceItemCaption.FontStyleDelta = DevExpress.Skins.SkinProductId.VisualStudio == mainWin.DefaultLookAndFeel.ActiveSkinName
					? FontStyle.Bold
					: FontStyle.Regular;
			}
			else
			{
				infoCharges.Visible = false;
				layoutControlItem46.Visible = false; //Pending charges
			}
		}

		/// <summary>
		/// A company record that is not its own patient passes its ID through RecordIDParam;
		/// otherwise the plain record ID is used.
		/// </summary>
		private void infoCharges_OnLinkClicked(object sender, string LinkText)
		{
			if( m_Per.IsCompany && m_Per.PatientID != this.RecordID )
				AppCommands.ViewPatientFinances(DB.RecordIDParam(this.RecordID));
			else
				AppCommands.ViewPatientFinances(m_RecordID);
		}

		/// <summary>
		/// Counts pending and invoiced quotes and shows the quotes panel only when some are
		/// pending. Companies use QuotesSQL filtered by status, other records use the
		/// patient-specific queries.
		/// </summary>
		private void UpdateQuotesPanel()
		{
			int countQuotesPending = 0;
			int countQuotesInvoiced = 0;

			if( !m_Per.IsCompany )
			{
				countQuotesPending = AppBase.DB.Count<Quotes>(PendingQuotesSQL());
				countQuotesInvoiced = AppBase.DB.Count<Quotes>(InvoicedQuotesSQL());
			}
			else
			{
				countQuotesPending = AppBase.DB.Count<Quotes>( QuotesSQL( cAccDocRec.cAccDocStatus.kPending ));
				countQuotesInvoiced = AppBase.DB.Count<Quotes>( QuotesSQL( cAccDocRec.cAccDocStatus.kFinal ));
			}

			// Quotes (Pending)

			if( countQuotesPending > 0 )
			{
				// Only the pending count appears in the panel; the invoiced count is read but not
				// shown here.
				infoQuotes.Text = $"<link>{countQuotesPending} pending quotes.</link>";
				infoQuotes.Visible = true;
				layoutControlItem30.Visible = true; // Quotes
				layoutControlItem30.AppearanceItemCaption.FontSizeDelta = 1;
				layoutControlItem30.AppearanceItemCaption.ForeColor =  Color.Black;

				layoutControlItem30.AppearanceItemCaption.FontStyleDelta 
					= countQuotesPending > 0 
						? FontStyle.Bold
						: FontStyle.Regular;
			}
			else
			{
				infoQuotes.Visible = false;
				layoutControlItem30.Visible = false; // Quotes
			}
		}

		/// <summary>
		/// Shows the pending-quotes menu at the panel's top-left corner and attaches the quote
		/// click handler to each item as it opens.
		/// </summary>
		private void infoQuotes_OnLinkClicked(object sender, string LinkText)
		{
			cmsQuotesPending.Tag = null;
			cmsQuotesPending.Show( infoQuotes, new Point(0,0) );
			cmsQuotesPending.OnDemandMenuOpening( null, 
													(mi,o) =>
													{
														mi.Click += mi_QuoteClick;
														return true;
													});
		}

		/// <summary>
		/// The view to open comes from the clicked item's Tag.
		/// </summary>
		private void mi_QuoteClick(object sender,EventArgs e)
		{
			var menuItem = sender as ToolStripMenuItem;
			if( menuItem != null )
			{
				AppCommands.ViewPatientAccounts(this.RecordID, (pView)menuItem.Tag);
			}
		}

		/// <summary>
		/// Recounts quotes when the finances grid header changes.
		/// </summary>
		private void FinancesGridFrame_UpdateHeader(object sender, EventArgs e)
		{
			UpdateQuotesPanel();
		}

		#endregion
		#region edCode_KeyPress

		/// <summary>
		/// Filters key presses in the code editor. In numeric mode, keys that are not digits are
		/// rejected; further keys are also rejected once the text is over 20 characters, and single
		/// or double quotes are rejected.
		/// </summary>
		private void edCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			ControlKeyPressedPreActions();

			char letter = e.KeyChar;
			// Control characters such as backspace always pass, so editing keys keep working.
			if( cGlobals.IsUnicodeControlChar( letter ) )
				return;
			if( (!AppConfig.GetPrefBool(cGlobals.kCfgPatientCodeIsNumeric)) && (letter >= 32) )		// 32 is unicode for space character.
				return;
			if( (AppConfig.GetPrefBool(cGlobals.kCfgPatientCodeIsNumeric)) && !( cUtils.IsNum(letter) ) )
			{
				e.Handled = true;
				return;
			}
			if( edCode.Text.Length > 20 )	// restrict to 20 characters
			{
				e.Handled = true;
				return;
			}
			if( (letter == 39) || (letter == 34) ) // ' or "
			{
				e.Handled = true;
				return;
			}
		}

		#endregion

		#region Creators

		#region CreateCompanyPopup()

		/// <summary>
		/// Creates a new company popup, subscribes this form to its events, and prepares it for the
		/// given company. Callers close any existing popup first.
		/// </summary>
		private void CreateCompanyPopup( long CompanyID )
		{
			m_companyPopup = new frmCompanyPopup();
			m_companyPopup.OnOpenCompanyRecord += m_companyPopup_OnOpenCompanyRecord;
			m_companyPopup.OnClearCompany += m_companyPopup_OnClearCompany;
			m_companyPopup.OnCopyDetails += m_companyPopup_OnCopyDetails;
			m_companyPopup.FormClosed += m_companyPopup_FormClosed;
			m_companyPopup.SetupFor(CompanyID);
		}

		#endregion

		#endregion
		#region Company methods

		#region SetCompanyID() / ShowCompanyPopup() / CloseCompanyPopup()

		/// <summary>
		/// Keeps the company ID only when a link record between this person and the company exists;
		/// otherwise it stores 0. The edCompany buttons are then updated.
		/// </summary>
		private void SetCompanyID( long CompanyID )
		{
			Per_Comp_LinkRec linkRec = cDDECacheController.LinkCache.GetRecordForThisCompany( CompanyID, m_Per );
			m_Per.CompanyID = linkRec == null ? 0L : CompanyID;
			UpdateCompanyButtons();
		}

		/// <summary>
		/// Opens the company popup over the edCompany box. If the link has gone, any popup is
		/// closed and the company ID cleared instead; errors are logged, not raised.
		/// </summary>
		private void ShowCompanyPopup( long CompanyID )
		{
			try
			{
				// Get relevant link

				Per_Comp_LinkRec linkRec = cDDECacheController.LinkCache.GetRecordForThisCompany( CompanyID, m_Per );
				if( linkRec == null )
				{
					CloseCompanyPopup();

					m_Per.CompanyID = 0L;
					UpdateCompanyButtons();
				}
				else
				{
					// At most one popup is open at a time: an existing one is closed before the
					// new one is created.
					if( m_companyPopup != null )
						CloseCompanyPopup();

					CreateCompanyPopup( CompanyID );

					// The popup is placed at the editor's screen position and given its size, so
					// it opens over the company box.
					Rectangle rect = edCompany.RectangleToScreen(edCompany.ClientRectangle);

					m_companyPopup.StartPosition = FormStartPosition.Manual;
					m_companyPopup.Location = rect.Location;
					m_companyPopup.Size = rect.Size;
					m_companyPopup.UpdateFor( linkRec );
					m_companyPopup.ShowForm();

					UpdateCompanyButtons();
				}
			}
			catch(Exception err)
			{
				cDebug.WriteToLogFile("ShowCompanyPopup",err);
			}
		}

		/// <summary>
		/// Closing raises FormClosed, whose handler clears m_companyPopup and updates the buttons.
		/// </summary>
		private void CloseCompanyPopup()
		{
			if( m_companyPopup != null )
			{
				m_companyPopup.Close();
			}
		}

		/// <summary>
		/// Sets the three edCompany buttons for one of four states. Button 0's kind is what
		/// edCompany_ButtonClick uses to choose an action.
		/// </summary>
		private void UpdateCompanyButtons()
		{
			#region Empty Company row

			// The current row's IsCompany column is compared as text with "1" to find company
			// records.
			if( "1" == m_Per.ReadStringCurrRow("IsCompany") )
			{
				edCompany.Properties.Buttons[0].Kind = ButtonPredefines.Delete;
				edCompany.Properties.Buttons[0].ToolTip = "Delete company record";
				edCompany.Properties.Buttons[1].Visible = false;
				edCompany.Properties.Buttons[2].Kind = ButtonPredefines.OK;
				edCompany.Properties.Buttons[2].ToolTip = "Browse company records ...";
			}

			#endregion
			#region Not linked

			else if( m_Per.CompanyID == 0 )
			{
				edCompany.Properties.Buttons[0].Kind = ButtonPredefines.OK;
				edCompany.Properties.Buttons[0].ToolTip = "Browse company records ...";
				edCompany.Properties.Buttons[1].Visible = false;
				edCompany.Properties.Buttons[2].Visible = false;
			}

			#endregion
			#region Linked but popup not open

			else if( (m_companyPopup == null) || (m_companyPopup.IsVisible() == false) )
			{
				edCompany.Properties.Buttons[0].Kind = ButtonPredefines.Up;
				edCompany.Properties.Buttons[0].ToolTip = "More details ...";
				edCompany.Properties.Buttons[1].Visible = true;
				edCompany.Properties.Buttons[2].Visible = true;
			}

			#endregion
			#region Linked and popup open

			else 
			{
				edCompany.Properties.Buttons[0].Kind = ButtonPredefines.Down;
				edCompany.Properties.Buttons[0].ToolTip = "Hide details ...";
				edCompany.Properties.Buttons[1].Visible = true;
				edCompany.Properties.Buttons[2].Visible = true;
			}

			#endregion
		}

		#endregion
		#region Event handlers and methods related to Company functionality

		/// <summary>
		/// Drops the reference to the closed popup, so later checks see no popup, and shows the
		/// linked-but-closed buttons.
		/// </summary>
		private void m_companyPopup_FormClosed( object sender, System.Windows.Forms.FormClosedEventArgs e )
		{
			m_companyPopup = null;
			UpdateCompanyButtons();
		}
	
		/// <summary>
		/// Saves and reloads the record, then closes the popup.
		/// </summary>
		private void m_companyPopup_OnOpenCompanyRecord( object sender, System.EventArgs e )
		{
			SaveAndLoad(cAppFunctIDs.kLoadRec);
			CloseCompanyPopup();
		}
	
		/// <summary>
		/// Removes the company link: the record is saved, the link is deleted from the cache, the
		/// company ID is reset, and the person is saved again. The link order is recalculated only
		/// when the delete gave a valid row position.
		/// </summary>
		private void m_companyPopup_OnClearCompany( object sender, System.EventArgs e )
		{
			SaveRecord(false);

			// SafeRowPosition turns the delete result into a row position, or -1 when no row was
			// affected.
			int rowDeleted = m_mainTable.SafeRowPosition( cDDECacheController.LinkCache.DeleteRecord( edCompany.StringIDToLong(), m_Per.RecordID ) );
			m_Per.CompanyID = 0;
			
			if( rowDeleted > -1 )
				cDDECacheController.LinkCache.RecalcMaxOrder(m_Per.RecordID);
			
			m_Per.Save();

			edCompany.Text = "";
			
			CloseCompanyPopup();
			UpdateCompanyButtons();
		}
	
		/// <summary>
		/// Copies the company's details into the name, company, address and contact editors, then
		/// refreshes the memo as if those fields had lost focus.
		/// </summary>
		private void m_companyPopup_OnCopyDetails( object sender, System.EventArgs e )
		{
			string title;
			string firstName;
			string lastName;
			string knownAs;
			string companyName;
			string address1;
			string address2;
			string address3;
			string townCity;
			string county;
			string postcode;
			string country;
			string telephone;
			string workTel;
			string mobile;
			string fax;
			string email;

			// The popup must still be open here, because the copied details are read back from it
			// before it is closed at the end.
			CopyCompanyDetails();
			string CopyCompanyDetailsResult = m_companyPopup.GetCopyCompanyDetailsResult();
			// The result string is split into 17 values, one per editor filled below; the middle
			// name is not among them.
			cUtils.ExtractStringsFrom( CopyCompanyDetailsResult, out title, out firstName, out lastName, out knownAs, out companyName, out address1, out address2, out address3, out townCity, out county, out postcode, out country, out telephone, out workTel, out mobile, out fax, out email );
			edTitle.Text = title;
			edFirstname.Text = firstName;
			edLastname.Text = lastName;
			edKnownAs.Text = knownAs;
			edCompany.Text = companyName;
			edAddress1.Text = address1;
			edAddress2.Text = address2;
			edAddress3.Text = address3;
			edTownCity.Text = townCity;
			edCounty.Text = county;
			edPostcode.Text = postcode;
			edCountry.Text = country;
			edTelephone.Text = telephone;
			edWorkTel.Text = workTel;
			edMobile.Text = mobile;
			edFax.Text = fax;
			edEmail.Text = email;
			// Calling the leave handlers directly updates the known-as name and address memo,
			// which would otherwise wait for a focus change.
			edName_Leave(this, null);
			edAddress_Leave(this, null);
			CloseCompanyPopup();
		}
	
		/// <summary>
		/// Acts on button 0's current kind: Down closes the popup, Up opens it, and Delete asks for
		/// confirmation before removing the company link.
		/// </summary>
		private void edCompany_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
		{
			if( e.Button.Kind == ButtonPredefines.Down )
				CloseCompanyPopup();

			else if( e.Button.Kind == ButtonPredefines.Up )
				ShowCompanyPopup(m_Per.CompanyID);

			else if( e.Button.Kind == ButtonPredefines.Delete )
			{
				if( Program.ShowMessageBox(
					null
					,"Are you sure you want to delete the link between this patient record and the company name displayed?\n\nThis command will only delete the link and not the patient record itself."
					,"Delete Link"
					,MessageBoxButtons.YesNo
					,MessageBoxIcon.Question
					,MessageBoxDefaultButton.Button2
					,this) == DialogResult.Yes )
				{
					// Removing the link goes through the same path as the popup's clear action.
					m_companyPopup_OnClearCompany(this, System.EventArgs.Empty);
				}
			}
		}
		
		/// <summary>
		/// Asks the open popup to prepare its details for copying; with no popup it does nothing.
		/// </summary>
		private void CopyCompanyDetails()
		{
			if( m_companyPopup != null )
			{
				m_companyPopup.CopyCompanyDetails();
			}
		}
	
		#endregion
		#endregion
	}
}
