/*
 * Provides a ribbon editor form for one database record, and optionally further records that are
 * loaded and saved with it. The first entry of m_records is the main record. Loading, new, undo
 * and save each move data between the records and the layout's controls through LayoutHelper, and
 * call virtual hooks (OnBeforeSaveRecord, OnAfterLoadRecord and the like) that derived editors
 * override. Most steps use m_layoutHelper, which exists only after SetupLayoutControl has run, so
 * a derived editor has to call it (and SetupCustomTable if it needs one) before records are loaded
 * or the form is shown. Setup after showing runs once from a short timer, and saving runs inside
 * one database transaction with a conflict check per record before changes are reported to other
 * observers. Patient and Staff records also take a record lock, and its outcome makes the editor
 * read-only or editable.
 */
using CO_DB;
using CO_Plugin;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using ZenleVo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    public partial class frmEditorBaseRec : frmEditorBase, IScriptable, IClinicContext, IChangeObserver
    {
        /// <summary>
        /// Records the editor loads and saves together. Index 0 is the main record: its PK gives
        /// id, Modified and the change reports. Every later entry gets a check button under Linked
        /// records. Members that read m_records[0] throw when the list is empty.
        /// </summary>
        private List<cDBBaseRec> m_records = new List<cDBBaseRec>();

        public List<cDBBaseRec> Records
        {
            get { return m_records; }
        }

        /// <summary>
        /// Reading returns the main record. Setting replaces the whole list with the single given
        /// record and then loads it by its own PKFieldValue, so LoadRecord fills only that record.
        /// A value whose PK is zero or less stays unloaded, because LoadRecord ignores such ids.
        /// </summary>
        public cDBBaseRec Record
        {
            get
            {
                return m_records[0];
            }
            set
            {
                m_records.Clear();
                m_records.Add(value);
                LoadRecord(value.PKFieldValue);
            }
        }

        /// <summary>
        /// Same as the Record getter. Most members use this to reach the main record.
        /// </summary>
        public cDBBaseRec GetRecord()
        {
            return m_records[0];
        }

        /// <summary>
        /// Set by SetupLayoutControl and null until then; Refresh and Enabled calls on it throw
        /// before that.
        /// </summary>
        protected DevExpress.XtraLayout.LayoutControl 	m_layoutControl;
        protected cLayoutHelper 						m_layoutHelper;

        public DevExpress.XtraLayout.LayoutControl LayoutControl {get { return m_layoutControl; }}
        public cLayoutHelper LayoutHelper { get { return m_layoutHelper; } }
        /// <summary>
        /// Chooses the image FlashButtons shows: atLow gives the low-priority flag and any other
        /// value gives the normal flag.
        /// </summary>
        protected eFlagAlertType 						m_flagAlertType;
        private DataTable m_tblFlags;
        /// <summary>
        /// FlashButtons shows a coloured flag image only while this list is non-empty.
        /// </summary>
        protected List<long> m_lstFlagsShown = new List<long>();
        public List<long> lstFlagsShown { get { return m_lstFlagsShown; } }
        /// <summary>
        /// Set by SetupAsReadOnly and by the record-lock outcome. While it is true, ResetInterface
        /// hides the flag, task, design and Actions items and the linked-record group, and the pin
        /// button ignores clicks.
        /// </summary>
        protected bool m_isReadOnly;
        protected MyGridLookupEdit m_clinicLookupEdit;
        /// <summary>
        /// When true, changing away from the Record page does not end layout customizing.
        /// </summary>
        private bool m_allControlsDisabled;
        /// <summary>
        /// Child records saved after the parent, in array order. It is empty by default, so nothing
        /// extra is saved. An entry that is not in m_records is treated as a new row and linked to
        /// the parent by foreign key.
        /// </summary>
        protected cDBBaseRec[] m_saveOrder = new cDBBaseRec[0];
        /// <summary>
        /// True while the editor holds an unsaved record. While it is set, GetRecordLock takes no
        /// lock, ResetInterface hides the flags, tasks and design items, and the conflict check
        /// passes straight through.
        /// </summary>
        protected bool m_isNewRecord;
        /// <summary>
        /// Set once DeleteRecord succeeds and cleared by Undelete. While it is set, SaveRecord
        /// skips the children and the reload after saving, and the delete button does not take the
        /// lock again.
        /// </summary>
        protected bool m_recordWasDeleted;
        private bool in_routine;
        private DevExpress.XtraBars.PopupMenu m_popupLayoutBackups;
        private DevExpress.XtraBars.BarButtonItem m_bbiBackupLayoutNow;
        private DevExpress.XtraBars.BarButtonItem m_bbiRestoreOriginalLayout;
        /// <summary>
        /// Created in the constructor with this form. GetRecordLock consults it only for Patient
        /// and Staff records.
        /// </summary>
        private cRecLock m_recLock;
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        protected DevExpress.XtraBars.BarStaticItem lbStatus;
        protected DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        protected DevExpress.XtraBars.BarSubItem bsiTasksMenu;
        private DevExpress.XtraBars.BarButtonItem bbiSendMessage;
        protected DevExpress.XtraBars.BarSubItem bsiFlagsMenu;

        private DevExpress.XtraBars.BarSubItem bsiAddField;
        private DevExpress.XtraBars.BarButtonItem bbiAddTextField;
        private DevExpress.XtraBars.BarButtonItem bbiAddCheckboxField;
        private DevExpress.XtraBars.BarButtonItem bbiAddMemoField;
        private DevExpress.XtraBars.BarButtonItem bbiAddListField;
        private DevExpress.XtraBars.BarButtonItem bbiAddDateField;
        private DevExpress.XtraBars.BarButtonItem bbiAddNumberField;
        private DevExpress.XtraBars.BarButtonItem bbiAddDecimalField;
        private DevExpress.XtraBars.BarButtonItem bbiAddPatientLookupField;
        private DevExpress.XtraBars.BarButtonItem bbiSaveAndClose;
        private DevExpress.XtraBars.BarButtonItem bbiCancel;
        private DevExpress.XtraBars.BarButtonItem bbiNew;
        private DevExpress.XtraBars.BarButtonItem bbiDelete;
        private DevExpress.XtraBars.BarButtonItem bbiSave;
        private DevExpress.XtraBars.BarButtonItem bbiUndo;
        private DevExpress.XtraBars.BarSubItem bsiPrint;
        private DevExpress.XtraBars.BarSubItem bsiExport;
        private DevExpress.XtraBars.BarButtonItem bbiPinRecord;
        protected DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem bbiDesignSave;
        private DevExpress.XtraBars.PopupMenu popupSaveDesign;
        private DevExpress.XtraBars.BarButtonItem bbiDesignCustomListEditor;

        protected VerticalLabel lbRecordName;
        private ToolStripMenuItem miPicEditOpen;
        private ToolStripMenuItem miPicEditDelete;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miPicEditAcquire;
        protected ContextMenuStrip cmsPictureEdit;
        private ToolStripMenuItem miPicEditCopy;
        private DevExpress.XtraBars.BarButtonItem bbiNewFlag;
        private DevExpress.XtraBars.BarButtonItem bbiNewTask;
        private DevExpress.XtraBars.BarButtonItem bbiFlagsRemoveAll;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Failures while disposing the components or the layout helper are swallowed, so
            // base.Dispose always runs.
            try
            {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (m_layoutHelper != null)
                m_layoutHelper.Dispose();
            } catch { }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.images16 = new ImageList(this.components);
            this.images32 = new ImageList(this.components);
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage("Record");
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage("Design");
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Record");
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Actions");
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Layout");
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Linked records");
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer();
            this.navBarMRU = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup { Caption = "Recent" };
            this.popupSaveDesign = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_popupLayoutBackups = new DevExpress.XtraBars.PopupMenu(this.components);
            DevExpress.XtraBars.BarManager manager = this.ribbonControl1.Manager;
            this.bbiSave = new BarButtonItem(manager, "Save");
            this.bbiSaveAndClose = new BarButtonItem(manager, "Save && Close");
            this.bbiCancel = new BarButtonItem(manager, "Close");
            this.bbiNew = new BarButtonItem(manager, "New");
            this.bbiDelete = new BarButtonItem(manager, "Delete");
            this.bbiUndelete = new BarButtonItem(manager, "Undelete");
            this.bbiUndo = new BarButtonItem(manager, "Undo changes");
            this.bbiPinRecord = new BarButtonItem(manager, "Pin") { ButtonStyle = BarButtonStyle.Check };
            this.bsiPrint = new BarSubItem(manager, "Print");
            this.bsiExport = new BarSubItem(manager, "Export");
            BarButtonItem bbiPrint = new BarButtonItem(manager, "Print...");
            this.bbiPrintScreen = new BarButtonItem(manager, "Print screen");
            this.m_bbiBackupLayoutNow = new BarButtonItem(manager, "Back up layout now");
            this.m_bbiRestoreOriginalLayout = new BarButtonItem(manager, "Restore original layout");
            this.bsiTasksMenu = new BarSubItem(manager, "Tasks");
            this.bbiNewTask = new BarButtonItem(manager, "New task...");
            this.bbiSendMessage = new BarButtonItem(manager, "Send message...");
            this.bsiFlagsMenu = new BarSubItem(manager, "Flags");
            this.bbiNewFlag = new BarButtonItem(manager, "New flag...");
            this.bbiFlagsRemoveAll = new BarButtonItem(manager, "Remove all flags");
            this.bbiDesignMode = new BarButtonItem(manager, "Design mode") { ButtonStyle = BarButtonStyle.Check };
            this.bbiDesignSave = new BarButtonItem(manager, "Save design");
            this.bbiDesignCustomListEditor = new BarButtonItem(manager, "Custom lists...");
            this.bsiAddField = new BarSubItem(manager, "Add field");
            this.bbiAddTextField = new BarButtonItem(manager, "Text");
            this.bbiAddCheckboxField = new BarButtonItem(manager, "Check box");
            this.bbiAddMemoField = new BarButtonItem(manager, "Memo");
            this.bbiAddListField = new BarButtonItem(manager, "List");
            this.bbiAddDateField = new BarButtonItem(manager, "Date");
            this.bbiAddNumberField = new BarButtonItem(manager, "Number");
            this.bbiAddDecimalField = new BarButtonItem(manager, "Decimal");
            this.bbiAddPatientLookupField = new BarButtonItem(manager, "Patient look-up");
            this.bbiAddStaticImage = new BarButtonItem(manager, "Static image");
            this.bbiScriptEditor = new BarButtonItem(manager, "Scripts...");
            this.lbStatus = new BarStaticItem();
            this.lbRecordName = new VerticalLabel();
            this.cmsPictureEdit = new ContextMenuStrip(this.components);
            this.miPicEditOpen = new ToolStripMenuItem("Open...");
            this.miPicEditAcquire = new ToolStripMenuItem("Acquire...");
            this.miPicEditCopy = new ToolStripMenuItem("Copy");
            this.miPicEditDelete = new ToolStripMenuItem("Delete");
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlLocked = new System.Windows.Forms.Panel();
            this.imgLocked = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbLockDescription = new DevExpress.XtraEditors.LabelControl();
            this.lbLockOverride = new System.Windows.Forms.LinkLabel();
            this.lbLockRetest = new System.Windows.Forms.LinkLabel();
            this.lbLockStillLocked = new System.Windows.Forms.Label();
            this.timerHideLabel = new Timer(this.components) { Interval = 3000 };
            // ribbon
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiSaveAndClose);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiSave);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiCancel);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiNew, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiDelete);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiUndo);
            this.ribbonPageGroup1.ItemLinks.Add(this.bsiPrint, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.bsiFlagsMenu, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.bsiTasksMenu);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiPinRecord);
            this.bsiPrint.ItemLinks.Add(bbiPrint);
            this.bsiPrint.ItemLinks.Add(this.bbiPrintScreen);
            this.bsiFlagsMenu.ItemLinks.Add(this.bbiNewFlag);
            this.bsiFlagsMenu.ItemLinks.Add(this.bbiFlagsRemoveAll);
            this.bsiTasksMenu.ItemLinks.Add(this.bbiNewTask);
            this.bsiTasksMenu.ItemLinks.Add(this.bbiSendMessage);
            this.bsiAddField.ItemLinks.Add(this.bbiAddTextField);
            this.bsiAddField.ItemLinks.Add(this.bbiAddCheckboxField);
            this.bsiAddField.ItemLinks.Add(this.bbiAddMemoField);
            this.bsiAddField.ItemLinks.Add(this.bbiAddListField);
            this.bsiAddField.ItemLinks.Add(this.bbiAddDateField);
            this.bsiAddField.ItemLinks.Add(this.bbiAddNumberField);
            this.bsiAddField.ItemLinks.Add(this.bbiAddDecimalField);
            this.bsiAddField.ItemLinks.Add(this.bbiAddPatientLookupField);
            this.bsiAddField.ItemLinks.Add(this.bbiAddStaticImage);
            DevExpress.XtraBars.Ribbon.RibbonPageGroup designGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup("Design");
            designGroup.ItemLinks.Add(this.bbiDesignMode);
            designGroup.ItemLinks.Add(this.bbiDesignSave);
            designGroup.ItemLinks.Add(this.bbiDesignCustomListEditor);
            designGroup.ItemLinks.Add(this.bsiAddField);
            designGroup.ItemLinks.Add(this.bbiScriptEditor);
            this.popupSaveDesign.ItemLinks.Add(this.bbiDesignSave);
            this.m_popupLayoutBackups.ItemLinks.Add(this.m_bbiBackupLayoutNow);
            this.m_popupLayoutBackups.ItemLinks.Add(this.m_bbiRestoreOriginalLayout);
            this.ribbonPage1.Groups.Add(this.ribbonPageGroup1);
            this.ribbonPage1.Groups.Add(this.ribbonPageGroup2);
            this.ribbonPage1.Groups.Add(this.ribbonPageGroup3);
            this.ribbonPage1.Groups.Add(this.ribbonPageGroup4);
            this.ribbonPage2.Groups.Add(designGroup);
            this.ribbonPageCategory1.Pages.Add(this.ribbonPage2);
            this.ribbonControl1.Pages.Add(this.ribbonPage1);
            this.ribbonControl1.Pages.Add(this.ribbonPage2);
            this.ribbonControl1.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.ItemLinks.Add(this.lbStatus);
            this.navBarMRU.Groups.Add(this.navBarGroup1);
            // record name down the left edge
            this.lbRecordName.Dock = DockStyle.Left;
            this.lbRecordName.Width = 28;
            // the locked panel: who holds the record, and the links to take it over or test again
            this.lbLockDescription.Dock = DockStyle.Fill;
            this.lbLockOverride.Text = "Release the lock";
            this.lbLockOverride.Dock = DockStyle.Right;
            this.lbLockRetest.Text = "Test again";
            this.lbLockRetest.Dock = DockStyle.Right;
            this.lbLockStillLocked.Text = "Still locked.";
            this.lbLockStillLocked.Dock = DockStyle.Right;
            this.lbLockStillLocked.Visible = false;
            this.imgLocked.Dock = DockStyle.Left;
            this.imgLocked.Width = 32;
            this.pnlLocked.Dock = DockStyle.Top;
            this.pnlLocked.Height = 40;
            this.pnlLocked.Visible = false;
            this.pnlLocked.Controls.Add(this.lbLockDescription);
            this.pnlLocked.Controls.Add(this.lbLockStillLocked);
            this.pnlLocked.Controls.Add(this.lbLockRetest);
            this.pnlLocked.Controls.Add(this.lbLockOverride);
            this.pnlLocked.Controls.Add(this.imgLocked);
            this.cmsPictureEdit.Items.AddRange(new ToolStripItem[] { this.miPicEditOpen, this.miPicEditAcquire, this.toolStripMenuItem1, this.miPicEditCopy, this.miPicEditDelete });
            // events
            this.Load += frmBaseRecEditor_Load;
            this.bbiSave.ItemClick += bbiSave_ItemClick;
            this.bbiSaveAndClose.ItemClick += bbiSaveAndClose_ItemClick;
            this.bbiCancel.ItemClick += bbiCancel_ItemClick;
            this.bbiNew.ItemClick += bbiNew_ItemClick;
            this.bbiDelete.ItemClick += bbiDelete_ItemClick;
            this.bbiUndelete.ItemClick += bbiUndelete_ItemClick;
            this.bbiUndo.ItemClick += bbiUndo_ItemClick;
            this.bbiPinRecord.ItemClick += bbiPinRecord_ItemClick;
            this.bbiPinRecord.DownChanged += bbiPinRecord_DownChanged;
            this.bsiPrint.Popup += bsiPrint_Popup;
            bbiPrint.ItemClick += bbiPrint_ItemClick;
            this.bbiPrintScreen.ItemClick += bbiPrintScreen_ItemClick;
            this.m_bbiBackupLayoutNow.ItemClick += bbiBackupLayoutNow_ItemClick;
            this.m_bbiRestoreOriginalLayout.ItemClick += bbiRestoreOriginalLayout_ItemClick;
            this.bbiNewTask.ItemClick += bbiNewTask_ItemClick;
            this.bbiSendMessage.ItemClick += bbiSendMessage_ItemClick;
            this.bbiNewFlag.ItemClick += bbiNewFlag_ItemClick;
            this.bbiFlagsRemoveAll.ItemClick += bbiFlagsRemoveAll_ItemClick;
            this.bbiDesignMode.ItemClick += bbiDesignMode_ItemClick;
            this.bbiDesignSave.ItemClick += bbiDesignSave_ItemClick;
            this.bbiDesignCustomListEditor.ItemClick += bbiDesignCustomListEditor_ItemClick;
            this.bbiAddTextField.ItemClick += bbiAddTextField_ItemClick;
            this.bbiAddCheckboxField.ItemClick += bbiAddCheckboxField_ItemClick;
            this.bbiAddMemoField.ItemClick += bbiAddMemoField_ItemClick;
            this.bbiAddListField.ItemClick += bbiAddListField_ItemClick;
            this.bbiAddDateField.ItemClick += bbiAddDateField_ItemClick;
            this.bbiAddNumberField.ItemClick += bbiAddNumberField_ItemClick;
            this.bbiAddDecimalField.ItemClick += bbiAddDecimalField_ItemClick;
            this.bbiAddPatientLookupField.ItemClick += bbiAddPatientLookupField_ItemClick;
            this.bbiAddStaticImage.ItemClick += bbiAddStaticImage_ItemClick;
            this.bbiScriptEditor.ItemClick += bbiScriptEditor_ItemClick;
            this.ribbonControl1.SelectedPageChanging += ribbonControl1_SelectedPageChanging;
            this.ribbonControl1.ApplicationButtonDoubleClick += ribbonControl1_ApplicationButtonDoubleClick;
            this.cmsPictureEdit.Opening += cmsPictureEdit_Opening;
            this.miPicEditOpen.Click += miPicEditOpen_Click;
            this.miPicEditAcquire.Click += miPicEditAcquire_Click;
            this.miPicEditCopy.Click += miPicEditCopy_Click;
            this.miPicEditDelete.Click += miPicEditDelete_Click;
            this.lbLockOverride.LinkClicked += lbLockOverride_LinkClicked;
            this.lbLockRetest.LinkClicked += lbLockRetest_LinkClicked;
            this.timerHideLabel.Tick += timerHideLabel_Tick;
            // form
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.Controls.Add(this.pnlLocked);
            this.Controls.Add(this.lbRecordName);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion

        public DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        public DevExpress.XtraBars.BarButtonItem bbiDesignMode;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        public DevExpress.XtraNavBar.NavBarControl navBarMRU;
        private NavBarGroup navBarGroup1;
        public DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        private DevExpress.XtraBars.BarButtonItem bbiUndelete;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraBars.BarButtonItem bbiPrintScreen;
        private DevExpress.XtraBars.BarButtonItem bbiAddStaticImage;
        protected ImageList images16;
        protected ImageList images32;
        private BarButtonItem bbiScriptEditor;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private System.Windows.Forms.Panel panel3;
        protected System.Windows.Forms.PictureBox imgLocked;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.LinkLabel lbLockOverride;
        private System.Windows.Forms.LinkLabel lbLockRetest;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LabelControl lbLockDescription;
        private System.Windows.Forms.Label lbLockStillLocked;
        /// <summary>
        /// Hidden at start. The release and retest links hide it again once the lock is released or
        /// obtained.
        /// </summary>
        protected System.Windows.Forms.Panel pnlLocked;
        #region Base Form Stuff
        /// <summary>
        /// The controls are built before the lock object is created, because cRecLock receives this
        /// form.
        /// </summary>
        public frmEditorBaseRec()
        {
            InitializeComponent();
            m_recLock = new cRecLock(this);
        }

        /// <summary>
        /// The caption, the vertical record-name label and the status text all start empty.
        /// </summary>
        private void frmBaseRecEditor_Load(object sender, EventArgs e)
        {
            this.Text = "";
            lbRecordName.Text = "";
            this.lbStatus.Caption = "";
        }

        /// <summary>
        /// The remaining show-time setup runs on this timer's first tick, about 300 ms after the
        /// form is shown, and not inside the shown call itself. t_Tick stops the timer on that
        /// tick, so it acts once per show.
        /// </summary>
        protected override void MyOnFormShown()
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Tick += new EventHandler(t_Tick);
            t.Interval = 300;
            t.Enabled = true;
        }

        /// <summary>
        /// Runs on every show. The full setup runs once per editor, guarded by m_isInitialized. On
        /// later shows only flags and tasks are rewritten, and only when there are linked records.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Enabled = false;
            // An editor closed before its first tick has nothing left to set up.
            if (IsDisposed)
                return;

            // First time only: run the first-time or recycled hook, make the flag and task menus
            // visible, reload the record, build the MRU history and then mark the editor
            // initialized. UndoRecord reloads from the database only if the main record is already
            // stored, but it always refills the controls.
            if (!m_isInitialized)
            {
                if (m_isRecycled)
                    MyOnFormShownRecycled();
                else
                    MyOnFormShownFirstTime();

                this.BuildPopupFlags();
                this.BuildPopupTasks();
                WriteFlagsTasks();
                UndoRecord();
                CalculateMRUHistory();
                UpdateControls();
                m_isInitialized = true;
            }
            else if (Records.Count > 1)
                WriteFlagsTasks();

            // The clinic's ribbon options are applied on every show, so a recycled editor picks up
            // changes made since it was last shown.
            this.ribbonPage1.Visible = m_clinic.RibbonTabs.Visible;
            ribbonControl1.Toolbar.ShowCustomizeItem = m_clinic.RibbonQAToolbar.AllowCustomization;

            // While m_isNewRecord is true, GetRecordLock returns true at its first check, so this
            // call takes no lock. The flag is cleared again straight after.
            m_isNewRecord = true;
            GetRecordLock();
            m_isNewRecord = false;

            ribbonControl1.Visible = true;

            SystemColor.SetActive();
        }

        protected override void MyOnFormShownFirstTime()
        {
        }

        protected override void MyOnFormShownRecycled()
        {
            UndoRecord();
        }

        protected override bool MyOnFormCanClose()
        {
            // Closing is allowed only when the default button caption configured for this record's
            // table, after trimming, is exactly "Close". Any other caption, including one that
            // differs only in case, returns false.
            return new cRecordEditorItem(GetRecord().CodeTable).GetDefaultButtonCaption(m_clinic.Options).Trim() == "Close";
        }

        protected override void MyOnFormHiding()
        {
            // nothing, but we're hiding. we may be recycled later
        }

        /// <summary>
        /// Closing the form gives up the record lock.
        /// </summary>
        protected override void MyOnFormClosing()
        {
            ReleaseRecordLock();
        }
        #endregion
        #region FlashButtons
        /// <summary>
        /// Unknown and irScribble editors keep their current image. For other types the image is
        /// coloured only when FlashOn is true, at least one flag is shown and the clinic's
        /// patient-flag flash state is on: Flag32 for normal alerts and LowPriorityFlag32 for
        /// atLow. Every other case shows GrayFlag32.
        /// </summary>
        public override void FlashButtons(bool FlashOn)
        {
            if (m_recordType != eRecordType.Unknown && m_recordType != eRecordType.irScribble)
            {
                bool flash_color = FlashOn && !m_clinic.OptFlashOff;

                if (m_lstFlagsShown.Count > 0 && m_clinic.FlashState.PatientFlags.CurState)
                    flash_color = FlashOn;
                else
                    flash_color = false;
                // ImageIndex is written only when it differs from the image computed here.
                if (bsiFlagsMenu.ImageIndex != (int)(flash_color ? (m_flagAlertType != eFlagAlertType.atLow ? cImageManager.ImageIndex.Flag32 : cImageManager.ImageIndex.LowPriorityFlag32) : cImageManager.ImageIndex.GrayFlag32))
                {
                    bsiFlagsMenu.ImageIndex = (int)(flash_color ? (m_flagAlertType != eFlagAlertType.atLow ? cImageManager.ImageIndex.Flag32 : cImageManager.ImageIndex.LowPriorityFlag32) : cImageManager.ImageIndex.GrayFlag32);
                }
            }
        }
        #endregion

        #region Populate Menus

        /// <summary>
        /// Stores the flag and rebuilds the ribbon state through ResetInterface, which needs the
        /// layout helper to exist already.
        /// </summary>
        public virtual void SetupAsReadOnly(bool Value)
        {
            m_isReadOnly = Value;
            ResetInterface();
        }

        /// <summary>
        /// Returns -1 when the editor has no clinic lookup. Otherwise it returns the lookup's
        /// EditValue converted through its string form, so a null EditValue throws.
        /// </summary>
        public long SelectedClinicID
        {
            get { return (m_clinicLookupEdit == null) ? -1 : m_clinicLookupEdit.EditValue.ToString().ToInt(); }
        }

        /// <summary>
        /// Searches child controls at every depth and returns the first control with the given
        /// name, or null if there is none.
        /// </summary>
        public Control FindControl(string CtrlName)
        {
            Control[] found = this.Controls.Find(CtrlName, true);
            Control test = found.Length > 0 ? found[0] : null;
            return test;
        }

        /// <summary>
        /// Recomputes ribbon visibility from the read-only, new-record and visible states and the
        /// record type. Flag and task items need an editable, saved, visible record of a known type
        /// other than irScribble. Design items need the same apart from the type test. Save design
        /// and Custom lists also need customizing to be in progress. Remove all flags appears only
        /// when m_isMinstrel is set.
        /// </summary>
        protected virtual void ResetInterface()
        {
            LayoutHelper.TabStop = !m_isReadOnly;
            this.bsiFlagsMenu.Visibility = (m_isReadOnly || m_isNewRecord || !this.Visible || RecordType == eRecordType.Unknown || RecordType == eRecordType.irScribble) ? BarItemVisibility.Never : BarItemVisibility.Always;
            this.bbiNewFlag.Visibility = (m_isReadOnly || m_isNewRecord || !this.Visible || RecordType == eRecordType.Unknown || RecordType == eRecordType.irScribble) ? BarItemVisibility.Never : BarItemVisibility.Always;

            bsiTasksMenu.Visibility = (m_isReadOnly || m_isNewRecord || !this.Visible || RecordType == eRecordType.Unknown || RecordType == eRecordType.irScribble) ? BarItemVisibility.Never : BarItemVisibility.Always;
            bbiNewTask.Visibility = (m_isReadOnly || m_isNewRecord || !this.Visible || RecordType == eRecordType.Unknown || RecordType == eRecordType.irScribble) ? BarItemVisibility.Never : BarItemVisibility.Always;

            bbiDesignMode.Visibility = (m_isReadOnly || m_isNewRecord || !this.Visible) ? BarItemVisibility.Never : BarItemVisibility.Always;
            bbiDesignSave.Visibility = (m_isReadOnly || m_isNewRecord || !this.Visible || !m_layoutHelper.IsCustomizing) ? BarItemVisibility.Never : BarItemVisibility.Always;
            bbiDesignCustomListEditor.Visibility = (m_isReadOnly || m_isNewRecord || !this.Visible || !m_layoutHelper.IsCustomizing) ? BarItemVisibility.Never : BarItemVisibility.Always;

            ribbonPageGroup2.Visible = !m_isReadOnly;

            bbiFlagsRemoveAll.Visibility = (m_isReadOnly || m_isNewRecord || !this.Visible || !m_isMinstrel) ? BarItemVisibility.Never : BarItemVisibility.Always;

            UpdateCaptionAndStatus();

            // nested records
            ribbonPageGroup4.Visible = !m_isReadOnly;
            // The linked-record buttons are rebuilt from scratch on each call, so repeated calls
            // do not pile up duplicates.
            ribbonPageGroup4.ItemLinks.Clear();

            // Each record after the first gets a check button captioned with its table's
            // description and its 16-pixel image.
            foreach (cDBBaseRec rec in m_records)
            {
                if (rec != m_records[0])
                {
                    DevExpress.XtraBars.BarButtonItem bbi = new DevExpress.XtraBars.BarButtonItem(ribbonControl1.Manager, rec.GetCodeTableDescription(), (int)rec.Image16);
                    bbi.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
                    bbi.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
                    bbi.Tag = rec;
                    // Each foreach iteration has its own rec variable, so every handler receives
                    // the record its button was built for.
                    bbi.ItemClick += (s, e) => EditNestedRecord(s, e, rec);
                    // Check items that share a GroupIndex act as one group in which at most one is
                    // down at a time.
                    bbi.GroupIndex = 1;
                    ribbonPageGroup4.ItemLinks.Add(bbi);
                }
            }
        }

        /// <summary>
        /// Does nothing here. NewRecord, LoadRecord and UndoRecord call it after the controls are
        /// filled.
        /// </summary>
        protected virtual void FocusFirstControl()
        {
        }

        /// <summary>
        /// Enables or disables the layout as a whole and records the state in
        /// m_allControlsDisabled. Design items and the Layout group are hidden while the layout is
        /// disabled or the editor is read-only.
        /// </summary>
        private void EnableAllControls(bool Value)
        {
            m_allControlsDisabled = !Value;
            this.m_layoutControl.Enabled = Value;
            this.bbiDesignMode.Visibility = (!Value || m_isReadOnly) ? BarItemVisibility.Never : BarItemVisibility.Always;
            this.bbiDesignSave.Visibility = (!Value || m_isReadOnly || !m_layoutHelper.IsCustomizing) ? BarItemVisibility.Never : BarItemVisibility.Always;
            this.bbiDesignCustomListEditor.Visibility = bbiDesignSave.Visibility;
            this.ribbonPageGroup3.Visible = Value && !m_isReadOnly;

            this.bbiSave.Visibility = Value ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.bbiSaveAndClose.Visibility =
                (Value && !m_isNewRecord) ?
                BarItemVisibility.Never : BarItemVisibility.Always;
        }

        protected bool AllControlsDisabled
        {
            get { return m_allControlsDisabled; }
        }

        /// <summary>
        /// Empty hook called at the end of first-time setup, save, undo and undelete.
        /// </summary>
        protected virtual void UpdateControls()
        {
        }

        /// <summary>
        /// These overloads fill in defaults (SmallWithText style, no group start, no sub-item,
        /// append at the end) and all end in the eight-argument version.
        /// </summary>
        protected BarButtonItem AddCommonAction(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, ItemClickEventHandler OnClick)
        {
            return AddCommonAction(Caption, Hint, ImgIdx, OnClick, DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText, false);
        }

        protected BarButtonItem AddCommonAction(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, ItemClickEventHandler OnClick, bool BeginGroup)
        {
            return AddCommonAction(Caption, Hint, ImgIdx, OnClick, DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText, BeginGroup);
        }

        protected BarButtonItem AddCommonAction(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, ItemClickEventHandler OnClick, bool BeginGroup, BarSubItem AddToSubItem)
        {
            return AddCommonAction(Caption, Hint, ImgIdx, OnClick, DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText, BeginGroup, AddToSubItem);
        }

        protected BarButtonItem AddCommonAction(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, ItemClickEventHandler OnClick, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style)
        {
            return AddCommonAction(Caption, Hint, ImgIdx, OnClick, Style, false);
        }

        protected BarButtonItem AddCommonAction(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, ItemClickEventHandler OnClick, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, bool BeginGroup)
        {
            return AddCommonAction(Caption, Hint, ImgIdx, OnClick, Style, BeginGroup, null);
        }

        protected BarButtonItem AddCommonAction(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, ItemClickEventHandler OnClick, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, bool BeginGroup, BarSubItem AddToSubItem)
        {
            return AddCommonAction(Caption, Hint, ImgIdx, OnClick, Style, BeginGroup, AddToSubItem, -1);
        }

        /// <summary>
        /// Creates a button in the Actions group, or inside AddToSubItem when one is given. A group
        /// start is dropped when the target has no items yet. An InsertAtIndex of 0 or more inserts
        /// at that position without any group start, and a negative index appends. Example: the
        /// first button added to an empty Actions group never starts a group, even with BeginGroup
        /// true.
        /// </summary>
        protected BarButtonItem AddCommonAction(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, ItemClickEventHandler OnClick, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, bool BeginGroup, BarSubItem AddToSubItem, int InsertAtIndex)
        {
            BarButtonItem bbi = new DevExpress.XtraBars.BarButtonItem(ribbonControl1.Manager, "");
            bbi.RibbonStyle = Style;
            bbi.Caption = Caption;
            bbi.ImageIndex = (int)ImgIdx;
            bbi.Hint = Hint;
            bbi.ItemClick += OnClick;

            if (AddToSubItem == null)
            {
                if (ribbonPageGroup2.ItemLinks.Count == 0)
                    BeginGroup = false;
                if (InsertAtIndex < 0)
                    ribbonPageGroup2.ItemLinks.Add(bbi, BeginGroup);
                else
                    ribbonPageGroup2.ItemLinks.Insert(InsertAtIndex, bbi);
            }
            else
            {
                if (AddToSubItem.ItemLinks.Count == 0)
                    BeginGroup = false;
                if (InsertAtIndex < 0)
                    AddToSubItem.ItemLinks.Add(bbi, BeginGroup);
                else
                    AddToSubItem.ItemLinks.Insert(InsertAtIndex, bbi);
            }
            return bbi;
        }

        protected BarSubItem AddCommonActionDropDown(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, DevExpress.XtraBars.MenuDrawMode MenuStyle, bool BeginGroup)
        {
            return AddCommonActionDropDown(Caption, Hint, ImgIdx, Style, MenuStyle, BeginGroup, -1);
        }

        /// <summary>
        /// Adds a drop-down to the Actions group using the same group-start and index rules as
        /// AddCommonAction. Items are then added to the returned sub-item.
        /// </summary>
        protected BarSubItem AddCommonActionDropDown(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, DevExpress.XtraBars.MenuDrawMode MenuStyle, bool BeginGroup, int InsertAtIndex)
        {
            BarSubItem bsi = new BarSubItem(ribbonControl1.Manager, "");
            bsi.RibbonStyle = Style;
            bsi.MenuDrawMode = MenuStyle;
            bsi.Caption = Caption;
            bsi.ImageIndex = (int)ImgIdx;
            bsi.Hint = Hint;

            if (ribbonPageGroup2.ItemLinks.Count == 0)
                BeginGroup = false;

            if (InsertAtIndex < 0)
                ribbonPageGroup2.ItemLinks.Add(bsi, BeginGroup);
            else
                ribbonPageGroup2.ItemLinks.Insert(InsertAtIndex, bsi);

            return bsi;
        }

        /// <summary>
        /// Uses the same placement rules as AddCommonAction but targets the Layout group, which
        /// EnableAllControls hides while controls are disabled or the editor is read-only.
        /// </summary>
        protected BarButtonItem AddRecordButton(string Caption, string Hint, cImageManager.ImageIndex ImgIdx, ItemClickEventHandler OnClick, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, bool BeginGroup, int InsertAtIndex = -1)
        {
            BarButtonItem bbi = new DevExpress.XtraBars.BarButtonItem(ribbonControl1.Manager, "");
            bbi.RibbonStyle = Style;
            bbi.Caption = Caption;
            bbi.ImageIndex = (int)ImgIdx;
            bbi.Hint = Hint;
            bbi.ItemClick += OnClick;

            if (ribbonPageGroup3.ItemLinks.Count == 0)
                BeginGroup = false;

            if (InsertAtIndex < 0)
                ribbonPageGroup3.ItemLinks.Add(bbi, BeginGroup);
            else
                ribbonPageGroup3.ItemLinks.Insert(InsertAtIndex, bbi);

            return bbi;
        }

        /// <summary>
        /// Every button made by AddRuntimeBBI is kept here.
        /// </summary>
        List<BarButtonItem> m_runtimeBBIs = new List<BarButtonItem>();
        /// <summary>
        /// Works like AddCommonAction, but the caller chooses the page group and can also link the
        /// button into the application menu. The group and sub-item placement rules are the same.
        /// </summary>
        protected BarButtonItem AddRuntimeBBI(DevExpress.XtraBars.Ribbon.RibbonPageGroup AddToPageGroup, string Caption, string Hint, cImageManager.ImageIndex ImgIdx, ItemClickEventHandler OnClick, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, bool BeginGroup, BarSubItem AddToSubItem, int InsertAtIndex, bool AddToAppMenu)
        {
            BarButtonItem bbi = new DevExpress.XtraBars.BarButtonItem(ribbonControl1.Manager, "");
            bbi.RibbonStyle = Style;
            bbi.Caption = Caption;
            bbi.ImageIndex = (int)ImgIdx;
            bbi.Hint = Hint;
            bbi.ItemClick += OnClick;
            m_runtimeBBIs.Add(bbi);

            if (AddToSubItem == null)
            {
                if (AddToPageGroup.ItemLinks.Count == 0)
                    BeginGroup = false;
                if (InsertAtIndex < 0)
                    AddToPageGroup.ItemLinks.Add(bbi, BeginGroup);
                else
                    AddToPageGroup.ItemLinks.Insert(InsertAtIndex, bbi);
            }
            else
            {
                if (AddToSubItem.ItemLinks.Count == 0)
                    BeginGroup = false;
                if (InsertAtIndex < 0)
                    AddToSubItem.ItemLinks.Add(bbi, BeginGroup);
                else
                    AddToSubItem.ItemLinks.Insert(InsertAtIndex, bbi);
            }
            if (AddToAppMenu)
                applicationMenu1.ItemLinks.Add(bbi);

            HideEmptyRibbonPageGroups();
            return bbi;
        }

        /// <summary>
        /// Creates a runtime drop-down in any page group, optionally linked into the application
        /// menu as well. The group-start and index rules match the other builders.
        /// </summary>
        protected BarSubItem AddRuntimeBSI(DevExpress.XtraBars.Ribbon.RibbonPageGroup AddToPageGroup, string Caption, string Hint, cImageManager.ImageIndex ImgIdx, DevExpress.XtraBars.Ribbon.RibbonItemStyles Style, DevExpress.XtraBars.MenuDrawMode MenuStyle, bool BeginGroup, int InsertAtIndex, bool AddToAppMenu)
        {
            BarSubItem bsi = new BarSubItem(ribbonControl1.Manager, "");
            bsi.MenuDrawMode = MenuStyle;
            bsi.RibbonStyle = Style;
            bsi.Caption = Caption;
            bsi.ImageIndex = (int)ImgIdx;
            bsi.Hint = Hint;

            if (AddToPageGroup.ItemLinks.Count == 0)
                BeginGroup = false;
            if (InsertAtIndex < 0)
                AddToPageGroup.ItemLinks.Add(bsi, BeginGroup);
            else
                AddToPageGroup.ItemLinks.Insert(InsertAtIndex, bsi);

            if (AddToAppMenu)
                applicationMenu1.ItemLinks.Add(bsi);

            CheckBSIVisibilities();
            HideEmptyRibbonPageGroups();

            return bsi;
        }

        /// <summary>
        /// Appends a new group to the Record page and returns it, ready for AddRuntimeBBI or
        /// AddRuntimeBSI.
        /// </summary>
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup AddRibbonPageGroup(string Caption)
        {
            DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpg.Text = Caption;
            this.ribbonPage1.Groups.Add(rpg);
            return rpg;
        }

        /// <summary>
        /// Appends FullStringOfRecordItems to the title. ResetInterface, LoadRecord and UndoRecord
        /// call this.
        /// </summary>
        protected virtual void UpdateCaptionAndStatus()
        {
            AppendToTitle(FullStringOfRecordItems);
        }
        #endregion

        #region Flags menu

        /// <summary>
        /// Only makes the Flags menu visible; its items are the ones linked in InitializeComponent.
        /// ResetInterface can hide it again.
        /// </summary>
        public void BuildPopupFlags()
        {
            bsiFlagsMenu.Visibility = BarItemVisibility.Always;
        }

        public void BuildPopupTasks()
        {
            bsiTasksMenu.Visibility = BarItemVisibility.Always;
        }

        #region Messages
        /// <summary>
        /// Opens a new-message form for the main record's PK and shows it without waiting for it to
        /// close.
        /// </summary>
        protected virtual void SendMessage()
        {
            cDBBaseRec rec = GetRecord();

            frmNewMessage MessageForm = new frmNewMessage(m_clinic);
            MessageForm.LoadRecord(rec.PKFieldValue);
            MessageForm.Show();
        }
        #endregion
        #region Tasks
        /// <summary>
        /// Opens a new-task form for the main record's PK and shows it without waiting.
        /// </summary>
        protected virtual void CreateNewTask()
        {
            cDBBaseRec rec = GetRecord();

            frmNewTask TaskForm = new frmNewTask(m_clinic);
            TaskForm.LoadRecord(rec.PKFieldValue);
            TaskForm.Show();
        }
        #endregion
        #region Flags
        /// <summary>
        /// Opens a new-flag form for the main record's PK and shows it without waiting.
        /// </summary>
        protected virtual void CreateNewFlag()
        {
            cDBBaseRec rec = GetRecord();

            frmNewFlag FlagForm = new frmNewFlag(m_clinic);
            FlagForm.LoadRecord(rec.PKFieldValue);
            FlagForm.Show();
        }
        #endregion
        #endregion

        #region Print Screen
        /// <summary>
        /// Switches print preview on and shows the current screen through the layout helper under
        /// the name "Print Screen".
        /// </summary>
        protected virtual void PrintThisScreen()
        {
            LayoutHelper.ShowPrintPreview = true;
            LayoutHelper.ShowPreview("Print Screen", false);
        }
        #endregion

        #region EnableDisableForm
        public override void EnableForm()
        {
            base.EnableForm();
        }

        public override void DisableForm()
        {
            base.DisableForm();
        }

        public virtual void MakeVisible()
        {
        }

        #endregion

        #region Change Notification
        /// <summary>
        /// PK of the main record. LoadRecord calls from undo and change notices, and the change
        /// reports, use it.
        /// </summary>
        public override long id
        {
            get { return m_records[0].PKFieldValue; }
        }

        /// <summary>
        /// Table description and record name joined by ": ". An unloaded record gives an empty
        /// description, so the text then starts with ": ".
        /// </summary>
        public override string CurrentRecordDesc
        {
            get
            {
                cDBBaseRec rec = GetRecord();
                return (rec.IsLoaded ? rec.CodeTable.Description : "") + ": " + getRecordName();
            }
        }

        protected virtual string getRecordName()
        {
            return GetRecord().GetDescWithExtra();
        }

        /// <summary>
        /// Stays Unknown until a derived editor calls setRecordType. While it is Unknown, flags and
        /// tasks are hidden and FlashButtons leaves the image alone.
        /// </summary>
        protected eRecordType m_recordType = eRecordType.Unknown;

        public override eRecordType RecordType
        {
            get
            {
                return m_recordType;
            }
        }
        protected void setRecordType(eRecordType value)
        {
            m_recordType = value;
        }
        #endregion

        #region ConstructorHelpers
        /// <summary>
        /// Skips no fields.
        /// </summary>
        public override void SetupValuesFromString(string Values)
        {
            SetupValuesFromString(Values, new List<string>());
        }

        /// <summary>
        /// Fills the layout's fields from the given string through the layout helper, skips the
        /// names in IgnoreFields, and then tries for the record lock.
        /// </summary>
        public virtual void SetupValuesFromString(string Values, List<string> IgnoreFields)
        {
            LayoutHelper.SetupValuesFromString(Values, IgnoreFields);

            GetRecordLock();
        }
        #endregion

        /// <summary>
        /// MRU and recycled editors ignore notices. Otherwise a ctChanged notice for the same
        /// record type and PK reloads the record and takes the lock again, or starts a new record
        /// when id is 0 or less. Only the first such notice acts. Flags and tasks are rewritten for
        /// every batch that reaches this point, whether any notice matched or not.
        /// </summary>
        public virtual void OnChangeNotification(cChangeInfo[] Infos)
        {
            if (!IsMRU && !m_isRecycled)
            {
                cDBBaseRec rec = GetRecord();
                foreach (cChangeInfo Info in Infos)
                    if (Info.RecordType == rec.RecordType
                        && Info.RecordID == rec.PKFieldValue
                        && Info.Change == cChangeInfo.ChangeType.ctChanged)
                    {
                        if (id > 0)
                        {
                            LoadRecord(id);
                            GetRecordLock();
                        }
                        else
                            NewRecord();
                        break;
                    }
                WriteFlagsTasks();
            }
        }
        #region Database Read/Write

        /// <summary>
        /// Resets the main record to its defaults and fills the controls from it. The custom record
        /// is not touched here.
        /// </summary>
        public override void NewRecord()
        {
            using (ctlWaitBox dlg = new ctlWaitBox("Loading..."))
            {
                OnBeforeNewRecord();

                dlg.SetPosition();
                dlg.Show();

                DisableForm();
                // Only the main record is reset, so linked records keep what they hold.
                GetRecord().LoadNewRecordWithDefaults();
                SetAllCtrlsDisplayOnlyLevel();
                ReadCtrlsFromRec();
                LayoutHelper.ReadCustomCtrlsFromRec(GetRecord());
                EnableForm();
                LayoutHelper.TabStop = true;
                FocusFirstControl();
                ClearModified();
                OnAfterNewRecord();
                // Set only after OnAfterNewRecord has run, so that hook still sees the previous
                // value.
                m_isNewRecord = true;
            }
        }

        /// <summary>
        /// Ids of 0 or less do nothing, and no lock is taken for them. Every record in m_records is
        /// loaded with the same id, then the custom record is loaded, then the hook runs, and only
        /// after that are the controls filled. Display-only levels are applied both before and
        /// after the controls are read.
        /// </summary>
        public override void LoadRecord(long id)
        {
            if (id > 0)
            {
                using (ctlWaitBox dlg = new ctlWaitBox("Loading..."))
                {
                    foreach (cDBBaseRec rec in m_records)
                        rec.LoadRecord(id);

                    // The custom record is loaded before OnAfterLoadRecord so that overrides can
                    // rely on it; the record is no longer new from here on, so its stored custom
                    // row is read.
                    m_isNewRecord = false;
                    LoadCustomRec();

                    OnAfterLoadRecord();

                    dlg.SetPosition();
                    dlg.Show();
                    DisableForm();
                    SetAllCtrlsDisplayOnlyLevel();
                    ReadCtrlsFromRec();
                    LayoutHelper.ReadCustomCtrlsFromRec(GetRecord());
                    SetAllCtrlsDisplayOnlyLevel();
                    EnableForm();
                    LayoutHelper.TabStop = true;

                    FocusFirstControl();
                    ClearModified();
                    UpdateCaptionAndStatus();
                    // The pin button's down state follows the main form's pin manager. It is up
                    // when there is no main form.
                    bbiPinRecord.Down = cGlobals.MainForm != null && cGlobals.MainForm.PinManager.IsPinned((short)RecordType, id);
                }
                // The record is locked against other editors from the moment it is loaded.
                GetRecordLock();
            }           
        }

        /// <summary>
        /// Writes the controls into the main record. Then, inside one transaction, it checks each
        /// record for conflicts, saves the main record, the custom record and the children, and
        /// points the nested layout items at their records before ending the transaction. A
        /// declined conflict or an exception leaves without reporting anything. Otherwise the
        /// editor reloads unless the record was deleted, reports the children and then the main
        /// record, and updates the controls.
        /// </summary>
        public override void SaveRecord()
        {
            // CanSaveRecord can veto the whole save before anything is written.
            if (!CanSaveRecord())
                return;
            // Kept because m_isNewRecord is cleared inside the transaction, but the final report
            // still has to say added or changed.
            bool wasNewRecord = m_isNewRecord;
            OnBeforeSaveRecord();
            WriteCtrlsToRec();
            LayoutHelper.WriteCustomCtrlsToRec(GetRecord());
            if (m_isNewRecord)
            {
                GetRecord().CreatedByOnNew = m_clinic.CurrentUser;
                foreach (cDBBaseRec rec in m_records)
                    rec.CelebrateBirthday(m_clinic.CurrentUser, rec.PKCaption + " created...");
            }

            TDBTransaction trans = null;
            List<cChangeInfo> infos = new List<cChangeInfo>();
            try
            {
                trans = m_dbase.Trans;
                trans.Begin();

                // Check for record conflcits
                foreach (cDBBaseRec r in m_records)
                {
                    // A conflict asks whether to overwrite. Yes carries on with the loop, so a
                    // later record can still ask in turn. The two change results only warn, and
                    // the save goes on.
                    eConflictResolution res = CheckRecordConflict(r);
                    if (res == eConflictResolution.conflict)
                    {
                        if (cError.ShowQuestion("A conflict occurred saving " + r.PKCaption + ".\r\n\r\nDo you want to overwrite the record?", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            trans.End();
                            // Not overwriting: the editor takes the other user's version from the database.
                            LoadRecord(id);
                            return;
                        }
                    }
                    else if (res == eConflictResolution.saveViewChanged || res == eConflictResolution.MinstrelChanged)
                    {
                        cError.ShowWarning(r.PKCaption + "has been changed by another user. Click 'Ok' to save your changes to this record.", "Attention");
                    }
                }

                // Save Parent
                m_records[0].ModifiedBy = m_clinic.CurrentUser;
                // Records whether the main record was already stored before this save. Only then
                // is OnCanLeaveRecord called near the end.
                bool wasStored = m_records[0].IsLoaded;
                m_records[0].SaveRecord();
                // Stays true when there is no custom table, so the children are still saved in
                // that case.
                bool result = true;

                if (m_customRec != null)
                {
                    OnSaveCustomRec();
                    result = m_customRec.SaveRecord();
                }

                // A custom save that returns false skips the children. The nested-item refresh and
                // the end of the transaction still follow.
                if (result && !m_recordWasDeleted)
                {
                    // Save children
                    foreach (cDBBaseRec r in m_saveOrder)
                    {
                        // A child that is not already in m_records gets default values and a link
                        // to the parent. The first foreign key that lists the parent's table and
                        // belongs to the child's table receives the parent's PK: for a parent PK
                        // of 42, that field is set to 42. If no key matches, no link field is set.
                        if (!m_records.Contains(r))
                        {
                            r.LoadNewRecordWithDefaults();
                            r.CreatedByOnNew = m_clinic.CurrentUser;
                            long RecId = m_records[0].PKFieldValue;
                            foreach (ForeignKeyField fkf in r.ForeignKeys)
                            {
                                if (fkf.FKTables.Contains(m_records[0].CodeTable)
                                     && fkf.FKRecordTable == r.CodeTable)
                                {
                                    r.SetField(fkf.FKField, RecId);
                                    break;
                                }
                            }
                        }
                        r.ModifiedBy = m_clinic.CurrentUser;
                        r.SaveRecord();
                        // m_isNewRecord still holds its value from before this save at this point,
                        // so a child saved with a new parent is reported as added.
                        infos.Add(new cChangeInfo(m_isNewRecord ? cChangeInfo.ChangeType.ctAdded : cChangeInfo.ChangeType.ctChanged, r.RecordType, r.PKFieldValue));
                    }
                }

                // nested records
                foreach (XtraLayoutItem xli in this.LayoutHelper.FindAllLinkedLayoutItems(this, m_records[0].CodeTable, xliContents.Include, false))
                    foreach (cDBBaseRec rec in m_records)
                        if (rec.CodeTable == xli.DBInfo.TableCode)
                        {
                            // Each linked layout item gets the record in m_records whose table
                            // matches the item's table code. Items with no match keep their
                            // current record.
                            xli.Record = rec;
                            break;
                        }

                this.LayoutHelper.RefreshCollection(m_records[0], xliContents.Include, false);
                this.LayoutHelper.RefreshLinkedControlsInPanel(this, m_records[0]);
                // End of nested records

                // What the editor holds within a stored record (a payment's allocations) is stored as it leaves it.
                if (wasStored) OnCanLeaveRecord();
                OnAfterSaveRecord();
                // From here on the record counts as stored; the final report uses wasNewRecord
                // instead.
                m_isNewRecord = false;
                trans.End(false);
            }
            catch (Exception ex)
            {
                // On any exception the save span is rolled back, the error is shown and the method
                // returns without reloading or reporting changes.
                if (trans != null && trans.Active) trans.End(true);
                cError.ProcessError(ex.Message);
                return;
            }
            // A deleted record is not reloaded, and its modified state is left as it is.
            if (!m_recordWasDeleted)
            {
                UndoRecord();
                ClearModified();
            }
            // The main record's own notice is appended last, after any children.
            infos.Add(new cChangeInfo(wasNewRecord ? cChangeInfo.ChangeType.ctAdded : cChangeInfo.ChangeType.ctChanged, m_recordType, id));
            m_dbase.ReportChangedInfo(infos.ToArray(), this.GetType().FullName);
            UpdateControls();
        }

        /// <summary>
        /// Determines whether to proceed with another save, overwrite another person's changes, or go back and get a new view of the database, for both the minstrel revEdit field and the database views common to all apps, if appropriate.
        /// </summary>
        /// <param name="Rec"></param>
        /// <returns></returns>
        private eConflictResolution CheckRecordConflict(cDBBaseRec Rec)
        {
            // A new record has nothing stored to conflict with.
            if (m_isNewRecord)
                return eConflictResolution.proceed;

            if (m_isMinstrel)
            {
                // On a rev-edit mismatch the conflict is returned with the user's edits still in
                // the record, so that overwriting saves them; the caller reloads only if the user declines.
                if (!Rec.IsRevEditEqual())
                {
                    return eConflictResolution.conflict;
                }
                return eConflictResolution.proceed;
            }

            // Outside Minstrel mode only Appointment, Flag, Msg, Patient and Task are checked,
            // against the clinic's saved view and date for that type. Every other type proceeds.
            switch (Rec.RecordType)
            {
                case eRecordType.Appointment:
                case eRecordType.Flag:
                case eRecordType.Msg:
                case eRecordType.Patient:
                case eRecordType.Task:
                    if (m_dbase.IsDateViewChange(m_clinic.SaveViews[Rec.RecordType].View, m_clinic.SaveViews[Rec.RecordType].Date, true))
                        return eConflictResolution.saveViewChanged;
                    break;
            }
            return eConflictResolution.proceed;
        }

        /// <summary>
        /// Reloads every record from the database when the main record is stored, then always
        /// refills the controls, clears the modified state and reports the record as changed.
        /// </summary>
        protected void UndoRecord()
        {
            if (m_records[0].IsLoaded)
            {
                using (ctlWaitBox dlg = new ctlWaitBox("Loading..."))
                {
                    dlg.SetPosition();
                    dlg.Show();

                    foreach (cDBBaseRec r in m_records)
                        r.LoadRecord(r == m_records[0] ? id : r.PKFieldValue);

                    LoadCustomRec();
                    OnAfterLoadRecord();
                }
            }
            DisableForm();
            SetAllCtrlsDisplayOnlyLevel();
            ReadCtrlsFromRec();
            LayoutHelper.ReadCustomCtrlsFromRec(GetRecord());
            SetAllCtrlsDisplayOnlyLevel();
            EnableForm();
            // Cleared before the report below, so that report is always ctChanged.
            m_isNewRecord = false;
            FocusFirstControl();
            ClearModified();
            UpdateCaptionAndStatus();
            m_dbase.ReportChangedInfo(new cChangeInfo[] { new cChangeInfo(m_isNewRecord ? cChangeInfo.ChangeType.ctAdded : cChangeInfo.ChangeType.ctChanged, m_recordType, id) }, this.GetType().FullName);

            OnAfterUndoRecord();
            UpdateControls();
        }

        /// <summary>
        /// Asks for confirmation before deleting.
        /// </summary>
        protected void DeleteRecord()
        {
            DeleteRecord(false);

        }
        /// <summary>
        /// Patient and irLetterMerge editors never delete here; the call does nothing for them.
        /// Other records are confirmed unless SuppressQuestion is true, then deleted and reported.
        /// The form closes afterwards for every type except irMail.
        /// </summary>
        protected virtual void DeleteRecord(bool SuppressQuestion)
        {
            if (m_recordType != eRecordType.Patient && m_recordType != eRecordType.irLetterMerge)
            {
                if (!SuppressQuestion && cError.ShowQuestion("Are you sure you want to delete this record?", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                    return;

                cDBBaseRec rec = null;
                try
                {
                    rec = this.GetRecord();
                    // When HasPKCaptionChanged reports a change for the " deleted..." caption, the
                    // record is saved first and deleted after that.
                    if (rec.HasPKCaptionChanged(m_clinic.CurrentUser, rec.PKCaption + " deleted..."))
                        rec.SaveRecord();
                    rec.DeleteRecord();
                    // Set only after DeleteRecord returns. A throw leaves it false, so bbiDelete
                    // takes the lock again.
                    m_recordWasDeleted = true;
                    // Report Change First! Reports should be opened to the last record now.
                    m_dbase.ReportChangedInfo(new cChangeInfo[] { new cChangeInfo(cChangeInfo.ChangeType.ctDeleted, m_recordType, id) }, this.GetType().FullName);
                    if (m_recordType != eRecordType.irMail)
                        this.Close();
                }
                catch (Exception ex)
                {
                    cError.ProcessError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Overridable. By default the layout helper copies the record's values into the controls.
        /// </summary>
        protected virtual void ReadCtrlsFromRec()
        {
            LayoutHelper.ReadCtrlsFromRec();
        }

        /// <summary>
        /// Overridable. By default the layout helper copies the controls back into the record.
        /// </summary>
        protected virtual void WriteCtrlsToRec()
        {
            LayoutHelper.WriteCtrlsToRec();
        }

        /// <summary>
        /// Empty hooks for derived editors. NewRecord, LoadRecord, SaveRecord and UndoRecord show
        /// when each one runs.
        /// </summary>
        protected virtual void OnBeforeSaveRecord()
        {
        }

        protected virtual void OnAfterLoadRecord()
        {
        }

        protected virtual void OnAfterSaveRecord()
        {
        }

        protected virtual void OnBeforeNewRecord()
        {
        }

        protected virtual void OnAfterNewRecord()
        {
        }

        protected virtual bool OnBeforeDeleteRecord()
        {
            return true;
        }

        protected virtual void OnAfterDeleteRecord()
        {
        }

        protected virtual void OnAfterUndoRecord()
        {
        }

        /// <summary>
        /// Returns true by default. SaveRecord calls it only after saving a record that was already
        /// stored.
        /// </summary>
        protected virtual bool OnCanLeaveRecord()
        {
            return true;
        }
        #endregion

        #region Node Modified
        /// <summary>
        /// Reads and sets only the main record's state, so changes held only in linked records do
        /// not show here.
        /// </summary>
        public virtual bool Modified
        {
            get
            {
                return m_records[0].IsModified;
            }
            set
            {
                m_records[0].Modified = value;
            }
        }

        /// <summary>
        /// Clears the main record's modified state. It is called after every load, new, undo and
        /// successful save.
        /// </summary>
        protected virtual void ClearModified()
        {
            Modified = false;
        }
        #endregion

        #region Custom Records
        /// <summary>
        /// Extra record kept in its own table and tied to the main record through the field map. It
        /// is null until the first LoadCustomRec with a table name set.
        /// </summary>
        protected cDBBaseRec m_customRec = null;
        /// <summary>
        /// Empty means there is no custom record, and LoadCustomRec then does nothing.
        /// </summary>
        private string m_customTableName = "";
        /// <summary>
        /// Keys are field names: the custom record's own fields, plus the main record's PK field.
        /// Values are the column names that LoadCustomRec's query reads and filters on.
        /// </summary>
        private Dictionary<string, string> m_customRecFieldMap = null;

        public cDBBaseRec CustomRec
        {
            get { return m_customRec; }
        }

        /// <summary>
        /// Each entry reads "left-&gt;right": for "A-&gt;B" the key A maps to B. An entry without
        /// "-&gt;" makes IndexOf return -1, and Substring then throws. A repeated left side keeps
        /// the last entry.
        /// </summary>
        protected void SetupCustomTable(string TableName, string[] FieldMap)
        {
            m_customTableName = TableName;
            m_customRecFieldMap = new Dictionary<string, string>();
            foreach (string fm in FieldMap)
            {
                m_customRecFieldMap[fm.Substring(0, fm.IndexOf("->"))] = fm.Substring(fm.IndexOf("->") + 2);
            }
        }

        /// <summary>
        /// Resets the custom record to defaults. For a stored main record it then looks for the
        /// custom row whose mapped parent column equals the main PK. If one is found, it loads that
        /// row by its PK and copies every other mapped field from the query as text; if none is
        /// found, the defaults stay. The map must hold both PK fields, or a lookup throws
        /// KeyNotFoundException.
        /// </summary>
        private void LoadCustomRec()
        {
            if (!String.IsNullOrEmpty(m_customTableName))
            {
                if (m_customRec == null)
                    m_customRec = new cDBBaseRec(m_dbase, m_customTableName);

                m_customRec.LoadNewRecordWithDefaults();
                if (!m_isNewRecord && m_records.Count > 0)
                {
                    QueryXParam qxp = new QueryXParam(m_dbase, m_customRec.CodeTable.TableName, m_customRecFieldMap[m_customRec.CodeTable.PKField]);
                    qxp.AddParamInfo(m_customRecFieldMap[m_records[0].PKField], m_records[0].PKFieldValue);
                    qxp.OpenQuery();

                    if (qxp.RecordCount > 0)
                    {
                        m_customRec.LoadRecord(cTypeConvertor.GetDBLong(qxp.FieldValue(m_customRecFieldMap[m_customRec.CodeTable.PKField])));

                        foreach (string key in m_customRecFieldMap.Keys)
                            if (key != m_customRec.CodeTable.PKField)
                                m_customRec.SetFieldWithConvert(key, qxp.FieldValue(m_customRecFieldMap[key]).ToString());
                    }
                }
            }
        }
        #endregion

        #region Layout Control

        /// <summary>
        /// Sets up the layout control and its layout helper.
        /// </summary>
        /// <param name="control"></param>
        protected virtual void SetupLayoutControl(DevExpress.XtraLayout.LayoutControl control, string AliasTableName)
        {
            m_layoutControl = control;

            // The section name is the runtime type's name, so each derived editor type gets its
            // own section.
            m_layoutHelper = new cLayoutHelper(m_dbase, m_layoutControl, AliasTableName, images16) { SectionName = GetType().Name };
            // The layout as Design › Save design left it, with the fields added to it.
            m_layoutHelper.LoadLayoutFromDesignTable();
        }
                
        /// <summary>
        /// Calls CustomizeControl. If the helper is not customizing afterwards, the layout is
        /// repainted.
        /// </summary>
        public void bbiDesignMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (LayoutHelper != null)
            {
                LayoutHelper.CustomizeControl();
                if (!LayoutHelper.IsCustomizing)
                    this.m_layoutControl.Refresh();
            }
        }

        /// <summary>
        /// Puts the Design mode button back up and repaints the layout once the customization form
        /// has closed.
        /// </summary>
        void m_layoutHelper_OnCustomizationFormClosed(object sender, EventArgs e)
        {
            this.bbiDesignMode.Down = false;
            this.m_layoutControl.Refresh();
        }

        /// <summary>
        /// When the page changes away from Record while customizing, the design-mode handler is
        /// called with null arguments; it does not read them.
        /// </summary>
        private void ribbonControl1_SelectedPageChanging(object sender, RibbonPageChangingEventArgs e)
        {
            if (!m_allControlsDisabled && ribbonControl1.SelectedPage == ribbonPage1 && m_layoutHelper != null && m_layoutHelper.IsCustomizing)
                bbiDesignMode_ItemClick(sender, null);
        }

        /// <summary>
        /// Runs the design-mode handler first, then stores the layout with SaveToDB and repaints.
        /// </summary>
        private void bbiDesignSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (LayoutHelper != null)
            {
                bbiDesignMode_ItemClick(sender, e);
                LayoutHelper.SaveToDB();
                this.m_layoutControl.Refresh();
            }
        }

        private void TestCount()
        {
            int test = m_records[0].CelebrateBirthday(m_clinic.CurrentUser, "").Count;
        }

        private void bbiAddTextField_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.AddTextField();
        }

        private void bbiAddCheckboxField_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.AddCheckboxField();
        }

        private void bbiAddNumberField_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.AddNumberField();
        }

        private void bbiAddListField_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.AddListField();
        }

        private void bbiAddDecimalField_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.AddDecimalField();
        }

        private void bbiAddMemoField_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.AddMemoField();
        }

        private void bbiAddDateField_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.AddDateField();
        }

        private void bbiAddPatientLookupField_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.AddPatientLookupField();
        }

        /// <summary>
        /// Only an image picked and confirmed in the dialog becomes a static image; Cancel does
        /// nothing.
        /// </summary>
        private void bbiAddStaticImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    m_layoutHelper.CreateStaticImage(dlg.FileName);
        }

        /// <summary>
        /// Shown as a modal dialog and disposed when it closes.
        /// </summary>
        private void bbiDesignCustomListEditor_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (frmCustomListsEditor frm = new frmCustomListsEditor())
                frm.ShowDialog(this);
        }

        private void bbiSaveAndClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // && binds tighter than ||, so non-patient records save without asking, while patients
            // need confirmation; the question names the record type ("Patient").
            if (m_records.Count > 0 && m_records[0].RecordType != eRecordType.Patient || cError.ShowQuestion("Are you sure you want to save this '" + m_records[0].RecordType.ToString() + "'?") == System.Windows.Forms.DialogResult.Yes)
                SaveAndClose();
        }

        /// <summary>
        /// Releases the lock, then closes the form.
        /// </summary>
        private void bbiCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReleaseRecordLock();
            this.Close();
        }

        /// <summary>
        /// Patient saves ask for confirmation first; other types save straight away.
        /// </summary>
        private void bbiSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_records[0].RecordType != eRecordType.Patient || cError.ShowQuestion("Are you sure you want to save this '" + m_records[0].RecordType.ToString() + "'?") == System.Windows.Forms.DialogResult.Yes)
                SaveRecord();
        }

        /// <summary>
        /// Outside the MRU list the record is loaded again by id. An MRU editor goes through
        /// UndoRecord instead.
        /// </summary>
        private void bbiUndo_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!IsMRU)
                LoadRecord(id);
            else
                UndoRecord();
        }

        private void bbiNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            NewRecord();
        }

        private void bbiDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The record lock is released before the delete is attempted, and taken again when
            // the record stays (the delete answered No, refused or failed).
            ReleaseRecordLock();
            DeleteRecord();
            if (!m_recordWasDeleted)
                GetRecordLock();
        }

        /// <summary>
        /// Reverses a delete, reloads the record and reports it as added. Any failure is shown, and
        /// if Undelete throws, the deleted flag stays as it was.
        /// </summary>
        private void bbiUndelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                cDBBaseRec rec = GetRecord();
                rec.Undelete(true);
                m_recordWasDeleted = false;
                UndoRecord();
                cChangeInfo[] infos = new cChangeInfo[] { new cChangeInfo(cChangeInfo.ChangeType.ctAdded, rec.RecordType, rec.PKFieldValue) };
                m_dbase.ReportChangedInfo(infos, this.GetType().FullName);
            }
            catch (Exception ex)
            {
                cError.ProcessError(ex.Message);
            }
        }

        private void bbiSendMessage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SendMessage();
        }

        private void bbiNewTask_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateNewTask();
        }

        private void bbiNewFlag_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateNewFlag();
        }

        /// <summary>
        /// Each MRU link's Tag holds a cMRUInfo with the record type and id to open.
        /// </summary>
        public void MRUItem_Clicked(object sender, NavBarLinkEventArgs e)
        {
            cMRUInfo mru = (cMRUInfo)(e.Link.Item.Tag);
            ShowMenuItem(mru.RecordType, mru.RecordID);
        }

        /// <summary>
        /// Opens the task whose id is stored in the button's Tag, read through its string form.
        /// </summary>
        void bbi_TaskItemClick(object sender, ItemClickEventArgs e)
        {
            cDBBaseRec rec = GetRecord();

            ShowMenuItem(eRecordType.Task, ((BarButtonItem)e.Item).Tag.ToString().ToLong());
        }

        /// <summary>
        /// Opens the flag whose id is stored in the button's Tag, read through its string form.
        /// </summary>
        void bbi_FlagItemClick(object sender, ItemClickEventArgs e)
        {
            cDBBaseRec rec = GetRecord();

            ShowMenuItem(eRecordType.Flag, ((BarButtonItem)e.Item).Tag.ToString().ToLong());
        }

        /// <summary>
        /// Read-only editors ignore the pin click.
        /// </summary>
        private void bbiPinRecord_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!m_isReadOnly)
                TogglePinned();
        }

        /// <summary>
        /// Shows the current history link in bold while pinned and in regular type otherwise,
        /// keeping the font's name and size.
        /// </summary>
        private void bbiPinRecord_DownChanged(object sender, ItemClickEventArgs e)
        {
            if (m_navHistoryBar != null)
            {                
                NavBarItemLink nbil = GetCurrentNavBarItemLink(!this.bbiPinRecord.Down);
                if (nbil != null && nbil.Item != null)
                    nbil.Item.Appearance.Font = new System.Drawing.Font(nbil.Item.Appearance.Font.Name, nbil.Item.Appearance.Font.Size, this.bbiPinRecord.Down ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
            }
        }
        #endregion

        #region Picture Edit
        /// <summary>
        /// The picture context menu and its items forward to the layout helper's handlers of the
        /// same names.
        /// </summary>
        void cmsPictureEdit_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            m_layoutHelper.cmsPictureEdit_Opening(sender, e);
        }

        private void miPicEditAcquire_Click(object sender, EventArgs e)
        {            
            m_layoutHelper.miPicEditAcquire_Click(sender, e);
        }

        private void miPicEditOpen_Click(object sender, EventArgs e)
        {            
            m_layoutHelper.miPicEditOpen_Click(sender, e);
        }

        private void miPicEditDelete_Click(object sender, EventArgs e)
        {            
            m_layoutHelper.miPicEditDelete_Click(sender, e);
        }

        private void miPicEditCopy_Click(object sender, EventArgs e)
        {            
            m_layoutHelper.miPicEditCopy_Click(sender, e);
        }
        #endregion

        /// <summary>
        /// After confirmation, marks each matching flag on this record with the value 64 and saves
        /// it. Each save is reported on its own, and flags and tasks are rewritten at the end.
        /// </summary>
        private void bbiFlagsRemoveAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (cError.ShowQuestion("Are you sure you want to remove all flags from this record?") != DialogResult.Yes)
                return;
            // Selects FLAGID from FLAGFLAG for flags whose Flag PK-index field equals this
            // record's PK, whose FLAGPROPERTIES equals "0" and whose 64 bit is clear.
            QueryXParam qxp = new QueryXParam(m_dbase, "FLAGFLAG", "FLAGID");
            qxp.AddParamInfo(m_dbase.GetPKIndexField(eRecordType.Flag), m_records[0].PKFieldValue);
            qxp.AddParamInfo("FLAGPROPERTIES", "0", StrComp.ctEqual, LogicOp.ctNone);
            qxp.AddAdditionalSQL("FLAGPROPERTIES & 64 = 0");
            qxp.OpenQuery();
            for (int i = 0; i < qxp.RecordCount; i++)
            {
                qxp.RecordNumber = i;
                // Rows whose FLAGPROPERTIES reads as true are skipped.
                if (!cTypeConvertor.GetDBBool(qxp.FieldValue("FLAGPROPERTIES")))
                {
                    cFlage f = new cFlage(m_dbase,qxp.FieldValue("FLAGID").ToLong());
                    // Setting 64 sets the bit that the query filters out, so these flags do not
                    // match on a later run.
                    f.FlagProperties = 64;
                    f.SaveRecord();
                    cChangeInfo[] infos = new cChangeInfo[] { new cChangeInfo(cChangeInfo.ChangeType.ctChanged, eRecordType.Flag, f.PKFieldValue) };
                    m_dbase.ReportChangedInfo(infos, this.GetType().FullName);
                }
            }
            WriteFlagsTasks();
        }

        #region RibbonControl

        /// <summary>
        /// Makes the navigation history container the only visible control among its parent's
        /// children. Nothing happens if the bar, its container or the parent is missing.
        /// </summary>
        private void ribbonControl1_ApplicationButtonDoubleClick(object sender, EventArgs e)
        {
            if (m_navHistoryBar != null && m_navHistoryBar.ControlContainer != null && m_navHistoryBar.ControlContainer.Parent != null)
            {
                foreach (Control c in m_navHistoryBar.ControlContainer.Parent.Controls)
                    c.Visible = c == m_navHistoryBar.ControlContainer;
            }
        }
        #endregion

        #region print screen stuff

        /// <summary>
        /// Rebuilds the layout backup entries each time the Print menu opens. Any error is
        /// swallowed, so the menu still opens.
        /// </summary>
        private void bsiPrint_Popup(object sender, EventArgs e)
        {
            try
            {
                LayoutHelper.Update();
                LayoutHelper.ShowPrintPreview = false;
                m_popupLayoutBackups.ItemLinks.Clear();
                foreach (string s in LayoutHelper.BackupPrintLayouts())
                    m_popupLayoutBackups.ItemLinks.Add(new BarButtonItem(this.ribbonControl1.Manager, s));
            }
            catch { }
        }

        /// <summary>
        /// Previews the loaded preview layout, or "Patient Card" when none is loaded.
        /// </summary>
        private void bbiPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            LayoutHelper.ShowPrintPreview = true;
            LayoutHelper.ShowPreview(LayoutHelper.LoadedPreviewLayout != null ? LayoutHelper.LoadedPreviewLayout.XMLRawFileNameOrString : "Patient Card", false);
        }

        /// <summary>
        /// Errors while printing the screen are swallowed.
        /// </summary>
        private void bbiPrintScreen_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.PrintThisScreen();
            }
            catch { }
        }
        #endregion

        private void ribbonPageGroup4_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e)
        {
        }

        #region Local Backup and Restore of layouts
        private void bbiBackupLayoutNow_ItemClick(object sender, ItemClickEventArgs e)
        {
            LayoutHelper.BackupLayoutNow();
        }

        private void bbiRestoreOriginalLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            LayoutHelper.RestoreOriginalLayout();
        }

        /// <summary>
        /// Restores the backup named by the clicked item's caption.
        /// </summary>
        private void bbiRestoreLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            LayoutHelper.RestoreLayoutBackup(e.Item.Caption);
        }
        #endregion


        /// <summary>
        /// Returns a new empty array on every read.
        /// </summary>
        public static string[] ScriptEvents { get { return new string[] { }; } }

        private void bbiScriptEditor_ItemClick(object sender, ItemClickEventArgs e)
        {
            LayoutHelper.LaunchScriptEditor();
        }

        /// <summary>
        /// Returns true without locking for new records and for any type other than Patient and
        /// Staff. For those two, when m_recLock.Repaired is false, the editor is made editable.
        /// Otherwise m_recLock.Show decides. True enables the controls, clears the lock's
        /// description and IPAddress, and saves the lock unless it is a mock, then returns true.
        /// False makes the editor read-only and returns false.
        /// </summary>
        private bool GetRecordLock()
        {
            if (m_isNewRecord)
                return true;
            switch (this.RecordType)
            {
                case eRecordType.Patient:
                case eRecordType.Staff:
                    {
                        if (!m_recLock.Repaired)
                            this.EnableDisableControlsForRecordLock(true);
                        else
                        {
                            if (m_recLock.Show(this))
                            {
                                this.EnableDisableControlsForRecordLock(true);
                                m_recLock.SetLockDescription("");
                                m_recLock.IPAddress = null;
                                // A failed save only warns; the editor stays editable and true is
                                // still returned.
                                if (!m_recLock.IsMock && !m_recLock.Save())
                                    cError.ShowWarning("Record Locked - Unable to save.", "Attention");
                                return true;
                            }
                            else
                            {
                                this.EnableDisableControlsForRecordLock(false);
                                return false;
                            }
                        }
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Read-only mirrors the lock state, and ResetInterface then reapplies the ribbon
        /// visibility.
        /// </summary>
        protected virtual void EnableDisableControlsForRecordLock(bool Enable)
        {
            m_isReadOnly = !Enable;
            ResetInterface();
        }

        private void ReleaseRecordLock()
        {
            m_recLock.ReleaseAndDelete();
        }

        /// <summary>
        /// After confirmation, releases and deletes the lock, hides the locked panel and makes the
        /// editor editable without taking a new lock.
        /// </summary>
        private void lbLockOverride_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (cError.ShowQuestion("Are you sure you wish to release the record lock?", "Release Lock") == DialogResult.Yes)
            {
                m_recLock.ReleaseAndDelete();
                pnlLocked.Visible = false;
                EnableDisableControlsForRecordLock(true);
            }
        }

        /// <summary>
        /// Tries for the lock again and, on success, makes the editor editable and hides the locked
        /// panel. On failure GetRecordLock has already made the editor read-only.
        /// </summary>
        private void lbLockRetest_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (GetRecordLock())
            {
                EnableDisableControlsForRecordLock(true);
                pnlLocked.Visible = false;
            }
        }

        /// <summary>
        /// Hides the "Still locked." label; the timer's interval is 3000 ms.
        /// </summary>
        private void timerHideLabel_Tick(object sender, EventArgs e)
        {
            lbLockStillLocked.Visible = false;
        }
    }
}
