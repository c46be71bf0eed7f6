/*
 * Main ribbon window that hosts the program's screens, called frames, as pages of one tab control
 * whose tab headers are hidden. Navigation buttons, quick search, the search menus, Back and
 * log-off all go through MountFrame: it checks access, gets or builds the frame through GetFrame,
 * puts it on its own tab page, selects that page, records the frame left behind and purges the
 * least recently used frames above the cache limit. The frame list, the history stack, the
 * selected clinic and the active patient with its recent-patients menu are shared by these paths.
 * Frames hear about clinic and active patient changes through broadcasts over a copy of the frame
 * list. Load has to set up the history stack, the cache limit and the clinic list before Shown
 * mounts the log-on frame.
 */
using CO_Plugin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;

namespace ClinicOffice {
	/// <summary>
	/// Plugins and dockable windows reach the host through the interfaces this form implements. The
	/// controller, pin manager and message centre are created lazily, and every caller of those
	/// properties shares the same instance.
	/// </summary>
	public class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm, IDockableHost, IScriptable, CO_Plugin.IHostApp {
		#region WTSAPI Session Locking
		/// <summary>
		/// Registers the window handle with Windows so that session changes arrive at WndProc as
		/// WM_WTSSESSION_CHANGE messages. Load calls it with NOTIFY_FOR_THIS_SESSION, which limits
		/// the messages to the program's own session.
		/// </summary>
		[DllImport("WtsApi32.dll")]
		private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] int dwFlags);

		/// <summary>
		/// Undoes the registration made in Load; OnHandleDestroyed calls it while the handle is
		/// still valid.
		/// </summary>
		[DllImport("WtsApi32.dll")]
		private static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);
		#endregion

		/// <summary>
		/// Created in Load with the form's dock manager, so it is null until Load has run.
		/// </summary>
		private cDockHostHelper m_dockHostHelper;
		/// <summary>
		/// Defaults to Patients (0). Its integer value indexes the frame-type array in
		/// DoQuickSearch.
		/// </summary>
		private eQuickSearchMode m_quickSearchMode;
		/// <summary>
		/// Created the first time Find is clicked, together with the flyout panel that holds it.
		/// </summary>
		private ucSearchPanel m_searchPanel;

		/// <summary>
		/// IDs of the frames MountFrame moved away from, newest on top. Back pops from it, and log
		/// off clears it.
		/// </summary>
		private System.Collections.Generic.Stack<int> m_frame_history;

		/// <summary>
		/// The order must match the frames array in DoQuickSearch, because a mode's value is used
		/// as the index into it. For example, Invoices = 4 picks eFrameType.Invoices and Tickets =
		/// 12 picks eFrameType.HelpDesk. Both lists have 13 entries, so a new mode needs a matching
		/// entry at the same position.
		/// </summary>
		public enum eQuickSearchMode {
			Patients = 0,
			Contacts,
			Staff,
			Finances,
			Invoices,
			Payments,
			CreditNotes,
			Refunds,
			POs,
			Quotes,
			Items,
			ClinicalNotes,
			Tickets
		}

		/////////////////////////////////////////////////////
		#region New DockManager Window Host Model
		/////////////////////////////////////////////////////
		private List<HostedFrame> m_frames = new List<HostedFrame>();
		/// <summary>
		/// Returns the live list, not a copy. Adding or removing frames through it changes what
		/// FindFrame sees and what PurgeOldestFrames can destroy.
		/// </summary>
		public List<HostedFrame> Frames {
			get { return m_frames; }
		}

		/// <summary>
		/// The frame on the selected tab page of the frame area.
		/// </summary>
		public HostedFrame CurrentFrame {
			// MountFrame places each frame as the only control of its page, so the first control
			// is the frame. A page with no controls, or no selected page, gives null.
			get {
				DevExpress.XtraTab.XtraTabPage page = xtraTabControl1.SelectedTabPage;
				return page != null && page.Controls.Count > 0 ? page.Controls[0] as HostedFrame : null;
			}
		}
		#endregion
		/////////////////////////////////////////////////////

		#region Dockable Window Support
		public cDockHostHelper DockHostHelper {
			get { return m_dockHostHelper; }
		}
		#endregion


		#region Clinic
		/// <summary>
		/// Kept in step with ri_cbClinics.Items: position i holds the ID whose name is clinic item
		/// i. GetClinicName and ri_cbClinics_EditValueChanged both depend on that pairing. Load
		/// creates it empty.
		/// </summary>
		private List<long> m_lstClinicIDs;
		/// <summary>
		/// Starts at 0. SelectedClinicID changes it, and only when the new value differs.
		/// </summary>
		private long m_clinicID;
		/// <summary>
		/// Set as the last step of Load. OnHandleDestroyed unregisters session notifications only
		/// when it is true, that is, only after Load has reached the registration.
		/// </summary>
		private bool m_mainFormInitialized;
		#endregion //Clinic

		/// <summary>
		/// Assigned 8 in Load and 0 before that. PurgeOldestFrames destroys frames while the list
		/// holds more than this number.
		/// </summary>
		private int MAX_CACHED_FRAMES;
		private List<IPlugin> m_plugins;
		private frmDockableRibbonHost m_frmEmailParentForm;
		/// <summary>
		/// Re-entry guard. A MountFrame call made while another mount is still running, for example
		/// from a frame's activation or command code, is dropped rather than queued.
		/// </summary>
		private bool m_isMountingFrame;
		/// <summary>
		/// When true, a change to SelectedClinicID updates the clinic list and status bar but
		/// raises no clinic-changed broadcast.
		/// </summary>
		private bool m_suppressClinicChanged;

		/// <summary>
		/// The preferences provider is a lambda, so every read of cPrefs.Provider builds fresh
		/// preferences from whoever is logged on at that moment.
		/// </summary>
		public frmMain() {
			// Required for Windows Form Designer support
			InitializeComponent();
			ZenleVo.cPrefs.Provider = () => Prefs;
		}

		/// <summary>
		/// Runs before Shown, which mounts the first frame. The history stack, the cache limit and
		/// the clinic list must exist before MountFrame or SelectedClinicID is used.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e) {
			m_frame_history = new Stack<int>();
			MAX_CACHED_FRAMES = 8;
			m_lstClinicIDs = new List<long>();
			m_dockHostHelper = new cDockHostHelper(this, dockManager1);
			InitializePlugins();
			// Stores the factory delegate under the "sys_options" key; nothing is created until
			// the dialog is asked for.
			COLib.CO.Dialogs["sys_options"] = cController.CreateSystemOptions;
			// The log-on frame's Manage Databases opens the database manager, whose Create makes a new database.
			ZenleVo.cMisc.EDBManager = () => { using (IEDBManager manager = new frmEDBManagerFS()) return manager.Show(eCmdOnShow.NormalEditMode); };
			// Replaces the designer title with the product name followed by the application's
			// version.
			Text = cGlobals.PROP_APP_PRODUCT_NAME + " " + Application.ProductVersion;
			// The WTS session API exists only on NT platforms, so registration happens only there;
			// OnHandleDestroyed makes the same check.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				WTSRegisterSessionNotification(Handle, NOTIFY_FOR_THIS_SESSION);
			cEmailClientRequestHandler.TakeRequests(this);
			m_mainFormInitialized = true;
		}

		/// <summary>
		/// The folder text is inserted as given; MountFrame passes the frame type's name with
		/// underscores turned to spaces. A null exception leaves the message as one sentence, and
		/// otherwise its Message goes on a second line.
		/// </summary>
		private void ShowInsufficientAccessMsg(string Folder, Exception E) {
			Program.ShowMessageBox(this, "You have insufficient access rights to open the " + Folder + " folder." + (E == null ? "" : Environment.NewLine + E.Message),
				cGlobals.PROP_APP_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, this);
		}

		/// <summary>
		/// The splash closes and the form comes to the front before the log-on frame mounts. Nobody
		/// is logged on yet, so MountFrame's access check does not apply.
		/// </summary>
		private void frmMain_Shown(object sender, System.EventArgs e) {
			frmSplash.CloseSplash();
			Activate();
			MountFrame(eFrameType.Logon);
		}

		#region Plugins
		public List<IPlugin> Plugins {
			get { return null; }
		}

		private void InitializePlugins() {
			// Registers a factory under "Video"; the lambda creates the Zoom API object only when
			// it is invoked.
			CO_Plugin.Plugins.Install("Video", () => new PSZoom.cZoomAPI());
		}
		#endregion

		#region IHostApp Members
		private cController m_controller;
		public IController Controller {
			// Created on first read, and later reads return the same object. Handlers in this form
			// cast the result to cController, which holds because this getter is the only place
			// that creates it.
			get { return m_controller ?? (m_controller = new cController()); }
		}

		private cPinManager m_pinManager;
		public IPinManager PinManager {
			// Lazily created like Controller; the pins code casts the result to cPinManager for
			// GetPins and RemoveAllPins.
			get { return m_pinManager ?? (m_pinManager = new cPinManager()); }
		}

		public CO_Plugin.IWorking Work {
			get { return null; }
		}

		private cMessageCentre m_messageCentre;
		public CO_Plugin.IMessageCentre MessageCentre {
			// Lazily created; bbiCheckMessages_ItemClick casts it to cMessageCentre to reach
			// ShowNewMessages.
			get { return m_messageCentre ?? (m_messageCentre = new cMessageCentre()); }
		}

		/// <summary>
		/// Finds the specified ribbon page based on its caption
		/// </summary>
		/// <param name="PageCaption">Caption name of the page</param>
		/// <returns>null if no page found</returns>
		public DevExpress.XtraBars.Ribbon.RibbonPage FindRibbonPage(string PageCaption) {
			// Compares captions with ordinal ==, so "home" does not match "Home". Hidden pages are
			// still found, and the first match wins.
			return ribbonControl1.Pages.FirstOrDefault(p => p.Text == PageCaption);
		}

		/// <summary>
		/// Hide a ribbon page based on its caption
		/// </summary>
		/// <param name="PageCaption"></param>
		public void HideRibbonPage(string PageCaption) {
			// A caption with no page is ignored. The page is only hidden, so FindRibbonPage still
			// returns it.
			DevExpress.XtraBars.Ribbon.RibbonPage page = FindRibbonPage(PageCaption);
			if (page != null)
				page.Visible = false;
		}
		
		/// <summary>
		/// Returns a ribbon page based on its caption name and returns null if it couldn't be found
		/// </summary>
		/// <param name="PageCaption"></param>
		public DevExpress.XtraBars.Ribbon.RibbonPage GetRibbonPage(string PageCaption) {
			// Same lookup as FindRibbonPage, null included.
			return FindRibbonPage(PageCaption);
		}

		/// <summary>
		/// Finds the specified ribbon page group based on its name.  The name field is the MCSDesignTimeName and not
		/// the Text property
		/// </summary>
		/// <param name="ParentPage">Ribbon page the group belongs to</param>
		/// <param name="GroupName">Name of the group to search for</param>
		public DevExpress.XtraBars.Ribbon.RibbonPageGroup FindRibbonPageGroup(DevExpress.XtraBars.Ribbon.RibbonPage ParentPage, string GroupName) {
			// Matches the group's Name, for example "ribbonPageGroup7", not its caption "Manage".
			// A null page gives null instead of throwing.
			return ParentPage == null ? null : ParentPage.Groups.FirstOrDefault(g => g.Name == GroupName);
		}

		/// <summary>
		/// Finds and hides the specified ribbon page group based on its name.  The name field is the MCSDesignTimeName 
		/// and not the Text property
		/// </summary>
		/// <param name="ParentPage">Ribbon page the group belongs to</param>
		/// <param name="GroupName">Name of the group to search for</param>
		public void HideRibbonPageGroup(DevExpress.XtraBars.Ribbon.RibbonPage ParentPage, string GroupName) {
			// A missing page or group is ignored.
			DevExpress.XtraBars.Ribbon.RibbonPageGroup group = FindRibbonPageGroup(ParentPage, GroupName);
			if (group != null)
				group.Visible = false;
		}

		/// <summary>
		/// Returns a ribbon group from its parent page based on the group's name.  The name field is the MCSDesignTimeName 
		/// and not the Text property
		/// </summary>
		/// <param name="ParentPage">Ribbon page the group belongs to</param>
		/// <param name="GroupName">Name of the group to search for</param>
		public DevExpress.XtraBars.Ribbon.RibbonPageGroup GetRibbonPageGroup(DevExpress.XtraBars.Ribbon.RibbonPage ParentPage, string GroupName) {
			// Same lookup as FindRibbonPageGroup.
			return FindRibbonPageGroup(ParentPage, GroupName);
		}

		/// <summary>
		/// Finds the specified ribbon item based on its MCSDesignTimeName property and not the Caption property
		/// </summary>
		/// <param name="DesignTimeName">Item's MCSDesignTimeName property</param>
		public DevExpress.XtraBars.BarItem FindRibbonItem(string DesignTimeName) {
			// Searches every item of the ribbon by Name. InitializeComponent's Button helper sets
			// each Name to its field name, for example "bbiNavBack".
			return ribbonControl1.Items.FirstOrDefault(i => i.Name == DesignTimeName);
		}

		/// <summary>
		/// Finds and hides the specified ribbon item based on its MCSDesignTimeName property and not the Caption property
		/// </summary>
		/// <param name="DesignTimeName">Item's MCSDesignTimeName property</param>
		public void HideRibbonItem(string DesignTimeName) {
			// Setting the item's Visibility hides all of its links. bbiNavPCC, for instance,
			// disappears from both the Patients drop-down and the Manage group.
			DevExpress.XtraBars.BarItem item = FindRibbonItem(DesignTimeName);
			if (item != null)
				item.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		}

		/// <summary>
		/// Creates a ribbon button based on a caption and description and assigns the OnClick event to it
		/// </summary>
		/// <param name="Caption">Item's caption on the ribbon</param>
		/// <param name="Description">Descroption if you point with mouse</param>
		/// <param name="AddToPage">Which ribbon page is it going to append the button to</param>
		/// <param name="AddToGroup">Which group is it going to append the button to</param>
		/// <param name="BeginGroup">Should the button start a new group on the ribbon menu</param>
		/// <param name="InsertAtPos">Where to add the button in the group menu (-1 at the end)</param>
		public DevExpress.XtraBars.BarButtonItem AddRibbonButton(string Caption, string Description, DevExpress.XtraBars.Ribbon.RibbonItemStyles BtnStyle, string AddToPage, string AddToGroup, bool BeginGroup, int InsertAtPos) {
			return null;
		}

		/// <summary>
		/// Update deisgn color palettes based on skin selection
		/// </summary>
		public void UpdateSkinPalettes() {
		}

		/// <summary>
		/// Select the home page
		/// </summary>
		public void SelectRibbonHomePage() {
			// ribbonPage1 is the page captioned "Home" built in InitializeComponent.
			ribbonControl1.SelectedPage = ribbonPage1;
		}

		/// <summary>
		/// Enables or disables navigation
		/// </summary>
		public void EnableNavigation(bool Value) {
		}

		/// <summary>
		/// Re-enable availability for the main form.  This would be done after a dialog box had been shown
		/// in another plugin module
		/// </summary>
		public void EnableMainForm() {
		}

		/// <summary>
		/// Disable availability for th emain form.  This can be called to prevent the user from being able to interact 
		/// with the ribbon, forms, etc when a modal dialog box is being used in another plugin module
		/// </summary>
		public void DisableMainForm() {
		}

		/// <summary>
		/// Informs all plugins that a log on has successfully occurred
		/// </summary>
		public void OnLogOn() {
		}

		/// <summary>
		/// Informs all plugins that a log off is about to occur
		/// </summary>
		public void OnLogOff() {
		}
		#endregion

		#region Common Actions
		private void NavBarLinkEventHandler_to_EventHandler(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
		}

		/// <summary>
		/// Adds a common action to the list.  Plugins can use this to add their own actions when they are active
		/// </summary>
		/// <param name="Caption">Caption for the item</param>
		/// <param name="ImgIdx">Image index from images16 list (-1 for none)</param>
		/// <param name="OnClick">Method to respond to a click action</param>
		/// <returns>NavBarItem</returns>
		public DevExpress.XtraNavBar.NavBarItem AddCommonAction(string Caption, int ImgIdx, System.EventHandler OnClick) {
			return null;
		}


		/// <summary>
		/// Clears the common actions list.  Plugins can call this to clear the common actions list if they need to
		/// install their own set of actions instead of the default ones
		/// </summary>
		public void ClearCommonActions() {
		}
		#endregion

		#region Clinics
		public void ReadClinics() {
		}

		/// <summary>
		/// Setting another clinic shows it in the clinic list and the status bar, then raises
		/// OnClinicChanged unless SuppressClinicChanged is set.
		/// </summary>
		public long SelectedClinicID {
			// 0 until a clinic is selected.
			get { return m_clinicID; }
			set {
				// Setting the current value returns here, so picking the same clinic again raises
				// no broadcast.
				if (m_clinicID == value)
					return;
				// The field is set before the combo changes. The combo's EditValueChanged handler
				// then finds the same ID and this setter returns early. For example, with IDs [5,
				// 9] and names ["A", "B"], setting 9 puts "B" in the combo; the handler maps index
				// 1 back to 9, which equals m_clinicID.
				m_clinicID = value;
				// An ID that is not in the list gives a null name and clears the combo.
				cbClinics.EditValue = GetClinicName(value);
				SetClinicStatusBarLabel(SelectedClinicName);
				// A caller that sets SuppressClinicChanged is expected to call
				// TriggerClinicChanged itself once its changes are done.
				if (!m_suppressClinicChanged)
					TriggerClinicChanged();
			}
		}

		public string SelectedClinicName {
			get { return GetClinicName(m_clinicID); }
		}

		public int ClinicCount {
			// Counts the IDs, which the clinic list mirrors name for name.
			get { return m_lstClinicIDs.Count; }
		}

		public void SaveClinic() {
		}

		/// <summary>
		/// The clinic list holds the names in the order of m_lstClinicIDs.
		/// </summary>
		public string GetClinicName(long id) {
			// Finds the ID's position and reads the name at the same position. With IDs [5, 9] and
			// names ["A", "B"], id 9 gives "B". An unknown ID, or a position past the end of the
			// names, gives null.
			int idx = m_lstClinicIDs.IndexOf(id);
			return idx >= 0 && idx < ri_cbClinics.Items.Count ? ri_cbClinics.Items[idx] as string : null;
		}
		#endregion //Clinics

		#region Email
		public void RefreshNewEmailNotifier() {
		}
		#endregion

		#region CrossThreaded Support Methods
		public void CrossThread_ScriptManager_ExecuteEvent(string ClassName, string EventName, object[] ParamObjects) {
		}
		#endregion
		
		#region Navigation Frames

		#region IHostApp Members
		/// <summary>
		/// Checks to see if we're at a valid diary frame.  If so, that frame is returned so that we don't have to look for one 
		/// which may be slower.  If not, we attempt to find it and return null if none found
		/// </summary>
		public ucDiaryFrame GetDiaryFrame() {
			// Uses the current frame when it is the diary, and otherwise searches the frame list.
			// It never creates a diary, so it is null when none has been built.
			return CurrentFrame as ucDiaryFrame ?? FindDiaryFrame();
		}

		/// <summary>
		/// Always search for the existing diary frame irrespective of the current frame
		/// </summary>
		public ucDiaryFrame FindDiaryFrame() {
			// Searches only; it never builds a diary frame.
			return FindFrame(eFrameType.Diary) as ucDiaryFrame;
		}
		#endregion

		/// <summary>
		/// Returns an existing or new frame of the specified frame type
		/// NB: be careful how you call this method.  If called from outside a event firing, it could lead to some
		/// serious bugs.  It's always safer to use MountFrame(FrameType) method instead
		/// </summary>
		/// <param name="FrameType">Frame type</param>
		/// <returns>HostedFrame</returns>
		public HostedFrame GetFrame(eFrameType FrameType) {
			// An existing frame of the type is reused, so each type has at most one frame in the
			// list. A new frame is listed and initialised but is not put on a tab page; only
			// MountFrame does that.
			HostedFrame frame = FindFrame(FrameType);
			if (frame != null)
				return frame;
			// One case a frame type; a type whose frame is not built yet gets no frame.
			switch (FrameType) {
				case eFrameType.Logon:
					frame = new ucLogonFrame_PGSQL();
					break;
				case eFrameType.Home:
					frame = new ucHomeFrame();
					break;
				case eFrameType.Patients:
					frame = new ucGridPatients();
					break;
				case eFrameType.Companies:
					frame = new ucGridCompanies();
					break;
				case eFrameType.POs:
					frame = new ucGridPOs();
					break;
				case eFrameType.Items:
					frame = new ucGridItems();
					break;
				case eFrameType.Invoices:
					frame = new ucGridInvoices();
					break;
				case eFrameType.Quotes:
					frame = new ucGridQuotes();
					break;
				case eFrameType.Payments:
					frame = new ucGridPayments();
					break;
				case eFrameType.Credits:
					frame = new ucGridCreditNotes();
					break;
				case eFrameType.Diary_Grid:
					frame = new ucGridApps();
					break;
				case eFrameType.Staff:
					frame = new ucGridStaff();
					break;
				case eFrameType.Diary:
					frame = new ucDiaryFrame();
					break;
				case eFrameType.Reports:
					frame = new ucReports();
					break;
				case eFrameType.Clinical_Notes:
					// A clinical control starts hidden; its host shows it.
					frame = new ucClinicalPatient { Visible = true };
					break;
				case eFrameType.Emails:
					frame = new ucEmailFrame();
					break;
			}
			if (frame == null)
				return null;
			// The ID is the enum value, which FindFrame(int) matches later. The frame joins the
			// list before OnInitialize, so FindFrame already finds it while OnInitialize runs.
			frame.FrameID = (int)FrameType;
			m_frames.Add(frame);
			frame.OnInitialize();
			return frame;
		}

		/// <summary>
		/// Returns an existing or new frame of the specified FrameID
		/// NB: be careful how you call this method.  If called from outside a event firing, it could lead to some
		/// serious bugs.  It's always safer to use MountFrame(FrameType) method instead
		/// </summary>
		/// <param name="FrameID"></param>
		/// <returns>HostedFrame</returns>
		public HostedFrame GetFrame(int FrameID) {
			// An ID outside 1 to MAX_eFrameType - 1 is only looked up and never built. For
			// example, 0 returns an existing frame with that ID, or null.
			HostedFrame frame = FindFrame(FrameID);
			if (frame == null && FrameID > 0 && FrameID < (int)eFrameType.MAX_eFrameType)
				frame = GetFrame((eFrameType)FrameID);
			return frame;
		}

		/// <summary>
		/// The least recently used frame other than the current one
		/// </summary>
		public HostedFrame GetOldestFrame() {
			// The earliest LastUsed comes first. OrderBy is stable, so equal times keep list
			// order. The current frame is left out so the visible screen is never purged. The
			// result is null when the list is empty or holds only the current frame.
			HostedFrame current = CurrentFrame;
			return m_frames.Where(f => f != current).OrderBy(f => f.LastUsed).FirstOrDefault();
		}

		/// <summary>
		/// The frame leaves the list first, so later broadcasts and purges skip it. OnDestroy runs
		/// while the frame is still intact. Its parent is read before Dispose because disposing a
		/// control takes it out of its parent. A frame that never got a page is only disposed.
		/// </summary>
		void DestroyFrameAndTabPage(HostedFrame aFrame) {
			m_frames.Remove(aFrame);
			aFrame.OnDestroy();
			Control page = aFrame.Parent;
			aFrame.Dispose();
			if (page is DevExpress.XtraTab.XtraTabPage) {
				xtraTabControl1.TabPages.Remove((DevExpress.XtraTab.XtraTabPage)page);
				page.Dispose();
			}
		}

		/// <summary>
		/// Purge frames that are older if we've already reached our quota of MAX_FRAMES
		/// </summary>
		private void PurgeOldestFrames() {
			// With the limit at 8 and 10 frames listed, the two least recently used frames other
			// than the current one are destroyed. The loop stops early when only the current frame
			// could be chosen.
			while (m_frames.Count > MAX_CACHED_FRAMES) {
				HostedFrame oldest = GetOldestFrame();
				if (oldest == null)
					break;
				DestroyFrameAndTabPage(oldest);
			}
		}

		/// <summary>
		/// Should be called when a new patient is selected since all the grid view frames, which require patients for sorting/filtering, would need to be
		/// destroyed.  We can call this when a new patient is selected from the patients sidemenu
		/// </summary>
		public void PurgeGridFrames() {
		}

		/// <summary>
		/// Locates the first frame which matches the type and returns it.  Returns null if no such frame found
		/// </summary>
		/// <param name="FrameType">Type of frame to search for</param>
		/// <returns>HostedFrame</returns>
		public HostedFrame FindFrame(eFrameType FrameType) {
			// Converts the type to its ID, matching the FrameID that GetFrame assigns.
			return FindFrame((int)FrameType);
		}

		/// <summary>
		/// Locates the first frame which matches the frame id and returns it.  Returns null if no such frame found
		/// </summary>
		/// <param name="FrameID">Frame ID</param>
		/// <returns>HostedFrame</returns>
		public HostedFrame FindFrame(int FrameID) {
			// Returns the first frame with this ID. GetFrame reuses existing frames, so there is
			// normally only one.
			return m_frames.FirstOrDefault(f => f.FrameID == FrameID);
		}

		/// <summary>
		/// Mounts frame within the specified frame type
		/// </summary>
		/// <param name="NewFrameID">Frame ID to use</param>
		public void MountFrame(int NewFrameID) {
			// Mounts with no command and with history recorded.
			MountFrame(NewFrameID, "", false);
		}

		/// <summary>
		/// Mounts frame within the current frame and sends a command string
		/// </summary>
		/// <param name="NewFrameID">Frame ID to use</param>
		/// <param name="CommandStr">Custom OnShowFrame command string</param>
		public void MountFrame(int NewFrameID, String CommandStr) {
			// Mounts with a command and with history recorded.
			MountFrame(NewFrameID, CommandStr, false);
		}

		/// <summary>
		/// Mounts frame within the specified frame type
		/// </summary>
		/// <param name="NewFrameType">Frame type to use</param>
		/// <param name="CommandStr">Custom OnShowFrame command string</param>
		/// <param name="IgnoreHistory">True if this shouldn't record history</param>
		public void MountFrame(eFrameType NewFrameType, String CommandStr = "", bool IgnoreHistory = false) {
			// Passes the enum's integer value to the ID overload.
			MountFrame((int)NewFrameType, CommandStr, IgnoreHistory);
		}

		/// <summary>
		/// Mounts frame within the specified frame type
		/// </summary>
		/// <param name="NewFrameID">Frame ID to use</param>
		/// <param name="CommandStr">Custom OnShowFrame command string</param>
		/// <param name="IgnoreHistory">True if this shouldn't record history</param>
		public void MountFrame(int NewFrameID, String CommandStr = "", bool IgnoreHistory = false) {
			// A mount already in progress wins, and this call returns without doing anything.
			if (m_isMountingFrame)
				return;
			m_isMountingFrame = true;
			// The finally block clears the guard on every early return and on exceptions, so later
			// mounts are not blocked.
			try {
				// A screen the staff member's access group has no access to is not opened.
				if (COLib.CO.LoggedOn && NewFrameID > 0 && NewFrameID < (int)eFrameType.MAX_eFrameType
						&& ObvaNex.cAccessManager.FrameAccess((eFrameType)NewFrameID) == eAccessLevel.No_Access) {
					// The frame's name goes into the message, for example Clinical_Notes becomes
					// "Clinical Notes". No frame is created or selected.
					ShowInsufficientAccessMsg(((eFrameType)NewFrameID).ToString().Replace('_', ' '), null);
					return;
				}
				// May create and initialise the frame, which then stays cached even if selection
				// is refused below.
				HostedFrame frame = GetFrame(NewFrameID);
				// A type with no frame leaves the screen as it is, without a message.
				if (frame == null)
					return;
				// Captured before the selection changes, so history records the frame being left.
				HostedFrame current = CurrentFrame;
				// Mounting the frame already shown skips selection and history; only LastUsed, the
				// command and the purge apply.
				if (frame != current) {
					// Each frame sits on its own tab page of the frame area
					DevExpress.XtraTab.XtraTabPage page = frame.Parent as DevExpress.XtraTab.XtraTabPage;
					// Only the first mount builds a page; later mounts reselect the page the frame
					// already sits on.
					if (page == null) {
						page = new DevExpress.XtraTab.XtraTabPage();
						frame.Dock = DockStyle.Fill;
						page.Controls.Add(frame);
						xtraTabControl1.TabPages.Add(page);
					}
					// Frames from GetFrame are already listed; this keeps each mounted frame in
					// the list exactly once.
					if (!m_frames.Contains(frame))
						m_frames.Add(frame);
					// Selecting raises SelectedPageChanging, where the frame being left may
					// refuse. If it allows the change, SelectedPageChanged activates the new
					// frame.
					xtraTabControl1.SelectedTabPage = page;
					// The previous frame refused to deactivate. Nothing is pushed, stamped,
					// commanded or purged, but the new frame stays on its page in the cache.
					if (CurrentFrame != frame)
						return;
					// Back and log off pass IgnoreHistory. For example, going from Home to
					// Patients pushes Home; Back then pops Home and mounts it without pushing
					// Patients.
					if (!IgnoreHistory && current != null)
						m_frame_history.Push(current.FrameID);
				}
				// LastUsed decides the order in which PurgeOldestFrames destroys frames.
				frame.LastUsed = DateTime.Now;
				// An empty command string sends nothing to the frame.
				if (!String.IsNullOrEmpty(CommandStr))
					frame.DoCommand(CommandStr);
				// Runs after the selection, so the frame just mounted is current and cannot be
				// purged.
				PurgeOldestFrames();
			}
			finally {
				m_isMountingFrame = false;
			}
		}

		/// <summary>
		/// Does standard log off processing
		/// </summary>
		private void DoLogOffProcessing() {
			OnLogOff();
			COLib.CO.LoggedOn = false;
			SetClinicStatusBarLabel("");
			MountFrame(eFrameType.Logon, "", true);
			// The frames keep their settings (a grid's columns) for the staff member as they close, so the staff member goes after them.
			foreach (HostedFrame frame in m_frames.Where(f => f.FrameID != (int)eFrameType.Logon).ToList())
				DestroyFrameAndTabPage(frame);
			// Cleared after the frames are destroyed, which the comment above depends on.
			COLib.Staff.Current = null;
			// Without this, Back would rebuild the previous user's screens by ID.
			m_frame_history.Clear();
		}
		#endregion

		#region Tab Pages
		private void xtraTabControl1_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e) {
			// The frame on the page being left, if any. A frame disposed by DestroyFrameAndTabPage
			// is skipped, so nothing is called on a disposed control.
			HostedFrame prev = e.PrevPage != null && e.PrevPage.Controls.Count > 0 ? e.PrevPage.Controls[0] as HostedFrame : null;
			if (prev == null || prev.IsDisposed)
				return;
			// Cancelling keeps the old page selected; MountFrame then sees that CurrentFrame is
			// not the new frame and stops.
			if (!prev.CanDeactiveate())
				e.Cancel = true;
			else
				prev.OnDeactivated();
		}

		private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
			// Runs only for changes that were allowed, so OnActivated goes to the page actually
			// shown.
			TriggerOnActivatedForCurrentFrame();
		}

		private void transitionManager1_AfterTransitionEnds(DevExpress.Utils.Animation.ITransition transition, EventArgs e) {
		}

		private void TriggerOnActivatedForCurrentFrame() {
			// Stamping here counts a frame as recently used however its page got selected.
			HostedFrame frame = CurrentFrame;
			if (frame != null) {
				frame.LastUsed = DateTime.Now;
				frame.OnActivated();
			}
		}
		#endregion

		#region Email Form
		private void m_frmEmailParentForm_Load(object sender, System.EventArgs e) {
		}

		private void m_frmEmailParentForm_Disposed(object sender, System.EventArgs e) {
		}
		#endregion

		#region Pins
		/// <summary>
		/// The pin item that the pin context menu's Open and Remove act on; while it is null both
		/// do nothing.
		/// </summary>
		private DevExpress.XtraBars.BarItem m_rightClickedPinItem;

		/// <summary>
		/// Updates the count on the PIN button
		/// </summary>
		public void UpdatePinButtonCaption() {
			// The count is the number of pin rows. Three pins give "Pins (3)", and none give
			// "Pins".
			int count = ((cPinManager)PinManager).GetPins().Rows.Count;
			bsiPins.Caption = count == 0 ? "Pins" : "Pins (" + count + ")";
		}
		
		/// <summary>
		/// Lists the pinned records between "No pins" and Remove All Pins.
		/// </summary>
		private void bsiPins_Popup(object sender, System.EventArgs e) {
			// The menu keeps two fixed links: "No pins" at index 0 and Remove All Pins last.
			// Removing at index 1 until two links remain clears the previous pin items. For
			// example, five links (label, three pins, Remove All) lose index 1 three times.
			while (bsiPins.ItemLinks.Count > 2)
				bsiPins.ItemLinks.RemoveAt(1);
			// Read anew on each opening, so the menu reflects pins added or removed since.
			System.Data.DataTable pins = ((cPinManager)PinManager).GetPins();
			foreach (System.Data.DataRow row in pins.Rows) {
				// Tag holds the record type and record ID as a pair of longs. Convert.ToInt64
				// accepts whatever numeric type the columns hold. bbi_PinItemClick and
				// miPinRemove_Click read the pair back.
				var item = new DevExpress.XtraBars.BarButtonItem { Caption = (string)row["description"], Tag = new long[] { Convert.ToInt64(row["record_type"]), Convert.ToInt64(row["record_id"]) } };
				item.ItemClick += bbi_PinItemClick;
				// Inserting before the last link keeps Remove All at the bottom and lists the pins
				// in table order.
				bsiPins.ItemLinks.Insert(bsiPins.ItemLinks.Count - 1, item);
			}
			// The "No pins" label shows only when the table is empty.
			lbNoPins.Visibility = pins.Rows.Count == 0 ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
			bbiPinsRemoveAll.Enabled = pins.Rows.Count > 0;
			// The caption is refreshed with the same count just read.
			UpdatePinButtonCaption();
		}

		/// <summary>
		/// Opens the pinned record's editor.
		/// </summary>
		private void bbi_PinItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Element 0 becomes the record type and element 1 the record ID for the editor.
			long[] pin = (long[])e.Item.Tag;
			((cController)Controller).ShowEditor((eRecordType)pin[0], pin[1]);
		}

		private void bbiPinsRemoveAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cPinManager)PinManager).RemoveAllPins();
			UpdatePinButtonCaption();
		}

		/// <summary>
		/// Reuses the pin click handler with event args whose Item is the stored pin item.
		/// </summary>
		private void miPinOpen_Click(object sender, System.EventArgs e) {
			if (m_rightClickedPinItem != null)
				bbi_PinItemClick(sender, new DevExpress.XtraBars.ItemClickEventArgs(m_rightClickedPinItem, null));
		}

		private void miPinRemove_Click(object sender, System.EventArgs e) {
			if (m_rightClickedPinItem == null)
				return;
			// Same pair layout as in bsiPins_Popup: type first, then ID.
			long[] pin = (long[])m_rightClickedPinItem.Tag;
			// RemovePin takes the record type as a short.
			PinManager.RemovePin((short)pin[0], pin[1]);
			UpdatePinButtonCaption();
		}

		public void FlashPins(bool FlashOn) {
		}

		private void ResetPinsButton() {
		}
		#endregion 

		#region QuickSearch
		public eQuickSearchMode QuickSearchMode {
			get { return m_quickSearchMode; }
			set { m_quickSearchMode = value; }
		}

		private void frmMain_edQuickSearchButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			DoQuickSearch();
		}

		private void frmMain_edQuickSearchKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Stops the Enter key press from reaching the editor. The search itself runs on key
			// up, so it happens once per press.
			if (e.KeyCode == Keys.Enter)
				e.SuppressKeyPress = true;
		}

		private void frmMain_edQuickSearchKeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			// The key-up half of the Enter handling; the button click runs the same search.
			if (e.KeyCode == Keys.Enter)
				DoQuickSearch();
		}
		
		/// <summary>
		/// Mounts the frame of the quick search mode and filters it by the search box's text; an empty text lists all.
		/// </summary>
		private void DoQuickSearch() {
			// Index n matches eQuickSearchMode value n. For example, Payments (5) picks
			// eFrameType.Payments and ClinicalNotes (11) picks eFrameType.Clinical_Notes.
			eFrameType[] frames = { eFrameType.Patients, eFrameType.Contacts, eFrameType.Staff, eFrameType.Finances, eFrameType.Invoices,
				eFrameType.Payments, eFrameType.Credits, eFrameType.Refunds, eFrameType.POs, eFrameType.Quotes, eFrameType.Items,
				eFrameType.Clinical_Notes, eFrameType.HelpDesk };
			// The mount may not land on this frame: access may be denied, the type may have no
			// frame, or the current frame may refuse to deactivate.
			MountFrame(frames[(int)QuickSearchMode]);
			// Checking FrameType stops the search text from going to another grid that is still
			// current. Convert.ToString turns a null edit value into an empty string.
			if (CurrentFrame is ucGrid2Base grid && grid.FrameType == frames[(int)QuickSearchMode])
				grid.QuickSearch(Convert.ToString(edQuickSearch.EditValue));
		}

		private void bbiQSPopup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// InitializeComponent stores the mode in each quick-search button's Tag. Choosing a
			// mode searches at once with the text already in the box.
			QuickSearchMode = (eQuickSearchMode)e.Item.Tag;
			DoQuickSearch();
		}
		#endregion

		#region ClinicList
		/// <summary>
		/// This is flag that can be used to supress screens from firing an alert that the clinic selection has changed
		/// because they may need to do a few things once a clinic selection has been changed 
		/// </summary>
		public bool SuppressClinicChanged {
			// Read by the SelectedClinicID setter whenever the clinic changes.
			get { return m_suppressClinicChanged; }
			set { m_suppressClinicChanged = value; }
		}

		public event EventHandler OnClinicChanged;

		/// <summary>
		/// A way of forcing a trigger of the clinic changed event.  Useful when you are doing a suppress changes action
		/// and are awaiting to let other screen know that they should now do their cleanup after all changes to multiple screens
		/// have occurred
		/// </summary>
		public void TriggerClinicChanged() {
			// Subscribers hear first, then every frame. The loop runs over a copy, so a frame that
			// mounts or destroys frames during OnClinicChanged does not break the enumeration.
			OnClinicChanged?.Invoke(this, EventArgs.Empty);
			foreach (HostedFrame frame in m_frames.ToList())
				frame.OnClinicChanged();
		}

		private void ri_cbClinics_EditValueChanged(object sender, System.EventArgs e) {
			// The chosen name's position is also the ID's position. A value not in the items, or a
			// position past the end of the IDs, changes nothing.
			int idx = ri_cbClinics.Items.IndexOf(cbClinics.EditValue);
			if (idx >= 0 && idx < m_lstClinicIDs.Count)
				SelectedClinicID = m_lstClinicIDs[idx];
		}
		#endregion

		#region Prefs
		/// <summary>The session's preferences: the logged-on staff member's name and clinic.</summary>
		public ZenleVo.cPrefs Prefs {
			get {
				// A new object on every read. With nobody logged on, the staff name and clinic
				// name are empty, while ClinicID is read either way.
				return new ZenleVo.cPrefs {
					StaffName = COLib.Staff.Current == null ? "" : COLib.Staff.Current.Name,
					ClinicID = COLib.CO.ClinicID,
					ClinicName = COLib.Staff.Current == null ? "" : Globals.PracticeName
				};
			}
		}
		#endregion

		#region Status Bar
		public void SetClinicStatusBarLabel(string Value) {
			// barStaticItem2 is the clinic label of the status bar, placed after lbStatus and the
			// progress bar.
			barStaticItem2.Caption = Value;
		}
		#endregion

		#region Tools
		private void bbiToolsChangePassword_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiToolsAdvDB_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The form is disposed when the dialog closes.
			using (frmAdvDBOperation frm = new frmAdvDBOperation())
				frm.ShowDialog(this);
		}
		#endregion

		#region MainForm Activated
		private void frmMain_Activated(object sender, EventArgs e) {
		}

		private void ribbonControl1_ApplicationButtonDoubleClick(object sender, EventArgs e) {
		}
		#endregion

		#region ActivePatient
		/// <summary>
		/// The button's caption while no patient is active; it is also the caption the button is
		/// created with.
		/// </summary>
		public const string STR_ACTIVEPATIENT_NAME = "Active Patient";

		private System.Drawing.Bitmap m_imgInactivePatient;
		/// <summary>
		/// Created by InitializeComponent as the three fixed items of the active patient menu; the
		/// recent-patient items follow them.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem bbiSelectActivePatient;
		private DevExpress.XtraBars.BarButtonItem bbiClearActivePatient;
		private DevExpress.XtraBars.BarButtonItem bbiToggleActivePatientFeature;
		private System.Windows.Forms.Timer m_timerAPFlash;

		/// <summary>
		/// Null means no active patient.
		/// </summary>
		private long? m_activePatientID;
		private string m_activePatientName;
		/// <summary>
		/// While false, SetActivePatient changes nothing.
		/// </summary>
		private bool m_activePatientEnabled = true;
		/// <summary>
		/// The active patient menu holds at most this many recent patients after its three fixed
		/// items.
		/// </summary>
		private const int MAX_ACTIVEPATIENT_MRU = 10;

		public long? ActivePatientID {
			get { return m_activePatientID; }
		}

		public bool ActivePatientEnabled {
			get { return m_activePatientEnabled; }
		}

		public String ActivePatientName {
			get { return m_activePatientName; }
		}

		private void InitActivePatient() {
		}

		/// <summary>
		/// Asks the user if they want to use n active patient
		/// </summary>
		/// <param name="ActivityDesc">Activity description to show to user</param>
		/// <returns>true if active patient should be used</returns>
		public bool AskUseActivePatient(string ActivityDesc) {
			// Shows a question such as "Payment: use the active patient, <name>?". Answering Yes
			// returns true. The callers shown here ask only when a patient is active.
			return MessageBox.Show(this, ActivityDesc + ": use the active patient, " + m_activePatientName + "?", "Active patient",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		/// <summary>
		/// Asks the user if they want to use n active patient
		/// </summary>
		/// <param name="ActivityDesc">Activity description to show to user</param>
		/// <param name="AddFlagsShowToThisList">A list of flags to add to the display if the flags to be ignored changes</param>
		/// <returns>true if active patient should be used</returns>
		public bool AskUseActivePatient(string ActivityDesc, List<long> AddFlagsShowToThisList) {
			// Asks the same question as the one-argument form and returns its answer.
			return AskUseActivePatient(ActivityDesc);
		}

		private void FlashActivePatient() {
		}

		private void m_timerAPFlash_Tick(object sender, EventArgs e) {
		}

		/// <summary>
		/// A recent active patient picked from the active patient's menu.
		/// </summary>
		private void SetActivePatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The recent item's Tag is the patient ID and its caption the name, both set by
			// AddToActivePatientMRU. Choosing one does not flash.
			SetActivePatient((long)e.Item.Tag, e.Item.Caption, false);
		}

		/// <summary>
		/// Does nothing while the feature is off, which also leaves the recent list untouched.
		/// </summary>
		public void SetActivePatient(long per_id, string name, bool Flash) {
			if (!m_activePatientEnabled)
				return;
			m_activePatientID = per_id;
			m_activePatientName = name;
			// Moves the patient to the top of the recent list, or adds them there.
			AddToActivePatientMRU(per_id, name);
			UpdateActivePatientState();
			if (Flash)
				FlashActivePatient();
		}

		/// <summary>
		/// The patient selected in the Patients list becomes the active patient; with none selected the list is shown
		/// to pick one from.
		/// </summary>
		private void SelectActivePatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// A SelectedID above 0 counts as a selection. The name comes from the grid row with
			// that PATIENT_ID, as forename and surname trimmed, so a blank forename leaves just
			// the surname.
			if (CurrentFrame is ucGridPatients grid && grid.SelectedID > 0) {
				System.Data.DataRow row = grid.GridTable.Select("PATIENT_ID = " + grid.SelectedID)[0];
				SetActivePatient(grid.SelectedID, (row["FORENAME"] + " " + row["SURNAME"]).Trim(), true);
			}
			else
				MountFrame(eFrameType.Patients);
		}

		private void SetNoActivePatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			SetNoActivePatient();
		}

		/// <summary>
		/// Clears the active patient but keeps the recent list.
		/// </summary>
		public void SetNoActivePatient() {
			m_activePatientID = null;
			m_activePatientName = null;
			UpdateActivePatientState();
		}

		/// <summary>
		/// The recent active patients are the items after the menu's three fixed ones, newest first.
		/// </summary>
		private void AddToActivePatientMRU(long per_id, string name) {
			// The patient's old entry is removed first, so each patient appears once. The new
			// entry is inserted at 3, just after Select, No Active Patient and Use Active Patient.
			// A fourteenth link is trimmed from the end, leaving 3 + 10.
			RemoveFromActivePatientMRU(per_id);
			var item = new DevExpress.XtraBars.BarButtonItem { Caption = name, Tag = per_id };
			item.ItemClick += SetActivePatient_ItemClick;
			popupActivePatients.ItemLinks.Insert(3, item);
			while (popupActivePatients.ItemLinks.Count > 3 + MAX_ACTIVEPATIENT_MRU)
				popupActivePatients.ItemLinks.RemoveAt(popupActivePatients.ItemLinks.Count - 1);
		}

		private void RemoveFromActivePatientMRU(long per_id) {
			// The links are copied with ToList before removal, so the collection does not change
			// while it is enumerated. The fixed items have no long Tag and are never matched.
			foreach (var link in popupActivePatients.ItemLinks.Where(l => l.Item.Tag is long id && id == per_id).ToList())
				popupActivePatients.ItemLinks.Remove(link);
		}

		private void ClearActivePatientMRU() {
			// Removes every link from index 3 on, leaving the three fixed items.
			while (popupActivePatients.ItemLinks.Count > 3)
				popupActivePatients.ItemLinks.RemoveAt(3);
		}

		/// <summary>
		/// Shows the active patient on its ribbon button and tells the frames.
		/// </summary>
		private void UpdateActivePatientState() {
			// Falls back to the fixed caption when no name is set.
			bbiActivePatient.Caption = m_activePatientName ?? STR_ACTIVEPATIENT_NAME;
			// "No Active Patient" is enabled only while a patient is active.
			bbiClearActivePatient.Enabled = m_activePatientID.HasValue;
			// Runs over a copy for the same reason as TriggerClinicChanged.
			foreach (HostedFrame frame in m_frames.ToList())
				frame.OnActivePatientChanged();
		}

		private void ToggleActivePatientFeature_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Turning the feature off clears the active patient and the recent list. Turning it
			// back on restores neither.
			m_activePatientEnabled = !m_activePatientEnabled;
			if (!m_activePatientEnabled) {
				SetNoActivePatient();
				ClearActivePatientMRU();
			}
		}

		private void bbiActivePatient_ItemDoubleClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// A double click does the same as a single click.
			bbiActivePatient_ItemClick(sender, e);
		}

		/// <summary>
		/// Opens the active patient's record; with no active patient, selects one.
		/// </summary>
		private void bbiActivePatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// With a patient active, that patient's record opens. Otherwise it follows the Select
			// Active Patient path.
			if (m_activePatientID.HasValue)
				((cController)Controller).ShowCorrectPerEditor(m_activePatientID.Value);
			else
				SelectActivePatient_ItemClick(sender, e);
		}
		#endregion

		#region WndProc Override
		protected override void WndProc(ref Message m) {
			// Reacts only to a session change whose wParam is WTS_REMOTE_CONNECT. Every message,
			// this one included, still goes to the base WndProc.
			if (m.Msg == WM_WTSSESSION_CHANGE && m.WParam.ToInt32() == WTS_REMOTE_CONNECT)
				ShowRDSReconnectPrompt();
			base.WndProc(ref m);
		}

		private const int WM_WTSSESSION_CHANGE = 0x02B1;
		private const int WTS_REMOTE_CONNECT = 0x3;
		private const int NOTIFY_FOR_THIS_SESSION = 0;

		protected override void OnHandleDestroyed(EventArgs e) {
			// Unregisters only when Load finished, and therefore registered, and only on NT
			// platforms, mirroring Load. The handle is still valid during OnHandleDestroyed.
			if (m_mainFormInitialized && Environment.OSVersion.Platform == PlatformID.Win32NT)
				WTSUnRegisterSessionNotification(Handle);
			base.OnHandleDestroyed(e);
		}

		private bool m_ignoreShowRDSReconnectPrompt = false;
		private void ShowRDSReconnectPrompt() {
		}
		#endregion

		#region IScriptable Members
		static public string[] ScriptEvents {
			get { return null; }
		}
		#endregion

		#region Custom Extension Script Buttons

		private DevExpress.XtraBars.Ribbon.RibbonPageGroup m_customScriptPageGroup;
		private bool m_isTerminating;


		private void bbiToolsScriptEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The script editor is modal and disposed when it closes.
			using (frmScriptEditor frm = new frmScriptEditor())
				frm.ShowDialog(this);
		}

		public DevExpress.XtraBars.BarButtonItem AddCustomScriptButton(String Caption, String Hint){
			return null;
		}

		public DevExpress.XtraBars.BarButtonItem AddCustomScriptButton(String Caption, String Hint, int ImgIdx) {
			return null;
		}

		public DevExpress.XtraBars.BarButtonItem AddCustomScriptButton(String Caption, String Hint, int ImgIdx, bool BeginGroup) {
			return null;
		}

		public DevExpress.XtraBars.BarButtonItem AddCustomScriptButton(String Caption, String Hint, int ImgIdx, bool BeginGroup, DevExpress.XtraBars.BarSubItem AddToSubItem) {
			return null;
		}

		public DevExpress.XtraBars.BarButtonItem AddCustomScriptButton(String Caption, String Hint, int ImgIdx, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style) {
			return null;
		}

		public DevExpress.XtraBars.BarButtonItem AddCustomScriptButton(String Caption, String Hint, int ImgIdx, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, bool BeginGroup) {
			return null;
		}

		public DevExpress.XtraBars.BarButtonItem AddCustomScriptButton(String Caption, String Hint, int ImgIdx, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, bool BeginGroup, DevExpress.XtraBars.BarSubItem AddToSubItem) {
			return null;
		}

		public DevExpress.XtraBars.BarSubItem AddCustomScriptButtonDropDown(String Caption, String Hint, PSImages.cImageManager.ImageIndex ImgIdx, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, DevExpress.XtraBars.MenuDrawMode MenuStyle, bool BeginGroup) {
			return null;
		}

		public void RemoveCustomScriptButton(string Caption) {
		}

		public void RemoveAllCustomScriptButtons() {
		}


		private void bbiCustomScriptButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}
		#endregion

		#region Form Closing / Closed / Layout
		private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
		}

		private void frmMain_FormClosed(object sender, FormClosedEventArgs e) {
		}

		private void frmMain_Layout(object sender, System.Windows.Forms.LayoutEventArgs e) {
		}
		#endregion

		#region High DPI support
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
		}
		#endregion

		#region Events for Buttons
		private void ribbonControl1_SelectedPageChanged(object sender, EventArgs e) {
		}

		public void MRUItem_Clicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
		}

		// The database commands go to the log-on frame, which handles them (DoCommand).
		private void bbiToolsBackup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// GetFrame is used instead of MountFrame, so the log-on frame gets the command without
			// being shown. It is created first if it does not exist yet.
			GetFrame(eFrameType.Logon).DoCommand(cMenuFileAdmin.Cmd.Backup);
		}
		
		private void bbiToolsRestore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Same route as Backup, with the restore command.
			GetFrame(eFrameType.Logon).DoCommand(cMenuFileAdmin.Cmd.Restore);
		}

		private void bbiToolsCheckDB_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Same route as Backup, with the check command.
			GetFrame(eFrameType.Logon).DoCommand(cMenuFileAdmin.Cmd.Check);
		}

		private void bbiRaiseInvoices_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Shown non-modally; the form is not held anywhere in this class.
			new frmRaiseInvoices().Show();
		}

		private SizeF currentScaleFactor = new SizeF(1, 1);

		/// <summary>
		/// The navigation buttons carry the frame type they mount in their Tag.
		/// </summary>
		private void bbiNavigation_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Only buttons whose Tag holds an eFrameType mount anything. The Activity Log button
			// has no Tag, so clicking it does nothing here.
			if (e.Item.Tag is eFrameType)
				MountFrame((eFrameType)e.Item.Tag);
		}

		private void bbiLogOff_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The Log Off button and its split-button twin both lead here.
			DoLogOffProcessing();
		}

		private void item_NavLinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
		}

		private void bbiSwitchUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (frmSwitchUser frm = new frmSwitchUser()) {
				// Cancelling keeps the current staff member.
				if (frm.ShowDialog(this) != DialogResult.OK)
					return;
				// The staff member switched to takes over the session and the status bar; the frames stay.
				COLib.Staff staff = new COLib.Staff();
				// The chosen staff member is loaded from the "id" column of the first result row.
				staff.Load(Convert.ToInt64(frm.LogonResultTable.Rows[0]["id"]));
				COLib.Staff.Current = staff;
				// The session's clinic follows the new staff member. SelectedClinicID is not set,
				// so no clinic-changed broadcast is raised.
				COLib.CO.ClinicID = staff.ClinicID;
				ZenleVo.cMisc.LastLoggedOnStaffID = staff.ID;
				// The label reads the staff name, " - ", then the clinic name fetched by a
				// parameterised query on the staff member's clinic ID.
				SetClinicStatusBarLabel(staff.Name + " - " + CO_DB.SQL.Str("SELECT name FROM clinic WHERE id = {0}", CO_DB.CommandFlags.Parameters, staff.ClinicID));
			}
		}

		private void bbiExit_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			Close();
		}

		private void bbiNavBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// An empty history does nothing. The popped frame mounts with IgnoreHistory, and one
			// purged since then is rebuilt by GetFrame.
			if (m_frame_history.Count > 0)
				MountFrame(m_frame_history.Pop(), "", true);
		}

		/// <summary>A new task in the task editor; once saved, the task centre (when shown) lists it.</summary>
		private void bbiNewTask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// TaskCentre is null until the tasks panel has been built, so the refresh is skipped
			// until then.
			if (cTasks.NewTask(false).Edit() == DialogResult.OK)
				TaskCentre?.RefreshData();
		}

		private void bbiHelpUserGuide_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private bool m_shownTutorialMsg = false;
		private void bbiHelpTutorial_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiHelpEmailSupport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private DateTime m_lastLaunchRemoteSupport = DateTime.MinValue;
		private void bbiHelpRemote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			LaunchRemoteSupport();
		}

		private void bbiToolsCheckUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		/// <summary>
		/// Launch RDPRemote tool to receive a support session
		/// </summary>
		public void LaunchRemoteSupport() {
			// Remote Support opens the hosted URL form.
			frmHostedURL.ShowForm();
		}

		private void OnDownloadedRemoteSupport(object sender, System.EventArgs e) {
		}
		
		private void DoSupportForumSearch(string SearchStr) {
		}

		private void frmMain_edSearchForumButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
		}

		private void frmMain_edSearchForumKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
		}

		private void bbiHelpAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			new frmAbout().ShowDialog(this);
		}

		private void bbiHelpLicenseInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (frmActivateOnlineCode frm = new frmActivateOnlineCode()) {
				// The form is put into info-only mode before it is shown.
				frm.SetupAsInfoOnly();
				frm.ShowDialog(this);
			}
		}

		private void bbiTypesAndCats_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowTypesEditor();
		}

		private void bbiSendMsg_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Sending goes through the shared message centre.
			MessageCentre.SendMessage();
		}

		private void bbiCheckMessages_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Nothing happens with nobody logged on. A message box appears only when
			// ShowNewMessages returns false.
			if (COLib.Staff.Current != null && !((cMessageCentre)MessageCentre).ShowNewMessages(COLib.Staff.Current.ID))
				MessageBox.Show(this, "There are no new messages.", "Check Messages");
		}

		private void bbiViewUserSessionManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewPatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowEditor(eRecordType.Patient);
		}

		private void bbiNewContact_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowEditor(eRecordType.Contact);
		}

		private void bbiNewStaff_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowEditor(eRecordType.Staff);
		}

		private void bbiNewInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowEditor(eRecordType.Invoice);
		}

		private void bbiNewQuote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowEditor(eRecordType.Quote);
		}

		private void bbiNewPayment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The record is made new before any value is set. The patient ID is applied only when
			// a patient is active and the user agrees, and then the editor opens non-modally.
			ObvaNex.frmEditorPayment ed = new ObvaNex.frmEditorPayment();
			ed.NewRecord();
			if (ActivePatientID.HasValue && AskUseActivePatient("Payment")) {
				ed.SetValue(COLib.cPayment._per_id, ActivePatientID.Value);
				ed.ApplyValues();
			}
			ed.Show();
		}

		private void bbiNewCredit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowEditor(eRecordType.Credit);
		}

		private void bbiNewQuickInv_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Without an active patient, or when the user declines, the quick transaction opens
			// with no patient.
			if (ActivePatientID.HasValue && AskUseActivePatient("Quick Transaction"))
				frmQuickTransaction.Execute(ActivePatientID.Value);
			else
				frmQuickTransaction.Execute();
		}

		private void bbiNewItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowEditor(eRecordType.Item);
		}

		/// <summary>
		/// Mounts the grid frame of the type and opens its search form.
		/// </summary>
		private void ShowSearchForm(eFrameType FrameType) {
			// The same pattern as DoQuickSearch. The search form opens only when the mounted grid
			// is of the requested type, not when the mount was refused or the type has no frame.
			MountFrame(FrameType);
			if (CurrentFrame is ucGrid2Base grid && grid.FrameType == FrameType)
				grid.ShowSearchForm();
		}

		private void bbiSearchContacts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ShowSearchForm(eFrameType.Contacts);
		}

		private void bbiSearchFinances_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ShowSearchForm(eFrameType.Finances);
		}

		private void bbiSearchItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ShowSearchForm(eFrameType.Items);
		}

		private void bbiSearchPatients_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ShowSearchForm(eFrameType.Patients);
		}

		private void bbiSearchStaff_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ShowSearchForm(eFrameType.Staff);
		}

		private void bbiSearchClinicalNotes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ShowSearchForm(eFrameType.Clinical_Notes);
		}

		private void ribbonControl1_ShowCustomizationMenu(object sender, DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventArgs e) {
		}

		private void bbiNavRecycleBin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNavEmails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			MountFrame(eFrameType.Emails);
		}

		/// <summary>
		/// The Patient Care Centre (its list of rules) is not in the program: its booking rule opens in
		/// the rule editor, a new one when none is stored.
		/// </summary>
		private void bbiNavPCC_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Takes the first stored "AppBooking" rule. With none stored, a new rule gets the
			// logged-on staff member's ID, or 0 with nobody logged on.
			CO_DB.cPcrule rule = CO_DB.cPcrule.LoadAll("AppBooking").FirstOrDefault() ?? new CO_DB.cPcrule { staff_id = COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ID };
			using (var editor = new ObvaNex.frmPCRuleEditor()) {
				// The rule is loaded before the modal editor opens, and the editor is disposed
				// when it closes.
				editor.LoadRule(rule);
				editor.ShowDialog(this);
			}
		}

		/// <summary>
		/// The active patient's consents (ucConsentUI) in a window of their own; with no active patient the Patients
		/// list is shown to pick one from, as Select Active Patient does.
		/// </summary>
		private void bbiNavConsentManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// With no patient active, the Patients list is shown and no window opens.
			if (!ActivePatientID.HasValue) {
				MountFrame(eFrameType.Patients);
				return;
			}
			// A 640 by 480 window centred on this form, disposed when closed.
			using (var frm = new DevExpress.XtraEditors.XtraForm { Text = "Consent Manager - " + ActivePatientName, Size = new System.Drawing.Size(640, 480), StartPosition = FormStartPosition.CenterParent }) {
				var consents = new ucConsentUI { Dock = DockStyle.Fill };
				frm.Controls.Add(consents);
				// A date of birth that is not a DateTime, such as a database null, is passed on as
				// null.
				object dob = CO_DB.SQL.Scalar("SELECT dob FROM per WHERE id = {0}", CO_DB.CommandFlags.Parameters, ActivePatientID.Value);
				// Loading waits for the window's Shown event, so the consents load once the
				// control is on screen.
				frm.Shown += (s, a) => consents.LoadConsent(ActivePatientID.Value, ePerType.Patient, dob is DateTime d ? d : (DateTime?)null);
				frm.ShowDialog(this);
			}
		}

		private void bbiNavSMSMsgCentre_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Opens the SMS centre with an empty list of IDs.
			ObvaNex.frmSendSMS.Execute(new long[0]);
		}

		private void bbiNavEDocsManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			frmEDocsManager.ShowEDocsManager(this);
		}

		private void bbiFormManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (frmFormDesign frm = new frmFormDesign())
				frm.ShowDialog(this);
		}

		private void bbiVisNoteTemplateManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (ObvaNex.frmVisNoteSelect frm = new ObvaNex.frmVisNoteSelect()) {
				frm.SetupAsStandAlone();
				frm.ShowDialog(this);
			}
		}

		private void bbiViewAccessGroups_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (ObvaNex.frmAccessGroups frm = new ObvaNex.frmAccessGroups())
				frm.ShowDialog(this);
		}

		private void bbiViewStockManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowStockManager();
		}

		private void bbiToolsImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiToolsAuditTrail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowAuditSettings();
		}

		private void bbiViewProgramSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowProgramSettings();
		}

		private void bbiZoomAccounts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (var frm = new frmZoomAccounts())
				frm.ShowDialog(this);
		}

		#region Support Plan
		private System.Windows.Forms.Timer m_supPlanFlashTimer;

		public void UpdateSupportPlanButton() {
		}
		
		private void FlashSupportPlan() {
		}

		private void m_supportPlanFlash_Tick(object sender, EventArgs e) {
		}

		private void bbiSupportPlan_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}
		#endregion

		/// <summary>
		/// The task centre in the tasks panel on the right, its tasks read anew.
		/// </summary>
		public void ShowMyTasks() {
			// The tasks panel is built on the first call: docked on the right, 440 wide, holding
			// one task centre. Later calls reuse it.
			if (dpTasks == null) {
				dpTasks = dockManager1.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Right);
				dpTasks.Name = "dpTasks";
				dpTasks.Text = "Tasks";
				dpTasks.Width = 440;
				dpTasks.ControlContainer.Controls.Add(new ucTaskCentre { Dock = DockStyle.Fill });
				// Docked after the ribbon and status bar, before the frames' area takes the rest.
				Controls.SetChildIndex(dpTasks, Controls.GetChildIndex(xtraTabControl1) + 1);
			}
			dpTasks.Visible = true;
			// Tasks are reread every time the panel is shown.
			TaskCentre.RefreshData();
		}

		/// <summary>
		/// Null until ShowMyTasks has built the panel; otherwise the first task centre in it.
		/// </summary>
		public ucTaskCentre TaskCentre => dpTasks?.ControlContainer.Controls.OfType<ucTaskCentre>().FirstOrDefault();

		/// <summary>The task centre's close: the tasks panel goes.</summary>
		public void NavigateToInbox() {
			// The panel is hidden, not disposed, so the next ShowMyTasks shows the same one.
			if (dpTasks != null)
				dpTasks.Visible = false;
		}

		private void bbiShowMyTasks_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ShowMyTasks();
		}

		/// <summary>The task centre, where tasks made from messages are kept.</summary>
		public void ShowMyMessages() {
			// Messages open the same tasks panel.
			ShowMyTasks();
		}

		private void bbiShowMyMessages_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ShowMyMessages();
		}

		private DevExpress.XtraEditors.XtraForm test;

		private void bbiDevFunction_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiViewTeamMembership_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			cTeamMembership.ShowForm(this);
		}

		private void bbiAccessCodeGen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Passes the active patient's ID, or null when none is active.
			frmAccessCodeGen.ShowAccessCodeGen(ActivePatientID);
		}

		private void bbiProcessPayment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			((cController)Controller).ShowPaymentTerminal(this, SelectedClinicID);
		}

		private void bbiAssociateFees_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (frmAFCalculator frm = new frmAFCalculator())
				frm.ShowDialog(this);
		}

		private void bbiHealthcodeManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (frmHealthcodeSetup frm = new frmHealthcodeSetup())
				frm.ShowDialog(this);
		}

		private DevExpress.XtraEditors.PopupContainerEdit m_abbrEdit;

		/// <summary>
		/// The abbreviations lookup (ucAbbrLookup), dropped down below the ribbon as it drops down from a memo,
		/// with the clinical abbreviations.
		/// </summary>
		private void bbiToolsAbbrEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (m_abbrEdit == null) {
				// Built once: a 1 by 1 editor at the ribbon's bottom-left. It serves only as the
				// anchor the 460 by 420 popup drops from.
				m_abbrEdit = new DevExpress.XtraEditors.PopupContainerEdit { Size = new Size(1, 1), Location = new Point(0, ribbonControl1.Bottom) };
				m_abbrEdit.Properties.PopupControl = new DevExpress.XtraEditors.PopupContainerControl { Size = new Size(460, 420) };
				m_abbrEdit.Properties.PopupControl.Controls.Add(new ucAbbrLookup { Dock = DockStyle.Fill });
				Controls.Add(m_abbrEdit);
			}
			// The abbreviation type is set after the popup opens, on every opening.
			m_abbrEdit.ShowPopup();
			((ucAbbrLookup)m_abbrEdit.Properties.PopupControl.Controls[0]).AbbrType = eAbbrType.Abbr;
		}

		#region VOIP
		private string m_lastVOIPNum = "";

		private void bbiVOIPMakeCall_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private bool OnValidateTelephone(string tel) {
			return true;
		}

		private void bbiVOIPShowLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiVOIPSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiVOIPSelectExt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void popupVOIP_BeforePopup(object sender, CancelEventArgs e) {
		}
		#endregion

		#region LaunchTag
		private void bbiLaunchTag_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}
		#endregion

		public void MakeVOIPVisible(bool Value) {
		}

		public void MakeHealthcodeVisible(bool Value) {
		}

		public void ApplyRegionalInterfaceChanges() {
		}
		#endregion

		/// <summary>
		/// Find shows the search panel in its flyout at the right, under the ribbon, or hides it when shown.
		/// </summary>
		private void bbiSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The flyout, its control and the search panel are built on the first click. The Shown
			// handler initialises the panel each time the flyout opens.
			if (flyoutPanel1 == null) {
				m_searchPanel = new ucSearchPanel { Dock = DockStyle.Fill };
				flyoutPanelControl1 = new DevExpress.Utils.FlyoutPanelControl { Dock = DockStyle.Fill };
				flyoutPanelControl1.Controls.Add(m_searchPanel);
				flyoutPanel1 = new DevExpress.Utils.FlyoutPanel { OwnerControl = this, Visible = false, Size = new Size(730, 600), Anchor = AnchorStyles.Top | AnchorStyles.Right };
				flyoutPanel1.Controls.Add(flyoutPanelControl1);
				flyoutPanel1.Shown += flyoutPanel1_Shown;
				flyoutPanel1.Hiding += flyoutPanel1_Hiding;
				Controls.Add(flyoutPanel1);
			}
			// A second click while the flyout is open hides it.
			if (flyoutPanel1.Visible) {
				flyoutPanel1.HidePopup();
				return;
			}
			// Aligns the flyout's right edge with the client area, under the ribbon. With a client
			// width of 1180 the flyout's x is 1180 - 730 = 450; at 600 wide it is clamped to 0.
			flyoutPanel1.Location = new Point(Math.Max(0, ClientSize.Width - flyoutPanel1.Width), ribbonControl1.Bottom);
			flyoutPanel1.ShowPopup();
		}

		private void flyoutPanel1_Shown(object sender, DevExpress.Utils.FlyoutPanelEventArgs e) {
			// The panel is initialised before it takes focus, on every opening.
			m_searchPanel.Initialize();
			m_searchPanel.InitFocus();
		}

		private void flyoutPanel1_Hiding(object sender, DevExpress.Utils.FlyoutPanelEventArgs e) {
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
		public DevExpress.XtraBars.BarStaticItem lbStatus;
		public DevExpress.XtraBars.BarStaticItem lbTimer;
		public DevExpress.XtraBars.BarEditItem progressBarContainer1;
		private DevExpress.XtraBars.BarButtonItem bbiNavBack;
		private DevExpress.XtraBars.BarButtonItem bbiNavHome;
		public DevExpress.XtraBars.BarButtonItem bbiNavPatients;
		private DevExpress.XtraBars.BarButtonItem bbiNavPatients2;
		private DevExpress.XtraBars.BarButtonItem bbiNavContacts;
		public DevExpress.XtraBars.BarButtonItem bbiNavFinances;
		private DevExpress.XtraBars.BarButtonItem bbiNavStaff;
		private DevExpress.XtraBars.BarButtonItem bbiNavClinicalNotes;
		private DevExpress.XtraBars.BarButtonItem bbiNavReports;
		private DevExpress.XtraBars.BarEditItem edQuickSearch;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_edQuickSearch;
		private DevExpress.XtraBars.BarButtonItem bbiQSPatients;
		private DevExpress.XtraBars.BarButtonItem bbiQSContacts;
		private DevExpress.XtraBars.BarButtonItem bbiQSTickets;
		private DevExpress.XtraBars.BarButtonItem bbiQSStaff;
		private DevExpress.XtraBars.PopupMenu popupQuickSearch;
		private DevExpress.XtraBars.BarStaticItem barStaticItem2;
		private DevExpress.XtraBars.BarButtonItem bbiLogOff;
		private DevExpress.XtraBars.BarButtonItem bbiExit;
		private DevExpress.XtraBars.BarSubItem bsiNew;
		private DevExpress.XtraBars.BarSubItem bsiSearch;
		private DevExpress.XtraBars.BarButtonItem bbiNewPatient;
		private DevExpress.XtraBars.BarButtonItem bbiNewContact;
		private DevExpress.XtraBars.BarButtonItem bbiNewStaff;
		private DevExpress.XtraBars.BarButtonItem bbiNewInvoice;
		private DevExpress.XtraBars.BarButtonItem bbiNewQuote;
		private DevExpress.XtraBars.BarButtonItem bbiNewPayment;
		private DevExpress.XtraBars.BarButtonItem bbiNewQuickTransaction;
		private DevExpress.XtraBars.BarButtonItem bbiNewItem;
		private DevExpress.XtraBars.BarButtonItem bbiMessagesDropDown;
		private DevExpress.XtraBars.BarButtonItem bbiNewTask;
		private DevExpress.XtraBars.BarButtonItem bbiTasksDropDown;
		private DevExpress.XtraBars.BarButtonItem bbiNavDiary;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage4;
		private DevExpress.XtraBars.BarButtonItem bbiHelpUserGuide;
		private DevExpress.XtraBars.BarButtonItem bbiHelpAbout;
		private DevExpress.XtraBars.BarButtonItem bbiHelpTutorial;
		private DevExpress.XtraBars.BarButtonItem bbiHelpSupportForum;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
		private DevExpress.XtraBars.BarButtonItem bbiHelpPSWebsite;
		private DevExpress.XtraBars.BarButtonItem bbiHelpEmailSupport;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
		private DevExpress.XtraBars.BarButtonItem bbiToolsBackup;
		private DevExpress.XtraBars.BarButtonItem bbiToolsRestore;
		private DevExpress.XtraBars.BarButtonItem bbiToolsAdvDB;
		private DevExpress.XtraBars.BarButtonItem bbiToolsChangePassword;
		private DevExpress.XtraBars.BarButtonItem bbiToolsCheckUpdate;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
		private DevExpress.XtraBars.BarButtonItem bbiQSFinances;
		private DevExpress.XtraBars.BarButtonItem bbiQSClinicalNotes;
		private DevExpress.XtraBars.BarButtonItem bbiQSItems;
		private DevExpress.XtraBars.BarButtonItem bbiSearchPatients;
		private DevExpress.XtraBars.BarButtonItem bbiSearchContacts;
		private DevExpress.XtraBars.BarButtonItem bbiSearchStaff;
		private DevExpress.XtraBars.BarButtonItem bbiSearchFinances;
		private DevExpress.XtraBars.BarButtonItem bbiSearchClinicalNotes;
		private DevExpress.XtraBars.BarButtonItem bbiSearchItems;
		private DevExpress.XtraBars.BarButtonItem bbiTypesAndCats;
		private DevExpress.XtraBars.BarButtonItem bbiPinsRemoveAll;
		public DevExpress.XtraBars.Docking.DockManager dockManager1;
		private DevExpress.XtraBars.Docking.DockPanel dpQuickLinks;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
		private DevExpress.XtraBars.BarStaticItem lbNoPins;
		private System.Windows.Forms.Panel pnlQuickLinks;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroupNavigation;
		private DevExpress.XtraNavBar.NavBarControl navBarControl1;
		private DevExpress.XtraBars.Docking.DockPanel dpToday;
		private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
		private DevExpress.XtraBars.Docking.DockPanel dpMessages;
		private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
		/// <summary>
		/// InitializeComponent does not create this panel; ShowMyTasks builds it on first use, and
		/// a null here means it has not been built yet.
		/// </summary>
		private DevExpress.XtraBars.Docking.DockPanel dpTasks;
		private DevExpress.XtraBars.Docking.ControlContainer controlContainer3;
		private DevExpress.XtraBars.PopupMenu popupMessages;
		private DevExpress.XtraBars.BarButtonItem bbiSendMessage;
		private DevExpress.XtraBars.BarButtonItem bbiCheckMessages;
		private DevExpress.XtraBars.BarSubItem bsiPins;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
		private DevExpress.XtraBars.PopupMenu popupTasks;
		private DevExpress.XtraBars.BarEditItem cbClinics;
		public DevExpress.XtraEditors.Repository.RepositoryItemComboBox ri_cbClinics;
		public DevExpress.XtraNavBar.NavBarGroup navBarGroupCommonActions;
		private DevExpress.XtraBars.BarButtonItem bbiNewCredit;
		private DevExpress.XtraBars.BarButtonItem bbiNavItems;
		private DevExpress.XtraBars.Docking.ControlContainer controlContainer4;
		private DevExpress.XtraBars.BarButtonItem bbiNavInvoices;
		private DevExpress.XtraBars.PopupMenu popupFinances;
		private DevExpress.XtraBars.BarButtonItem bbiNavPayments;
		private DevExpress.XtraBars.BarButtonItem bbiNavCredits;
		private DevExpress.XtraBars.BarButtonItem bbiNavRefunds;
		private DevExpress.XtraBars.BarButtonItem bbiNavPurchaseOrders;
		private DevExpress.XtraBars.BarButtonItem bbiNavQuotes;
		public DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar ri_mProgressBar1;
		private System.Windows.Forms.ContextMenuStrip cmsPins;
		private System.Windows.Forms.ToolStripMenuItem miPinOpen;
		private System.Windows.Forms.ToolStripMenuItem miPinRemove;
		private DevExpress.XtraBars.BarButtonItem bbiNavFinances2;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
		private DevExpress.XtraBars.BarButtonItem bbiNavRecycleBin;
		private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		public DevExpress.XtraNavBar.NavBarControl navBarMRU;
		public DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
		private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerLeft;
		private DevExpress.XtraBars.Docking.ControlContainer controlContainer6;
		private DevExpress.XtraBars.BarButtonItem bbiQSInvoices;
		private DevExpress.XtraBars.BarButtonItem bbiQSPayments;
		private DevExpress.XtraBars.BarButtonItem bbiQSCreditNotes;
		private DevExpress.XtraBars.BarButtonItem bbiQSRefunds;
		private DevExpress.XtraBars.BarButtonItem bbiQSPOs;
		private DevExpress.XtraBars.BarButtonItem bbiQSQuotes;
		private DevExpress.XtraBars.BarButtonItem bbiHelpLicenseInfo;
		private DevExpress.XtraBars.BarButtonItem bbiFormManager;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
		private DevExpress.XtraBars.BarButtonItem bbiViewAccessGroups;
		private DevExpress.XtraBars.BarButtonItem bbiViewStockManager;
		private DevExpress.XtraBars.BarButtonItem bbiViewUserSessionManager;
		private DevExpress.XtraBars.BarButtonItem bbiToolsImport;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
		private DevExpress.XtraBars.BarButtonItem bbiHelpSearchForum;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_edSearchForum;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_edSearchForum2;
		private DevExpress.XtraBars.BarEditItem edSearchForum;
		private DevExpress.XtraBars.BarEditItem edSearchForum2;
		private DevExpress.XtraBars.BarButtonItem bbiViewSettings;
		private DevExpress.XtraBars.BarButtonGroup bbgActivePatient;
		private DevExpress.XtraBars.BarButtonItem bbiActivePatient;
		private DevExpress.XtraBars.PopupMenu popupActivePatients;
		public DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
		private DevExpress.XtraBars.BarButtonItem bbiHelpRemote;
		private DevExpress.XtraBars.BarButtonItem bbiVisNoteTemplateManager;
		private DevExpress.XtraBars.BarButtonItem bbiToolsScriptEditor;
		private DevExpress.XtraBars.BarButtonItem bbiNavEmails;
		private DevExpress.XtraBars.BarStaticItem blbQuickHelp;
		public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;
		private DevExpress.XtraBars.BarButtonItem bbiSupportPlan;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup15;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup16;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup17;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup18;
		public System.Windows.Forms.ImageList images14;
		private DevExpress.XtraBars.BarButtonItem bbiToolsCheckDB;
		private DraraTix.CaptionBar captionBarQuickLinks;
		private DevExpress.XtraBars.BarButtonItem bbiLogOffSplit;
		private DevExpress.XtraBars.PopupMenu popupLogOff;
		private DevExpress.XtraBars.BarButtonItem bbiSwitchUser;
		private DevExpress.XtraBars.BarButtonItem bbiDevFunction;
		private DevExpress.XtraBars.BarButtonItem bbiAccessCodeGen;
		private DevExpress.XtraBars.BarButtonItem bbiViewTeamMembership;
		private DevExpress.XtraBars.BarButtonItem bbiNavCompanies;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup19;
		private DevExpress.XtraBars.BarButtonItem bbiViewRaiseInvoices;
		private DevExpress.XtraBars.BarButtonItem bbiNavActivityLog;
		private DevExpress.XtraBars.BarButtonItem bbiNavTicketTracker;
		private DevExpress.XtraBars.BarButtonItem bbiShowMyTasks;
		private DevExpress.XtraBars.BarButtonItem bbiShowMyMessages;
		private DevExpress.XtraBars.BarButtonItem bbiProcessPayment;
		private DevExpress.XtraBars.BarButtonItem bbiAssociateFees;
		private DevExpress.XtraBars.BarButtonItem bbiHealthcodeManager;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
		private DevExpress.XtraBars.BarButtonItem bbiToolsAbbrEditor;
		private DevExpress.XtraBars.BarStaticItem blbHelpSearch2;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
		private DevExpress.XtraBars.BarButtonItem bbiVOIPDropDown;
		private DevExpress.XtraBars.PopupMenu popupVOIP;
		private DevExpress.XtraBars.BarButtonItem bbiVOIPMakeCall;
		private DevExpress.XtraBars.BarButtonItem bbiVOIPShowLog;
		private DevExpress.XtraBars.BarButtonItem bbiVOIPSetup;
		private DevExpress.XtraBars.BarButtonItem bbiVOIPSelectExt;
		public DevExpress.Utils.ImageCollection images16;
		public DevExpress.Utils.ImageCollection images32;
		/// <summary>
		/// The frame area. Its tab headers are hidden, so only the selected frame is visible, and
		/// MountFrame adds one page per frame.
		/// </summary>
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.Utils.Animation.TransitionManager transitionManager1;
		public DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
		/// <summary>
		/// Not created by InitializeComponent; the first Find click builds it.
		/// </summary>
		private DevExpress.Utils.FlyoutPanel flyoutPanel1;
		private DevExpress.XtraBars.BarButtonItem bbiSearch;
		private DevExpress.Utils.FlyoutPanelControl flyoutPanelControl1;
		private DevExpress.XtraBars.BarButtonItem bbiToolsAuditTrail;
		private DevExpress.XtraBars.BarButtonItem bbiNavPCC;
		private DevExpress.XtraBars.BarButtonItem bbiNavSMSMsgCentre;
		private DevExpress.XtraBars.BarButtonItem bbiNavEDocsManager;
		private DevExpress.XtraBars.PopupMenu popupPatients;
		private DevExpress.XtraBars.BarButtonItem bbiNavConsentManager;
		private DevExpress.XtraBars.SkinDropDownButtonItem biSkins;
		private DevExpress.XtraBars.BarButtonItem biSkinPalettes;
		private DevExpress.XtraBars.BarButtonItem bbiZoomAccounts;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The Button, Static and Edit helpers give each item the next Id from a shared counter and
		/// add it to the ribbon's items, and MaxItemId is set past the last one. Navigation buttons
		/// carry an eFrameType in Tag, and quick-search buttons carry an eQuickSearchMode. The pins
		/// menu starts with "No pins" and Remove All Pins, the layout bsiPins_Popup trims around.
		/// The active patient menu has three fixed items, which AddToActivePatientMRU inserts
		/// after. The tab control is added first so the ribbon and status bar dock before it fills
		/// the rest.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
			this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.ri_edQuickSearch = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.ri_edSearchForum = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.ri_cbClinics = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.ri_mProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
			this.popupQuickSearch = new DevExpress.XtraBars.PopupMenu(this.components);
			this.popupFinances = new DevExpress.XtraBars.PopupMenu(this.components);
			this.popupMessages = new DevExpress.XtraBars.PopupMenu(this.components);
			this.popupTasks = new DevExpress.XtraBars.PopupMenu(this.components);
			this.popupLogOff = new DevExpress.XtraBars.PopupMenu(this.components);
			this.popupVOIP = new DevExpress.XtraBars.PopupMenu(this.components);
			this.popupActivePatients = new DevExpress.XtraBars.PopupMenu(this.components);
			this.popupPatients = new DevExpress.XtraBars.PopupMenu(this.components);
			this.SuspendLayout();
			// 
			// bar items: caption, design-time name and click handler
			// 
			int id = 0;
			DevExpress.XtraBars.BarButtonItem Button(ref DevExpress.XtraBars.BarButtonItem item, string name, string caption, DevExpress.XtraBars.ItemClickEventHandler click, object tag = null) {
				item = new DevExpress.XtraBars.BarButtonItem { Caption = caption, Name = name, Id = ++id, Tag = tag };
				if (click != null)
					item.ItemClick += click;
				this.ribbonControl1.Items.Add(item);
				return item;
			}
			DevExpress.XtraBars.BarStaticItem Static(ref DevExpress.XtraBars.BarStaticItem item, string name, string caption) {
				item = new DevExpress.XtraBars.BarStaticItem { Caption = caption, Name = name, Id = ++id };
				this.ribbonControl1.Items.Add(item);
				return item;
			}
			DevExpress.XtraBars.BarEditItem Edit(ref DevExpress.XtraBars.BarEditItem item, string name, DevExpress.XtraEditors.Repository.RepositoryItem edit, int width) {
				item = new DevExpress.XtraBars.BarEditItem { Name = name, Id = ++id, Edit = edit, EditWidth = width };
				this.ribbonControl1.Items.Add(item);
				return item;
			}
			DevExpress.XtraBars.ItemClickEventHandler nav = this.bbiNavigation_Click;
			// navigation
			Button(ref bbiNavBack, "bbiNavBack", "Back", bbiNavBack_ItemClick);
			Button(ref bbiNavHome, "bbiNavHome", "Home", nav, eFrameType.Home);
			Button(ref bbiNavDiary, "bbiNavDiary", "Diary", nav, eFrameType.Diary);
			Button(ref bbiNavPatients, "bbiNavPatients", "Patients", nav, eFrameType.Patients);
			Button(ref bbiNavPatients2, "bbiNavPatients2", "Patients", nav, eFrameType.Patients);
			Button(ref bbiNavContacts, "bbiNavContacts", "Contacts", nav, eFrameType.Contacts);
			Button(ref bbiNavCompanies, "bbiNavCompanies", "Companies", nav, eFrameType.Companies);
			Button(ref bbiNavStaff, "bbiNavStaff", "Staff", nav, eFrameType.Staff);
			Button(ref bbiNavFinances, "bbiNavFinances", "Finances", nav, eFrameType.Finances);
			Button(ref bbiNavFinances2, "bbiNavFinances2", "All Finances", nav, eFrameType.Finances);
			Button(ref bbiNavInvoices, "bbiNavInvoices", "Invoices", nav, eFrameType.Invoices);
			Button(ref bbiNavPayments, "bbiNavPayments", "Payments", nav, eFrameType.Payments);
			Button(ref bbiNavCredits, "bbiNavCredits", "Credit Notes", nav, eFrameType.Credits);
			Button(ref bbiNavRefunds, "bbiNavRefunds", "Refunds", nav, eFrameType.Refunds);
			Button(ref bbiNavPurchaseOrders, "bbiNavPurchaseOrders", "Purchase Orders", nav, eFrameType.POs);
			Button(ref bbiNavQuotes, "bbiNavQuotes", "Quotes", nav, eFrameType.Quotes);
			Button(ref bbiNavClinicalNotes, "bbiNavClinicalNotes", "Clinical Notes", nav, eFrameType.Clinical_Notes);
			Button(ref bbiNavItems, "bbiNavItems", "Items", nav, eFrameType.Items);
			Button(ref bbiNavReports, "bbiNavReports", "Reports", nav, eFrameType.Reports);
			Button(ref bbiNavEmails, "bbiNavEmails", "Emails", bbiNavEmails_ItemClick);
			Button(ref bbiNavTicketTracker, "bbiNavTicketTracker", "Ticket Tracker", nav, eFrameType.HelpDesk);
			Button(ref bbiNavActivityLog, "bbiNavActivityLog", "Activity Log", nav);
			Button(ref bbiNavRecycleBin, "bbiNavRecycleBin", "Recycle Bin", bbiNavRecycleBin_ItemClick);
			Button(ref bbiNavPCC, "bbiNavPCC", "Patient Care Centre", bbiNavPCC_ItemClick);
			Button(ref bbiNavConsentManager, "bbiNavConsentManager", "Consent Manager", bbiNavConsentManager_ItemClick);
			Button(ref bbiNavSMSMsgCentre, "bbiNavSMSMsgCentre", "SMS Message Centre", bbiNavSMSMsgCentre_ItemClick);
			Button(ref bbiNavEDocsManager, "bbiNavEDocsManager", "eDocs Manager", bbiNavEDocsManager_ItemClick);
			bbiNavFinances.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			bbiNavFinances.DropDownControl = popupFinances;
			popupFinances.ItemLinks.Add(bbiNavFinances2);
			popupFinances.ItemLinks.Add(bbiNavInvoices, true);
			popupFinances.ItemLinks.Add(bbiNavPayments);
			popupFinances.ItemLinks.Add(bbiNavCredits);
			popupFinances.ItemLinks.Add(bbiNavRefunds);
			popupFinances.ItemLinks.Add(bbiNavPurchaseOrders);
			popupFinances.ItemLinks.Add(bbiNavQuotes);
			bbiNavPatients.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			bbiNavPatients.DropDownControl = popupPatients;
			popupPatients.ItemLinks.Add(bbiNavPatients2);
			popupPatients.ItemLinks.Add(bbiNavPCC);
			popupPatients.ItemLinks.Add(bbiNavConsentManager);
			// new
			bsiNew = new DevExpress.XtraBars.BarSubItem { Caption = "New", Name = "bsiNew", Id = ++id };
			ribbonControl1.Items.Add(bsiNew);
			bsiNew.AddItem(Button(ref bbiNewPatient, "bbiNewPatient", "Patient", bbiNewPatient_ItemClick));
			bsiNew.AddItem(Button(ref bbiNewContact, "bbiNewContact", "Contact", bbiNewContact_ItemClick));
			bsiNew.AddItem(Button(ref bbiNewStaff, "bbiNewStaff", "Staff", bbiNewStaff_ItemClick));
			bsiNew.ItemLinks.Add(Button(ref bbiNewInvoice, "bbiNewInvoice", "Invoice", bbiNewInvoice_ItemClick), true);
			bsiNew.AddItem(Button(ref bbiNewQuote, "bbiNewQuote", "Quote", bbiNewQuote_ItemClick));
			bsiNew.AddItem(Button(ref bbiNewPayment, "bbiNewPayment", "Payment", bbiNewPayment_ItemClick));
			bsiNew.AddItem(Button(ref bbiNewCredit, "bbiNewCredit", "Credit Note", bbiNewCredit_ItemClick));
			bsiNew.AddItem(Button(ref bbiNewQuickTransaction, "bbiNewQuickTransaction", "Quick Transaction", bbiNewQuickInv_ItemClick));
			bsiNew.ItemLinks.Add(Button(ref bbiNewItem, "bbiNewItem", "Item", bbiNewItem_ItemClick), true);
			// search
			bsiSearch = new DevExpress.XtraBars.BarSubItem { Caption = "Search", Name = "bsiSearch", Id = ++id };
			ribbonControl1.Items.Add(bsiSearch);
			bsiSearch.AddItem(Button(ref bbiSearchPatients, "bbiSearchPatients", "Patients", bbiSearchPatients_ItemClick));
			bsiSearch.AddItem(Button(ref bbiSearchContacts, "bbiSearchContacts", "Contacts", bbiSearchContacts_ItemClick));
			bsiSearch.AddItem(Button(ref bbiSearchStaff, "bbiSearchStaff", "Staff", bbiSearchStaff_ItemClick));
			bsiSearch.AddItem(Button(ref bbiSearchFinances, "bbiSearchFinances", "Finances", bbiSearchFinances_ItemClick));
			bsiSearch.AddItem(Button(ref bbiSearchClinicalNotes, "bbiSearchClinicalNotes", "Clinical Notes", bbiSearchClinicalNotes_ItemClick));
			bsiSearch.AddItem(Button(ref bbiSearchItems, "bbiSearchItems", "Items", bbiSearchItems_ItemClick));
			Button(ref bbiSearch, "bbiSearch", "Find", bbiSearch_ItemClick);
			// quick search and its mode menu
			Edit(ref edQuickSearch, "edQuickSearch", ri_edQuickSearch, 160);
			ri_edQuickSearch.ButtonClick += frmMain_edQuickSearchButtonClick;
			ri_edQuickSearch.KeyDown += frmMain_edQuickSearchKeyDown;
			ri_edQuickSearch.KeyUp += frmMain_edQuickSearchKeyUp;
			edQuickSearch.DropDownControl = popupQuickSearch;
			DevExpress.XtraBars.ItemClickEventHandler qs = this.bbiQSPopup_ItemClick;
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSPatients, "bbiQSPatients", "Patients", qs, eQuickSearchMode.Patients));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSContacts, "bbiQSContacts", "Contacts", qs, eQuickSearchMode.Contacts));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSStaff, "bbiQSStaff", "Staff", qs, eQuickSearchMode.Staff));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSFinances, "bbiQSFinances", "Finances", qs, eQuickSearchMode.Finances));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSInvoices, "bbiQSInvoices", "Invoices", qs, eQuickSearchMode.Invoices));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSPayments, "bbiQSPayments", "Payments", qs, eQuickSearchMode.Payments));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSCreditNotes, "bbiQSCreditNotes", "Credit Notes", qs, eQuickSearchMode.CreditNotes));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSRefunds, "bbiQSRefunds", "Refunds", qs, eQuickSearchMode.Refunds));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSPOs, "bbiQSPOs", "Purchase Orders", qs, eQuickSearchMode.POs));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSQuotes, "bbiQSQuotes", "Quotes", qs, eQuickSearchMode.Quotes));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSItems, "bbiQSItems", "Items", qs, eQuickSearchMode.Items));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSClinicalNotes, "bbiQSClinicalNotes", "Clinical Notes", qs, eQuickSearchMode.ClinicalNotes));
			popupQuickSearch.ItemLinks.Add(Button(ref bbiQSTickets, "bbiQSTickets", "Tickets", qs, eQuickSearchMode.Tickets));
			// clinic list
			Edit(ref cbClinics, "cbClinics", ri_cbClinics, 160);
			ri_cbClinics.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			ri_cbClinics.EditValueChanged += ri_cbClinics_EditValueChanged;
			// messages and tasks
			Button(ref bbiMessagesDropDown, "bbiMessagesDropDown", "Messages", null).ActAsDropDown = true;
			bbiMessagesDropDown.DropDownControl = popupMessages;
			popupMessages.ItemLinks.Add(Button(ref bbiSendMessage, "bbiSendMessage", "Send Message", bbiSendMsg_ItemClick));
			popupMessages.ItemLinks.Add(Button(ref bbiCheckMessages, "bbiCheckMessages", "Check Messages", bbiCheckMessages_ItemClick));
			popupMessages.ItemLinks.Add(Button(ref bbiShowMyMessages, "bbiShowMyMessages", "My Messages", bbiShowMyMessages_ItemClick));
			Button(ref bbiTasksDropDown, "bbiTasksDropDown", "Tasks", null).ActAsDropDown = true;
			bbiTasksDropDown.DropDownControl = popupTasks;
			popupTasks.ItemLinks.Add(Button(ref bbiNewTask, "bbiNewTask", "New Task", bbiNewTask_ItemClick));
			popupTasks.ItemLinks.Add(Button(ref bbiShowMyTasks, "bbiShowMyTasks", "My Tasks", bbiShowMyTasks_ItemClick));
			// pins
			bsiPins = new DevExpress.XtraBars.BarSubItem { Caption = "Pins", Name = "bsiPins", Id = ++id };
			ribbonControl1.Items.Add(bsiPins);
			bsiPins.Popup += bsiPins_Popup;
			Static(ref lbNoPins, "lbNoPins", "No pins");
			bsiPins.AddItem(lbNoPins);
			bsiPins.ItemLinks.Add(Button(ref bbiPinsRemoveAll, "bbiPinsRemoveAll", "Remove All Pins", bbiPinsRemoveAll_ItemClick), true);
			this.cmsPins = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miPinOpen = new System.Windows.Forms.ToolStripMenuItem("Open", null, miPinOpen_Click);
			this.miPinRemove = new System.Windows.Forms.ToolStripMenuItem("Remove", null, miPinRemove_Click);
			this.cmsPins.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { miPinOpen, miPinRemove });
			// active patient
			bbgActivePatient = new DevExpress.XtraBars.BarButtonGroup { Name = "bbgActivePatient", Id = ++id };
			ribbonControl1.Items.Add(bbgActivePatient);
			Button(ref bbiActivePatient, "bbiActivePatient", STR_ACTIVEPATIENT_NAME, bbiActivePatient_ItemClick).ItemDoubleClick += bbiActivePatient_ItemDoubleClick;
			bbiActivePatient.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			bbiActivePatient.DropDownControl = popupActivePatients;
			bbgActivePatient.ItemLinks.Add(bbiActivePatient);
			popupActivePatients.ItemLinks.Add(Button(ref bbiSelectActivePatient, "bbiSelectActivePatient", "Select Active Patient...", SelectActivePatient_ItemClick));
			popupActivePatients.ItemLinks.Add(Button(ref bbiClearActivePatient, "bbiClearActivePatient", "No Active Patient", SetNoActivePatient_ItemClick));
			popupActivePatients.ItemLinks.Add(Button(ref bbiToggleActivePatientFeature, "bbiToggleActivePatientFeature", "Use Active Patient", ToggleActivePatientFeature_ItemClick), true);
			// finances
			Button(ref bbiProcessPayment, "bbiProcessPayment", "Process Payment", bbiProcessPayment_ItemClick);
			Button(ref bbiAssociateFees, "bbiAssociateFees", "Associate Fees", bbiAssociateFees_ItemClick);
			Button(ref bbiViewRaiseInvoices, "bbiViewRaiseInvoices", "Raise Invoices", bbiRaiseInvoices_ItemClick);
			Button(ref bbiHealthcodeManager, "bbiHealthcodeManager", "Healthcode", bbiHealthcodeManager_ItemClick);
			// VOIP
			Button(ref bbiVOIPDropDown, "bbiVOIPDropDown", "VOIP", null).ActAsDropDown = true;
			bbiVOIPDropDown.DropDownControl = popupVOIP;
			popupVOIP.BeforePopup += popupVOIP_BeforePopup;
			popupVOIP.ItemLinks.Add(Button(ref bbiVOIPMakeCall, "bbiVOIPMakeCall", "Make Call", bbiVOIPMakeCall_ItemClick));
			popupVOIP.ItemLinks.Add(Button(ref bbiVOIPShowLog, "bbiVOIPShowLog", "Call Log", bbiVOIPShowLog_ItemClick));
			popupVOIP.ItemLinks.Add(Button(ref bbiVOIPSelectExt, "bbiVOIPSelectExt", "Select Extension", bbiVOIPSelectExt_ItemClick));
			popupVOIP.ItemLinks.Add(Button(ref bbiVOIPSetup, "bbiVOIPSetup", "VOIP Settings", bbiVOIPSettings_ItemClick), true);
			// view
			Button(ref bbiTypesAndCats, "bbiTypesAndCats", "Types && Categories", bbiTypesAndCats_ItemClick);
			Button(ref bbiFormManager, "bbiFormManager", "Form Manager", bbiFormManager_ItemClick);
			Button(ref bbiVisNoteTemplateManager, "bbiVisNoteTemplateManager", "Visual Note Templates", bbiVisNoteTemplateManager_ItemClick);
			Button(ref bbiViewAccessGroups, "bbiViewAccessGroups", "Access Groups", bbiViewAccessGroups_ItemClick);
			Button(ref bbiViewTeamMembership, "bbiViewTeamMembership", "Teams", bbiViewTeamMembership_ItemClick);
			Button(ref bbiViewUserSessionManager, "bbiViewUserSessionManager", "User Sessions", bbiViewUserSessionManager_ItemClick);
			Button(ref bbiAccessCodeGen, "bbiAccessCodeGen", "Access Codes", bbiAccessCodeGen_ItemClick);
			Button(ref bbiViewStockManager, "bbiViewStockManager", "Stock Manager", bbiViewStockManager_ItemClick);
			Button(ref bbiViewSettings, "bbiViewSettings", "Program Settings", bbiViewProgramSettings_ItemClick);
			Button(ref bbiZoomAccounts, "bbiZoomAccounts", "Zoom Accounts", bbiZoomAccounts_ItemClick);
			biSkins = new DevExpress.XtraBars.SkinDropDownButtonItem { Caption = "Skins", Name = "biSkins", Id = ++id };
			ribbonControl1.Items.Add(biSkins);
			Button(ref biSkinPalettes, "biSkinPalettes", "Palettes", null);
			// tools
			Button(ref bbiToolsBackup, "bbiToolsBackup", "Backup", bbiToolsBackup_ItemClick);
			Button(ref bbiToolsRestore, "bbiToolsRestore", "Restore", bbiToolsRestore_ItemClick);
			Button(ref bbiToolsCheckDB, "bbiToolsCheckDB", "Check Database", bbiToolsCheckDB_ItemClick);
			Button(ref bbiToolsAdvDB, "bbiToolsAdvDB", "Advanced", bbiToolsAdvDB_ItemClick);
			Button(ref bbiToolsImport, "bbiToolsImport", "Import", bbiToolsImport_ItemClick);
			Button(ref bbiToolsChangePassword, "bbiToolsChangePassword", "Change Password", bbiToolsChangePassword_ItemClick);
			Button(ref bbiToolsAuditTrail, "bbiToolsAuditTrail", "Audit Trail", bbiToolsAuditTrail_ItemClick);
			Button(ref bbiToolsScriptEditor, "bbiToolsScriptEditor", "Script Editor", bbiToolsScriptEditor_ItemClick);
			Button(ref bbiToolsAbbrEditor, "bbiToolsAbbrEditor", "Abbreviations", bbiToolsAbbrEditor_ItemClick);
			Button(ref bbiDevFunction, "bbiDevFunction", "Developer", bbiDevFunction_ItemClick);
			Button(ref bbiToolsCheckUpdate, "bbiToolsCheckUpdate", "Check for Updates", bbiToolsCheckUpdate_ItemClick);
			// help
			Button(ref bbiHelpUserGuide, "bbiHelpUserGuide", "User Guide", bbiHelpUserGuide_ItemClick);
			Button(ref bbiHelpTutorial, "bbiHelpTutorial", "Tutorials", bbiHelpTutorial_ItemClick);
			Button(ref bbiHelpSupportForum, "bbiHelpSupportForum", "Support Forum", null);
			Button(ref bbiHelpSearchForum, "bbiHelpSearchForum", "Search Forum", null);
			Static(ref blbHelpSearch2, "blbHelpSearch2", "Search:");
			Edit(ref edSearchForum, "edSearchForum", ri_edSearchForum, 140);
			ri_edSearchForum.ButtonClick += frmMain_edSearchForumButtonClick;
			ri_edSearchForum.KeyDown += frmMain_edSearchForumKeyDown;
			Button(ref bbiHelpEmailSupport, "bbiHelpEmailSupport", "Email Support", bbiHelpEmailSupport_ItemClick);
			Button(ref bbiHelpRemote, "bbiHelpRemote", "Remote Support", bbiHelpRemote_ItemClick);
			Button(ref bbiSupportPlan, "bbiSupportPlan", "Support Plan", bbiSupportPlan_ItemClick);
			Button(ref bbiHelpPSWebsite, "bbiHelpPSWebsite", "Website", null);
			Button(ref bbiHelpAbout, "bbiHelpAbout", "About", bbiHelpAbout_ItemClick);
			Button(ref bbiHelpLicenseInfo, "bbiHelpLicenseInfo", "Licence", bbiHelpLicenseInfo_ItemClick);
			// application menu: log off and exit
			Button(ref bbiLogOffSplit, "bbiLogOffSplit", "Log Off", bbiLogOff_ItemClick);
			bbiLogOffSplit.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			bbiLogOffSplit.DropDownControl = popupLogOff;
			popupLogOff.ItemLinks.Add(Button(ref bbiLogOff, "bbiLogOff", "Log Off", bbiLogOff_ItemClick));
			popupLogOff.ItemLinks.Add(Button(ref bbiSwitchUser, "bbiSwitchUser", "Switch User", bbiSwitchUser_ItemClick));
			Button(ref bbiExit, "bbiExit", "Exit", bbiExit_Click);
			applicationMenu1.ItemLinks.Add(bbiLogOff);
			applicationMenu1.ItemLinks.Add(bbiSwitchUser);
			applicationMenu1.ItemLinks.Add(bbiExit, true);
			// status bar
			Static(ref lbStatus, "lbStatus", "");
			Static(ref barStaticItem2, "barStaticItem2", "");
			Static(ref lbTimer, "lbTimer", "");
			Static(ref blbQuickHelp, "blbQuickHelp", "");
			Edit(ref progressBarContainer1, "progressBarContainer1", ri_mProgressBar1, 100).Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// ribbonPage1: Home
			// 
			this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Navigation") { Name = "ribbonPageGroup1" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { bbiNavBack, bbiNavHome, bbiNavDiary, bbiNavPatients, bbiNavContacts, bbiNavCompanies, bbiNavStaff, bbiNavFinances, bbiNavClinicalNotes, bbiNavItems, bbiNavReports, bbiNavEmails })
				this.ribbonPageGroup1.ItemLinks.Add(item);
			this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Create") { Name = "ribbonPageGroup2" };
			this.ribbonPageGroup2.ItemLinks.Add(bsiNew);
			this.ribbonPageGroup2.ItemLinks.Add(bsiSearch);
			this.ribbonPageGroup2.ItemLinks.Add(bbiSearch);
			this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Communicate") { Name = "ribbonPageGroup3" };
			this.ribbonPageGroup3.ItemLinks.Add(bbiMessagesDropDown);
			this.ribbonPageGroup3.ItemLinks.Add(bbiTasksDropDown);
			this.ribbonPageGroup3.ItemLinks.Add(bsiPins);
			this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Patient") { Name = "ribbonPageGroup5" };
			this.ribbonPageGroup5.ItemLinks.Add(bbgActivePatient);
			this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Finances") { Name = "ribbonPageGroup6" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { bbiProcessPayment, bbiAssociateFees, bbiViewRaiseInvoices, bbiHealthcodeManager })
				this.ribbonPageGroup6.ItemLinks.Add(item);
			this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("VOIP") { Name = "ribbonPageGroup14" };
			this.ribbonPageGroup14.ItemLinks.Add(bbiVOIPDropDown);
			this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage("Home") { Name = "ribbonPage1" };
			this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup1, ribbonPageGroup2, ribbonPageGroup3, ribbonPageGroup5, ribbonPageGroup6, ribbonPageGroup14 });
			// 
			// ribbonPage2: View
			// 
			this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Manage") { Name = "ribbonPageGroup7" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { bbiTypesAndCats, bbiFormManager, bbiVisNoteTemplateManager, bbiNavEDocsManager, bbiNavConsentManager, bbiNavSMSMsgCentre, bbiNavPCC })
				this.ribbonPageGroup7.ItemLinks.Add(item);
			this.ribbonPageGroup7.ItemLinks.Add(bbiZoomAccounts);
			this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Staff") { Name = "ribbonPageGroup8" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { bbiViewAccessGroups, bbiViewTeamMembership, bbiViewUserSessionManager, bbiAccessCodeGen })
				this.ribbonPageGroup8.ItemLinks.Add(item);
			this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Records") { Name = "ribbonPageGroup9" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { bbiNavRecycleBin, bbiNavActivityLog, bbiNavTicketTracker, bbiViewStockManager })
				this.ribbonPageGroup9.ItemLinks.Add(item);
			this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Appearance") { Name = "ribbonPageGroup10" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { biSkins, biSkinPalettes, bbiViewSettings })
				this.ribbonPageGroup10.ItemLinks.Add(item);
			this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage("View") { Name = "ribbonPage2" };
			this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup7, ribbonPageGroup8, ribbonPageGroup9, ribbonPageGroup10 });
			// 
			// ribbonPage3: Tools
			// 
			this.ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Database") { Name = "ribbonPageGroup12" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { bbiToolsBackup, bbiToolsRestore, bbiToolsCheckDB, bbiToolsAdvDB, bbiToolsImport })
				this.ribbonPageGroup12.ItemLinks.Add(item);
			this.ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Security") { Name = "ribbonPageGroup13" };
			this.ribbonPageGroup13.ItemLinks.Add(bbiToolsChangePassword);
			this.ribbonPageGroup13.ItemLinks.Add(bbiToolsAuditTrail);
			this.ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Extensions") { Name = "ribbonPageGroup15" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { bbiToolsScriptEditor, bbiToolsAbbrEditor, bbiDevFunction })
				this.ribbonPageGroup15.ItemLinks.Add(item);
			this.ribbonPageGroup16 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Updates") { Name = "ribbonPageGroup16" };
			this.ribbonPageGroup16.ItemLinks.Add(bbiToolsCheckUpdate);
			this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage("Tools") { Name = "ribbonPage3" };
			this.ribbonPage3.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup12, ribbonPageGroup13, ribbonPageGroup15, ribbonPageGroup16 });
			// 
			// ribbonPage4: Help
			// 
			this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Help") { Name = "ribbonPageGroup4" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { bbiHelpUserGuide, bbiHelpTutorial, bbiHelpSupportForum, blbHelpSearch2, edSearchForum, bbiHelpSearchForum })
				this.ribbonPageGroup4.ItemLinks.Add(item);
			this.ribbonPageGroup17 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Support") { Name = "ribbonPageGroup17" };
			foreach (DevExpress.XtraBars.BarItem item in new DevExpress.XtraBars.BarItem[] { bbiHelpEmailSupport, bbiHelpRemote, bbiSupportPlan, bbiHelpPSWebsite })
				this.ribbonPageGroup17.ItemLinks.Add(item);
			this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("About") { Name = "ribbonPageGroup11" };
			this.ribbonPageGroup11.ItemLinks.Add(bbiHelpAbout);
			this.ribbonPageGroup11.ItemLinks.Add(bbiHelpLicenseInfo);
			this.ribbonPage4 = new DevExpress.XtraBars.Ribbon.RibbonPage("Help") { Name = "ribbonPage4" };
			this.ribbonPage4.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup4, ribbonPageGroup17, ribbonPageGroup11 });
			// 
			// ribbonControl1
			// 
			this.ribbonControl1.Name = "ribbonControl1";
			this.ribbonControl1.ApplicationButtonText = cGlobals.PROP_APP_PRODUCT_NAME;
			this.ribbonControl1.ApplicationButtonDropDownControl = this.applicationMenu1;
			this.ribbonControl1.MaxItemId = id + 1;
			this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
			this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPage1, ribbonPage2, ribbonPage3, ribbonPage4 });
			this.ribbonControl1.PageHeaderItemLinks.Add(cbClinics);
			this.ribbonControl1.PageHeaderItemLinks.Add(edQuickSearch);
			this.ribbonControl1.SelectedPageChanged += new System.EventHandler(this.ribbonControl1_SelectedPageChanged);
			this.ribbonControl1.ApplicationButtonDoubleClick += new System.EventHandler(this.ribbonControl1_ApplicationButtonDoubleClick);
			this.ribbonControl1.ShowCustomizationMenu += new DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventHandler(this.ribbonControl1_ShowCustomizationMenu);
			// 
			// ribbonStatusBar1
			// 
			this.ribbonStatusBar1.Name = "ribbonStatusBar1";
			this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
			this.ribbonStatusBar1.ItemLinks.Add(lbStatus);
			this.ribbonStatusBar1.ItemLinks.Add(progressBarContainer1);
			this.ribbonStatusBar1.ItemLinks.Add(barStaticItem2, true);
			this.ribbonStatusBar1.ItemLinks.Add(lbTimer, true);
			this.ribbonStatusBar1.ItemLinks.Add(blbQuickHelp, true);
			// 
			// xtraTabControl1: the area where frames are mounted, one tab page a frame
			// 
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
			this.xtraTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
			this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
			// 
			// dockManager1
			// 
			this.dockManager1.Form = this;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1180, 760);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.ribbonStatusBar1);
			this.Controls.Add(this.ribbonControl1);
			this.Name = "frmMain";
			this.Ribbon = this.ribbonControl1;
			this.StatusBar = this.ribbonStatusBar1;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = cGlobals.PROP_APP_PRODUCT_NAME;
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.Activated += new System.EventHandler(this.frmMain_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.frmMain_Layout);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
