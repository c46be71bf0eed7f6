/*
 * Base dialog for small record editors: subclasses move data between their controls and the shared
 * Record through WriteCtrlsToRec and ReadCtrlsFromRec, and the base class handles loading, saving,
 * deleting and record locking around those calls. Record must be assigned before LoadRecord,
 * NewRecord, setRecordType or any lock call, because each uses it without a null check. LoadRecord
 * can take a lock or, if another user holds one, raise the locked panel through IsRecLocked. From
 * there the user can retest the lock or override it. Every close path (OK, Cancel, Delete,
 * MyClose) sets m_closingMode first and then goes through FormClosing. In a live release,
 * FormClosing releases the lock and sets Record to null.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CO_DB;

namespace ClinicOffice
{
    public partial class frmMiniEditorBase : DevExpress.XtraEditors.XtraForm, IEditorBase, IChangeObserver
    {
        protected eEditorType m_editorType;        // editor type
        public cDBBaseRec Record;
        protected bool m_dataChanged;				// indicates if data was changed
        /// <summary>
        /// Set by btOK_Click, btCancel_Click, DeleteRecord and MyClose just before Close(), so the
        /// closing handlers can tell why the form is closing.
        /// </summary>
        protected eFormCloseMode m_closingMode;	// special status indicating form closing reason
        protected bool m_isNewRecord;					// indicates if this is a new patient record
        protected bool m_isReadOnly;					// indicates if the editor is read-only
        protected eRecordType m_recordType;

        /// <summary>
        /// Mirrors the last EnableAllControls call: true after EnableAllControls(false), false
        /// after EnableAllControls(true).
        /// </summary>
        private bool m_allControlsDisabled;

        /// <summary>
        /// Set in GetRecordLock only when no other user holds the lock, and cleared in
        /// ReleaseRecordLock.
        /// </summary>
        private cRecLock m_recLock;
        /// <summary>
        /// Backing field for IsRecLocked; LoadRecord reads it to skip the editability check while
        /// the record is locked.
        /// </summary>
        private bool m_isRecLocked;

        public frmMiniEditorBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caption bar, its divider and the buttons take the form's edges before the editor's own
        /// panels fill the rest; the caption shows the record.
        /// </summary>
        private void frmMiniEditorBase_Load(object sender, EventArgs e)
        {
            captionBar1.Dock = DockStyle.Top;
            pnlBottom.SendToBack();
            pnlDivider.SendToBack();
            // SendToBack moves a control to the end of the z-order, and those controls are docked
            // first. Sending captionBar1 back last puts it at the very top, with pnlDivider under
            // it and pnlBottom at the bottom edge.
            captionBar1.SendToBack();
            captionBar1.Text = CurrentRecordDesc;
        }



        private void frmMiniEditorBase_Shown(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Runs for every close path. The close check comes first, and the record lock is released
        /// after it.
        /// </summary>
        private void frmMiniEditorBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            OnFormCanClose(e);

            // release the lock
            ReleaseRecordLock();
        }

        private void frmMiniEditorBase_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        protected void SetHeader( String CaptionText )
        {
            captionBar1.Text = CaptionText ;
        }

        protected void SetIcon( PSImages.cImageManager.ImageIndex ImgIdx )
        {
            // Replaces the caption icon with the shared image manager's bitmap for the given
            // index.
            captionBar1.CaptionIcon = PSImages.cImageManager.GetInstance().GetImage( ImgIdx );
        }


        /// <summary>
        /// Subclasses override this to veto closing; the base always allows it.
        /// </summary>
        protected virtual bool MyOnFormCanClose()
        {
            return(true);
        }

        // create a button and add to the taskbar
        protected DevExpress.XtraEditors.SimpleButton AddButton( String Text, PSImages.cImageManager.ImageIndex ImgIndex )
        {
            return(  null );
        }

        private void frmMiniEditorBase_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Read-only view of m_editorType. SaveRecord and btOK_Click use that value to choose which
        /// validation message to show.
        /// </summary>
        public eEditorType EditorType
        {
            get { return( m_editorType ); }
        }

        public long id
        {
            get
            {
                return( 0 );
            }
        }


        /// <summary>
        /// Saves the form's state into the database through Record. A 10-second watchdog timer runs
        /// for the whole call, and each exit path stops it, including validation failure, a Cancel
        /// conflict result, a failed SaveRecord and an exception. If the timer fires first, an
        /// error is shown and the application exits.
        /// </summary>
        public virtual void SaveRecord()
        {
            // setup a timer to catch lockups
            Timer t = new System.Windows.Forms.Timer();
            // 10000 ms, which is 10 seconds.
            t.Interval = 10000;
            t.Tick += delegate(Object s2, EventArgs e2) {
                t.Stop();
                XtraMessageBox.Show("Save failed to complete in time", "This program has locked up", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                Application.Exit();
            };
            t.Start();

            // validate just in case
            if (this.Controls.Validate() == false)
            {
                // Patient editors get a fixed message about start and end dates; other editors get
                // a generic invalid-data message.
                if (m_editorType == eEditorType.Patient)
                {
                    XtraMessageBox.Show("Please select a start date and end date before saving", "Input data not valid",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    t.Stop();
                    return;
                }
                else
                {
                    var ct = GetNextControlWithError(new Control());
                    XtraMessageBox.Show("Cannot save - data not valid", "Input data not valid", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    ct = GetNextControlWithError(new Control());
                    t.Stop();
                    return;
                }
            }

            // Validation has passed here. Controls are written into Record before the conflict
            // check, so the check sees the edited values.
            try
            {
                // write out the ctrls_toRec
                WriteCtrlsToRec();

                // verify the record can be saved
                eConflictResolution Res = CheckRecordConflict(Record) ;
                if( Res  == eConflictResolution.Cancel )
                {
                    t.Stop();
                    return;
                }

                // if overiting an existing record - write it to the log files for recovery
                if( Res == eConflictResolution.Overwrite )
                {
                    // load the old record
                    Record.Id = id;
                    Record.Load();

                    // save the old entry to recovery log
                    SaveRecoveryInfoBeforeOverWrite(Record);
                    Record.ClearDBChangedFlag();
                }

                // setup record modified information
                Record.CurAttributes.DateModified = DateTime.Now;
                Record.CurAttributes.ModifiedUserId = cDBConnector.GetUtils().GetCurrentUserNumber();

                // write out the record
                if (Record.SaveRecord() == false)
                {
                    cDBConnector.GetUtils().ShowErrorMessage("Record was unable to be updated."); ;
                    t.Stop();
                    return;
                }

                // tell everybody about it
                SendChangeNotifications();
                ClearModified();
                Record.ClearDBChangedFlag();

                t.Stop();
            }
            catch (System.Exception ex)
            {
                CO_DB.cDBConnector.GetUtils().ShowErrorMessage(ex.Message);
                t.Stop();
            }
        }

        private eConflictResolution CheckRecordConflict(cDBBaseRec Rec)
        {
            return eConflictResolution.Cancel;
        }

        /// <summary>
        /// Inserts Record as a new row. Creation and modification stamps are set to now and to the
        /// current user, then Add runs. After that the lock is taken, the caption is refreshed,
        /// observers are notified and the change flags are cleared. The editor ends in read-only
        /// mode, so OK and Delete are disabled.
        /// </summary>
        public virtual void NewRecord()
        {
            WriteCtrlsToRec();
            Record.CurAttributes.DateModified = DateTime.Now;
            Record.CurAttributes.ModifiedUserId = cDBConnector.GetUtils().GetCurrentUserNumber();
            Record.CurAttributes.DateModified = DateTime.Now;
            Record.CurAttributes.ModifiedUserId = cDBConnector.GetUtils().GetCurrentUserNumber();
            Record.CurAttributes.DateCreated = DateTime.Now;
            Record.CurAttributes.CreatedUserId = cDBConnector.GetUtils().GetCurrentUserNumber();
            Record.Add();

            // get the lock and setup the unique identifier
            GetRecordLock();

            // redraw the header
            captionBar1.Text = CurrentRecordDesc;

            // and tell people we changed
            SendChangeNotifications();

            ClearModified();

            Record.ClearDBChangedFlag();

            SetupAsReadOnly();
        }

        #region IEditorBase Members

        public virtual string CurrentRecordDesc
        {
            get
            {
                return( null );
            }
        }

        #endregion

        /// <summary>
        /// Sets Record.Id and loads the record, taking a lock first only when the connection allows
        /// concurrent access. A load failure is shown as a message, but the controls are still
        /// filled from Record and the change flags are cleared. If the record is locked by someone
        /// else the method returns early, so the locked panel is shown and the read-only setup is
        /// skipped. Otherwise, a record the utilities report as not editable is set read-only.
        /// </summary>
        public virtual void LoadRecord(long id)
        {
            // setup the record
            Record.Id = id;

            // load the record
            try
            {
                // get the record lock
                if( cDBConnector.GetConnection().ConcurentRecordAccessEnabled() == true )
                {
                    GetRecordLock();
                }

				Record.Load() ;
            }
            catch( Exception Ex )
            {
                cDBConnector.GetUtils().ShowErrorMessage( Ex.Message );
            }

            ReadCtrlsFromRec() ;
            captionBar1.Text = CurrentRecordDesc;
            ClearModified();
            Record.ClearDBChangedFlag();

            if (m_isRecLocked == true)
            {
                return;
            }


            // see if editing is available
            if( cDBConnector.GetUtils().IsRecordEditable(Record.RecordType, Record.Id) == false )
            {
                SetupAsReadOnly();
            }
        }

        /// <summary>
        /// Deletes only after the user says Yes. If the stored record changed since this editor
        /// loaded it, the user must confirm again, and No aborts. After the security check and the
        /// delete, m_closingMode becomes fmDelete and observers are notified before Close runs,
        /// which then releases the lock.
        /// </summary>
        protected virtual void DeleteRecord()
        {
            if( cDBConnector.GetUtils().ShowQuestionMessage( "Are you sure you want to delete this record?" ) == System.Windows.Forms.DialogResult.Yes )
            {
                // check the record has not been changed
                if( cDBConnector.GetUtils().HasRecordBeenModified( Record.RecordType, Record.Id ) == true)
                {
                    System.Windows.Forms.DialogResult Res = cDBConnector.GetUtils().ShowQuestionMessage
                        ( "This record has been modified since it has been edited here. " + 
                        " Do you wish to overwrite anyway?");

                    if( Res == System.Windows.Forms.DialogResult.No )
                        return ;
                }


                cDBConnector.GetUtils().AssertUpdateSecurity();
                Record.Delete();

                m_closingMode = eFormCloseMode.fmDelete;
                cDBConnector.GetUtils().SendChangedDataNotification();
                Close();
            }
        }

        public virtual void ExecuteCommand( object CommandObj ) 
        {
        }

        /// <summary>
        /// Sets the read-only flag, adds the " (Read-only)" caption description and disables OK and
        /// Delete. Cancel stays usable so the dialog can still be closed.
        /// </summary>
        public virtual void SetupAsReadOnly()
        {
            m_isReadOnly = true ;
            captionBar1.Description = " (Read-only)";
            MakeAllReadOnly( this );

            this.btOK.Enabled = false ;
            this.btDelete.Enabled = false;
        }

        /// <summary>
        /// Walks every nested control depth-first from ctrl.
        /// </summary>
        private void MakeAllReadOnly( Control ctrl )
        {
            foreach( Control cc in ctrl.Controls )
            {
                MakeAllReadOnly( cc );
            }
        }

        protected virtual void WriteCtrlsToRec()
        {

        }

        protected virtual void ReadCtrlsFromRec()
        {
        }

        protected virtual void ClearModified()
        {
        }

        public virtual void OnChangeNotification( cChangeInfo [] Infos ) 
        {
        }

        protected virtual void OnFormShown()
        {
        }

        /// <summary>
        /// The base always reports Patient; subclasses override it for their own record type.
        /// </summary>
        public virtual eRecordType RecordType
        {
            get
            {
                return(eRecordType.Patient);
            }
        }

        /// <summary>
        /// Keeps m_recordType and Record.RecordType equal; Record must already exist.
        /// </summary>
        protected void setRecordType( eRecordType value)
        {
            m_recordType = value;
            Record.RecordType = value;
        }

        public virtual void SetupValuesFromString( String Values )
        {
        }

        /// <summary>
        /// With no Record the caption is cleared; otherwise it shows DateModified in the current
        /// culture's default format.
        /// </summary>
        protected void UpdateStatusBar()
        {
            if (Record == null)
            {
                lbStatusBar.Caption = "";
                return;
            }

            lbStatusBar.Caption = "Last modified: " + Record.CurAttributes.DateModified.ToString();
        }

        /// <summary>
        /// True when the form flagged a change itself or when Record reports pending changes. The
        /// second check needs Record to be non-null.
        /// </summary>
        public virtual bool DataChanged
        {
            get
            {
                if( m_dataChanged == true )
                    return (true);
                else 
                    return( Record.IsSetToSave() );
            }
        }

        /// <summary>
        /// Validates in the same way as SaveRecord and stays open on failure. On success it only
        /// copies the controls into Record and closes with DialogResult.OK; this handler writes
        /// nothing to the database.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (Controls.Validate() == false)
            {
                if (m_editorType == eEditorType.Patient)
                {
                    XtraMessageBox.Show("Please select a start date and end date before saving", "Input data not valid",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    var ctrl = GetNextControlWithError(new Control());
                    XtraMessageBox.Show("Please correct highlighted data and re-save.", "Input data not valid", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    ctrl = GetNextControlWithError(new Control());
                }
                return; 
            }

            WriteCtrlsToRec();
            m_closingMode = eFormCloseMode.fmOK;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            m_closingMode = eFormCloseMode.fmCancel;
            Close();
        }


        private void btDelete_Click(object sender, EventArgs e)
        {
            DeleteRecord();
        }

        /// <summary>
        /// Lets outside code close the editor with a chosen mode, which the closing handlers then
        /// see in m_closingMode.
        /// </summary>
        public void MyClose(eFormCloseMode aClosingMode)
        {
            m_closingMode = aClosingMode;
            Close();
        }

        #region Control enabling management

        // forces the disable of all controls - can be re-enabled with the auxilary functions
        protected void EnableAllControls(bool Value)
        {
            // Enables or disables the whole control tree starting at this form, then records the
            // state in m_allControlsDisabled.
            EnableAllControlsBase(this, Value);

            m_allControlsDisabled = Value == false;
        }

        protected bool AllControlsDisabled
        {
            get { return (m_allControlsDisabled); }
        }

        #endregion

        protected virtual void UpdateControls()
        {
            // default behavior is to do nothing
        }

        #region Record locking

        /// <summary>
        /// Demo builds skip locking: controls are enabled and the record is marked unlocked. A
        /// record with Id -1 is left alone. If another user already holds the lock, only the locked
        /// panel is raised. Otherwise a cRecLock is kept in m_recLock, and controls, OK and Cancel
        /// are re-enabled for editing.
        /// </summary>
        private void GetRecordLock()
        {
            // don't lock records in the demo version
            if (cDBConnector.GetConnection().IsLiveRelease() == false)
            {
                EnableAllControls(true);
                IsRecLocked = false;
                return;
            }

            if (Record.Id == -1)
            {
                return;
            }

            // see if somebody else has locked this sucka already!
            if (cDBConnector.GetUtils().IsRecordLocked(Record.RecordType, Record.Id) == true)
            {
                IsRecLocked = true;
                return;
            }

            // get the lock
            m_recLock = new cRecLock(Record.RecordType, Record.Id);
            IsRecLocked = false;
            EnableAllControls(true);
            UpdateControls();

            btOK.Enabled = true;
            btCancel.Enabled = true;
            btCancel.Text = "&Cancel";
        }

        /// <summary>
        /// True raises pnlLocked, hides OK and Delete and relabels Cancel as Close; false does the
        /// reverse. Both branches then call OnLockedPanelToggled so subclasses can react.
        /// </summary>
        protected bool IsRecLocked
        {
            set
            {
                if (value == true)
                {
                    // Creates the window handle when it does not exist yet, so the z-order change
                    // also happens when LoadRecord finds a lock before the form has been shown.
                    if (IsHandleCreated == false)
                    {
                        CreateHandle();
                    }
                    pnlLocked.BringToFront();

                    btOK.Visible = false;
                    btDelete.Visible = false;
                    btCancel.Text = "&Close";
                    m_isRecLocked = true;
                }

                else
                {
                    btOK.Visible = true;
                    btDelete.Visible = true;
                    btCancel.Text = "&Cancel";
                    pnlLocked.SendToBack();
                    m_isRecLocked = false;
                }
                this.OnLockedPanelToggled();
            }

            get { return (m_isRecLocked); }
        }

        protected virtual void OnLockedPanelToggled()
        {
        }

        /**
         * Release this record lock
         */
        private void ReleaseRecordLock()
        {
            // don't unlock records in the demo version
            if (cDBConnector.GetConnection().IsLiveRelease() == false)
            {
                return;
            }

            m_recLock = null;
            IsRecLocked = false;

            // really release it
            if (cDBConnector.GetUtils().IsRecordLocked(Record.RecordType, Record.Id) == true)
            {
                 cDBConnector.GetConnection().SetRecordLock(Record, false);
            }

            Record = null;
        }

        /// <summary>
        /// Hides the lock hints and applies the read-only setup, which sets the flag and caption
        /// and disables OK and Delete. The buttons are then made visible and enabled again. This
        /// order leaves the read-only caption in place while still allowing OK and Delete. The
        /// description is changed to say the lock remains.
        /// </summary>
        private void lbLockOverride_Click(object sender, EventArgs e)
        {
            lbLockStillLocked.Visible = false;
            lbLockOverride.Visible = false;
            lbLockRetest.Visible = false;
            label1.Visible = false;

            EnableAllControls(true);
            SetupAsReadOnly();

            IsRecLocked = false;
            lbLockDescription.Text = "The Lock is still in place.";

            btOK.Visible = true;
            btDelete.Visible = true;
            btOK.Enabled = true;
            btCancel.Enabled = true;
        }

        /**
         * Retest the Lock - forces the BDE to see if the record is still locked
         */
        private void lbLockRetest_Click(object sender, EventArgs e)
        {
            if (cDBConnector.GetConnection().SetRecordLock(Record, true) == false)
            {
                GetRecordLock();
            }
        }

        #endregion
    }
}
