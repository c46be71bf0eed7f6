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
	/// Main ribbon form. Through CO_Plugin.IHostApp it is the surface that plugins call into.
	/// Changing the signature of any member that implements that interface changes the contract, so
	/// plugins built against the old one must be rebuilt.
	/// </summary>
	public class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm, IDockableHost, IScriptable, CO_Plugin.IHostApp {
		#region WTSAPI Session Locking
		/// <summary>
		/// Registers hWnd so that Windows posts session-change messages to it (lock, unlock, remote
		/// connect and disconnect), where WndProc receives them. dwFlags is marshalled as an
		/// unsigned 32-bit value to match the native DWORD parameter.
		/// </summary>
		[DllImport("WtsApi32.dll")]
		private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] int dwFlags);

		/// <summary>
		/// Takes the same handle that was registered, and must be called before that window is
		/// destroyed.
		/// </summary>
		[DllImport("WtsApi32.dll")]
		private static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);
		#endregion

		private cDockHostHelper m_dockHostHelper;
		/// <summary>
		/// While unassigned, this holds the enum default 0, which is Patients.
		/// </summary>
		private eQuickSearchMode m_quickSearchMode;
		private PSMail.ucSearchPanel m_searchPanel;

		/// <summary>
		/// Stack&lt;int&gt; pops the most recently pushed frame first. Pop or Peek on an empty
		/// stack throws InvalidOperationException, so check Count before stepping back.
		/// </summary>
		private System.Collections.Generic.Stack<int> m_frame_history;

		/// <summary>
		/// Only Patients is fixed at 0. The others count up in declaration order, Contacts = 1
		/// through Tickets = 12. Inserting or reordering a member renumbers every member after it,
		/// which changes the meaning of any value already stored as a number.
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
		public List<HostedFrame> Frames {
			get { return null; }
		}

		public HostedFrame CurrentFrame {
			get { return null; }
		}
		#endregion
		/////////////////////////////////////////////////////

		#region Dockable Window Support
		public cDockHostHelper DockHostHelper {
			get { return null; }
		}
		#endregion


		#region Clinic
		private List<long> m_lstClinicIDs;
		private long m_clinicID;
		private bool m_mainFormInitialized;
		#endregion //Clinic

		private int MAX_CACHED_FRAMES;
		private List<IPlugin> m_plugins;
		private frmDockableRibbonHost m_frmEmailParentForm;
		private bool m_isMountingFrame;
		private bool m_suppressClinicChanged;

		public frmMain() {
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Runs once, before the form is first displayed.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e) {
		}

		private void ShowInsufficientAccessMsg(string Folder, Exception E) {
		}

		/// <summary>
		/// Raised only the first time the form is displayed, after Load. Work that needs the window
		/// to be visible belongs here rather than in Load.
		/// </summary>
		private void frmMain_Shown(object sender, System.EventArgs e) {
		}

		#region Plugins
		public List<IPlugin> Plugins {
			get { return null; }
		}

		private void InitializePlugins() {
		}
		#endregion

		#region IHostApp Members
		public IController Controller {
			get { return null; }
		}

		public IPinManager PinManager {
			get { return null; }
		}

		public CO_Plugin.IWorking Work {
			get { return null; }
		}

		public CO_Plugin.IMessageCentre MessageCentre {
			get { return null; }
		}

		/// <summary>
		/// Finds the specified ribbon page based on its caption
		/// </summary>
		/// <param name="PageCaption">Caption name of the page</param>
		/// <returns>null if no page found</returns>
		public DevExpress.XtraBars.Ribbon.RibbonPage FindRibbonPage(string PageCaption) {
			return null;
		}

		/// <summary>
		/// Hide a ribbon page based on its caption
		/// </summary>
		/// <param name="PageCaption"></param>
		public void HideRibbonPage(string PageCaption) {
		}
		
		/// <summary>
		/// Returns a ribbon page based on its caption name and returns null if it couldn't be found
		/// </summary>
		/// <param name="PageCaption"></param>
		public DevExpress.XtraBars.Ribbon.RibbonPage GetRibbonPage(string PageCaption) {
			return null;
		}

		/// <summary>
		/// Finds the specified ribbon page group based on its name.  The name field is the MCSDesignTimeName and not
		/// the Text property
		/// </summary>
		/// <param name="ParentPage">Ribbon page the group belongs to</param>
		/// <param name="GroupName">Name of the group to search for</param>
		public DevExpress.XtraBars.Ribbon.RibbonPageGroup FindRibbonPageGroup(DevExpress.XtraBars.Ribbon.RibbonPage ParentPage, string GroupName) {
			return null;
		}

		/// <summary>
		/// Finds and hides the specified ribbon page group based on its name.  The name field is the MCSDesignTimeName 
		/// and not the Text property
		/// </summary>
		/// <param name="ParentPage">Ribbon page the group belongs to</param>
		/// <param name="GroupName">Name of the group to search for</param>
		public void HideRibbonPageGroup(DevExpress.XtraBars.Ribbon.RibbonPage ParentPage, string GroupName) {
		}

		/// <summary>
		/// Returns a ribbon group from its parent page based on the group's name.  The name field is the MCSDesignTimeName 
		/// and not the Text property
		/// </summary>
		/// <param name="ParentPage">Ribbon page the group belongs to</param>
		/// <param name="GroupName">Name of the group to search for</param>
		public DevExpress.XtraBars.Ribbon.RibbonPageGroup GetRibbonPageGroup(DevExpress.XtraBars.Ribbon.RibbonPage ParentPage, string GroupName) {
			return null;
		}

		/// <summary>
		/// Finds the specified ribbon item based on its MCSDesignTimeName property and not the Caption property
		/// </summary>
		/// <param name="DesignTimeName">Item's MCSDesignTimeName property</param>
		public DevExpress.XtraBars.BarItem FindRibbonItem(string DesignTimeName) {
			return null;
		}

		/// <summary>
		/// Finds and hides the specified ribbon item based on its MCSDesignTimeName property and not the Caption property
		/// </summary>
		/// <param name="DesignTimeName">Item's MCSDesignTimeName property</param>
		public void HideRibbonItem(string DesignTimeName) {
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

		public long SelectedClinicID {
			get { return 0L; }
			set { }
		}

		public string SelectedClinicName {
			get { return null; }
		}

		public int ClinicCount {
			get { return 0; }
		}

		public void SaveClinic() {
		}

		public string GetClinicName(long id) {
			return null;
		}
		#endregion //Clinics

		#region Email
		public void RefreshNewEmailNotifier() {
		}
		#endregion

		#region CrossThreaded Support Methods
		/// <summary>
		/// Windows Forms controls may only be used on the thread that created their handle. Calls
		/// from any other thread must be marshalled with Invoke or BeginInvoke, and InvokeRequired
		/// tells which case applies.
		/// </summary>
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
			return null;
		}

		/// <summary>
		/// Always search for the existing diary frame irrespective of the current frame
		/// </summary>
		public ucDiaryFrame FindDiaryFrame() {
			return null;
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
			return null;
		}

		/// <summary>
		/// Returns an existing or new frame of the specified FrameID
		/// NB: be careful how you call this method.  If called from outside a event firing, it could lead to some
		/// serious bugs.  It's always safer to use MountFrame(FrameType) method instead
		/// </summary>
		/// <param name="FrameID"></param>
		/// <returns>HostedFrame</returns>
		public HostedFrame GetFrame(int FrameID) {
			return null;
		}

		public HostedFrame GetOldestFrame() {
			return null;
		}

		void DestroyFrameAndTabPage(HostedFrame aFrame) {
		}

		/// <summary>
		/// Purge frames that are older if we've already reached our quota of MAX_FRAMES
		/// </summary>
		private void PurgeOldestFrames() {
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
			return null;
		}

		/// <summary>
		/// Locates the first frame which matches the frame id and returns it.  Returns null if no such frame found
		/// </summary>
		/// <param name="FrameID">Frame ID</param>
		/// <returns>HostedFrame</returns>
		public HostedFrame FindFrame(int FrameID) {
			return null;
		}

		/// <summary>
		/// Mounts frame within the specified frame type
		/// </summary>
		/// <param name="NewFrameID">Frame ID to use</param>
		public void MountFrame(int NewFrameID) {
		}

		/// <summary>
		/// Mounts frame within the current frame and sends a command string
		/// </summary>
		/// <param name="NewFrameID">Frame ID to use</param>
		/// <param name="CommandStr">Custom OnShowFrame command string</param>
		public void MountFrame(int NewFrameID, String CommandStr) {
		}

		/// <summary>
		/// Mounts frame within the specified frame type
		/// </summary>
		/// <param name="NewFrameType">Frame type to use</param>
		/// <param name="CommandStr">Custom OnShowFrame command string</param>
		/// <param name="IgnoreHistory">True if this shouldn't record history</param>
		public void MountFrame(eFrameType NewFrameType, String CommandStr = "", bool IgnoreHistory = false) {
		}

		/// <summary>
		/// Mounts frame within the specified frame type
		/// </summary>
		/// <param name="NewFrameID">Frame ID to use</param>
		/// <param name="CommandStr">Custom OnShowFrame command string</param>
		/// <param name="IgnoreHistory">True if this shouldn't record history</param>
		public void MountFrame(int NewFrameID, String CommandStr = "", bool IgnoreHistory = false) {
		}

		/// <summary>
		/// Does standard log off processing
		/// </summary>
		private void DoLogOffProcessing() {
		}
		#endregion

		#region Tab Pages
		/// <summary>
		/// Setting e.Cancel keeps the current page selected, and SelectedPageChanged is then not
		/// raised.
		/// </summary>
		private void xtraTabControl1_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e) {
		}

		private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
		}

		/// <summary>
		/// Raised when the transition animation finishes, which can be after the tab page has
		/// already changed.
		/// </summary>
		private void transitionManager1_AfterTransitionEnds(DevExpress.Utils.Animation.ITransition transition, EventArgs e) {
		}

		private void TriggerOnActivatedForCurrentFrame() {
		}
		#endregion

		#region Email Form
		private void m_frmEmailParentForm_Load(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Once Disposed has fired, that form instance cannot be shown again, and a new instance is
		/// needed.
		/// </summary>
		private void m_frmEmailParentForm_Disposed(object sender, System.EventArgs e) {
		}
		#endregion

		#region Pins
		private DevExpress.XtraBars.BarItem m_rightClickedPinItem;

		/// <summary>
		/// Updates the count on the PIN button
		/// </summary>
		public void UpdatePinButtonCaption() {
		}
		
		private void bsiPins_Popup(object sender, System.EventArgs e) {
		}

		private void bbi_PinItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiPinsRemoveAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void miPinOpen_Click(object sender, System.EventArgs e) {
		}

		private void miPinRemove_Click(object sender, System.EventArgs e) {
		}

		public void FlashPins(bool FlashOn) {
		}

		private void ResetPinsButton() {
		}
		#endregion 

		#region QuickSearch
		public eQuickSearchMode QuickSearchMode {
			get { return eQuickSearchMode.Patients; }
			set { }
		}

		private void frmMain_edQuickSearchButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
		}

		/// <summary>
		/// KeyDown repeats while a key is held down. KeyUp comes once per release.
		/// </summary>
		private void frmMain_edQuickSearchKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
		}

		private void frmMain_edQuickSearchKeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
		}
		
		private void DoQuickSearch() {
		}

		private void bbiQSPopup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}
		#endregion

		#region ClinicList
		/// <summary>
		/// This is flag that can be used to supress screens from firing an alert that the clinic selection has changed
		/// because they may need to do a few things once a clinic selection has been changed 
		/// </summary>
		public bool SuppressClinicChanged {
			get { return true; }
			set { }
		}

		/// <summary>
		/// A field-like event is null until a handler subscribes, so raising it needs a null check
		/// such as OnClinicChanged?.Invoke(this, EventArgs.Empty). Handlers run synchronously on
		/// the raising thread, in the order they subscribed.
		/// </summary>
		public event EventHandler OnClinicChanged;

		/// <summary>
		/// A way of forcing a trigger of the clinic changed event.  Useful when you are doing a suppress changes action
		/// and are awaiting to let other screen know that they should now do their cleanup after all changes to multiple screens
		/// have occurred
		/// </summary>
		public void TriggerClinicChanged() {
		}

		private void ri_cbClinics_EditValueChanged(object sender, System.EventArgs e) {
		}
		#endregion

		#region Prefs
		public ZenleVo.cPrefs Prefs {
			get { return null; }
		}
		#endregion

		#region Status Bar
		public void SetClinicStatusBarLabel(string Value) {
		}
		#endregion

		#region Tools
		private void bbiToolsChangePassword_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiToolsAdvDB_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}
		#endregion

		#region MainForm Activated
		/// <summary>
		/// Raised every time the form regains focus, for example after any dialog closes. Work done
		/// here repeats many times in a session.
		/// </summary>
		private void frmMain_Activated(object sender, EventArgs e) {
		}

		private void ribbonControl1_ApplicationButtonDoubleClick(object sender, EventArgs e) {
		}
		#endregion

		#region ActivePatient
		/// <summary>
		/// A public const is copied into each assembly that uses it when that assembly is compiled.
		/// Plugins built against it keep the old text after a change until they are rebuilt.
		/// </summary>
		public const string STR_ACTIVEPATIENT_NAME = "Active Patient";

		private System.Drawing.Bitmap m_imgInactivePatient;
		private DevExpress.XtraBars.BarButtonItem bbiSelectActivePatient;
		private DevExpress.XtraBars.BarButtonItem bbiClearActivePatient;
		private DevExpress.XtraBars.BarButtonItem bbiToggleActivePatientFeature;
		/// <summary>
		/// A Windows Forms Timer raises Tick on the UI thread, so the handler may touch controls
		/// directly. A tick that runs longer than the interval delays the next one instead of
		/// overlapping it.
		/// </summary>
		private System.Windows.Forms.Timer m_timerAPFlash;

		/// <summary>
		/// Nullable, so test HasValue before reading Value. Value throws InvalidOperationException
		/// when the property is empty.
		/// </summary>
		public long? ActivePatientID {
			get { return null; }
		}

		public bool ActivePatientEnabled {
			get { return true; }
		}

		public String ActivePatientName {
			get { return null; }
		}

		private void InitActivePatient() {
		}

		/// <summary>
		/// Asks the user if they want to use n active patient
		/// </summary>
		/// <param name="ActivityDesc">Activity description to show to user</param>
		/// <returns>true if active patient should be used</returns>
		public bool AskUseActivePatient(string ActivityDesc) {
			return true;
		}

		/// <summary>
		/// Asks the user if they want to use n active patient
		/// </summary>
		/// <param name="ActivityDesc">Activity description to show to user</param>
		/// <param name="AddFlagsShowToThisList">A list of flags to add to the display if the flags to be ignored changes</param>
		/// <returns>true if active patient should be used</returns>
		public bool AskUseActivePatient(string ActivityDesc, List<long> AddFlagsShowToThisList) {
			return true;
		}

		private void FlashActivePatient() {
		}

		private void m_timerAPFlash_Tick(object sender, EventArgs e) {
		}

		private void SetActivePatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		public void SetActivePatient(long per_id, string name, bool Flash) {
		}

		private void SelectActivePatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void SetNoActivePatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		public void SetNoActivePatient() {
		}

		private void AddToActivePatientMRU(long per_id, string name) {
		}

		private void RemoveFromActivePatientMRU(long per_id) {
		}

		private void ClearActivePatientMRU() {
		}

		private void UpdateActivePatientState() {
		}

		private void ToggleActivePatientFeature_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiActivePatient_ItemDoubleClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiActivePatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}
		#endregion

		#region WndProc Override
		/// <summary>
		/// Every message for this window passes through here, including session-change
		/// notifications once WTSRegisterSessionNotification has succeeded. Messages that are not
		/// consumed must still reach base.WndProc, or the form stops reacting to painting, input
		/// and closing.
		/// </summary>
		protected override void WndProc(ref Message m) {
		}

		/// <summary>
		/// The session notification registration belongs to the window handle, not to the form
		/// object, so it has to be undone here while the handle still exists. Windows Forms can
		/// recreate a form's handle, and a new handle starts unregistered. base.OnHandleDestroyed
		/// still has to run so that HandleDestroyed subscribers are notified.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e) {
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

		/// <summary>
		/// A literal 0 as the fourth argument converts implicitly to RibbonItemStyles but not to
		/// bool, so AddCustomScriptButton(caption, hint, idx, 0) binds to this overload and not to
		/// the one taking BeginGroup.
		/// </summary>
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
		/// <summary>
		/// Setting e.Cancel keeps the form open. e.CloseReason tells a user close apart from a
		/// Windows shutdown or Application.Exit. FormClosed follows only if no handler cancels.
		/// </summary>
		private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
		}

		/// <summary>
		/// Raised after closing can no longer be cancelled.
		/// </summary>
		private void frmMain_FormClosed(object sender, FormClosedEventArgs e) {
		}

		/// <summary>
		/// Raised on every resize and child layout change, so work here runs often.
		/// </summary>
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

		private void bbiToolsBackup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}
		
		private void bbiToolsRestore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiToolsCheckDB_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiRaiseInvoices_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		/// <summary>
		/// Starts at 1 x 1, the unscaled size. Windows Forms gives ScaleControl a factor relative
		/// to the current scale, so an absolute scale is the product of the successive factors. For
		/// example, 96 to 144 DPI gives 1.5, then 144 to 192 DPI gives about 1.33, which is 2.0
		/// overall.
		/// </summary>
		private SizeF currentScaleFactor = new SizeF(1, 1);

		private void bbiNavigation_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiLogOff_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void item_NavLinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
		}

		private void bbiSwitchUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiExit_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNavBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewTask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiHelpUserGuide_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private bool m_shownTutorialMsg = false;
		private void bbiHelpTutorial_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiHelpEmailSupport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		/// <summary>
		/// Starts at DateTime.MinValue, so DateTime.Now minus this value is a span of roughly two
		/// thousand years, longer than any practical interval.
		/// </summary>
		private DateTime m_lastLaunchRemoteSupport = DateTime.MinValue;
		private void bbiHelpRemote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiToolsCheckUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		/// <summary>
		/// Launch RDPRemote tool to receive a support session
		/// </summary>
		public void LaunchRemoteSupport() {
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
		}

		private void bbiHelpLicenseInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiTypesAndCats_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiSendMsg_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiCheckMessages_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiViewUserSessionManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewPatient_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewContact_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewStaff_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewQuote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewPayment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewCredit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewQuickInv_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNewItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiSearchContacts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiSearchFinances_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiSearchItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiSearchPatients_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiSearchStaff_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiSearchClinicalNotes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void ribbonControl1_ShowCustomizationMenu(object sender, DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventArgs e) {
		}

		private void bbiNavRecycleBin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNavEmails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNavPCC_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNavConsentManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNavSMSMsgCentre_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiNavEDocsManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiFormManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiVisNoteTemplateManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiViewAccessGroups_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiViewStockManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiToolsImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiToolsAuditTrail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiViewProgramSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		#region Support Plan
		/// <summary>
		/// Like m_timerAPFlash, this raises Tick on the UI thread.
		/// </summary>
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

		public void ShowMyTasks() {
		}

		private void bbiShowMyTasks_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		public void ShowMyMessages() {
		}

		private void bbiShowMyMessages_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private DevExpress.XtraEditors.XtraForm test;

		private void bbiDevFunction_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiViewTeamMembership_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiAccessCodeGen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiProcessPayment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiAssociateFees_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiHealthcodeManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void bbiToolsAbbrEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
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

		/// <summary>
		/// Setting e.Cancel stops the menu from opening.
		/// </summary>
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

		private void bbiSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		}

		private void flyoutPanel1_Shown(object sender, DevExpress.Utils.FlyoutPanelEventArgs e) {
		}

		private void flyoutPanel1_Hiding(object sender, DevExpress.Utils.FlyoutPanelEventArgs e) {
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer container. Only the non-visual components added to it are disposed with the
		/// form in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
		/// <summary>
		/// Public designer fields such as this one can be read and replaced from other classes.
		/// Renaming one in the designer breaks those callers.
		/// </summary>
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
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.Utils.Animation.TransitionManager transitionManager1;
		public DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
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

		/// <summary>
		/// disposing is true only when this is called through Dispose(). From the finalizer it is
		/// false, and managed objects must not be touched. components is null when the designer
		/// added no non-visual components. base.Dispose sits outside the check so it runs in both
		/// cases, and it runs last because it disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every designer field. The constructor calls it first, so those fields are null
		/// before it runs. The designer regenerates this method, so hand edits here are
		/// overwritten.
		/// </summary>
		private void InitializeComponent() {
		}
		#endregion
	}
}
