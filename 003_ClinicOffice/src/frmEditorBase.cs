/*
 * Base ribbon form for record editors. Subclasses override the virtual record members and the MyOn
 * hooks, which the constructor wires to the form's Load, Shown, FormClosing and FormClosed events.
 * MyOnFormLoad clears the on-screen flag and the Shown handler sets it. SetVisibleCore reads that
 * flag to run MyOnFormShownFirstTime before a first show, and to run MyOnFormShown again when a
 * hidden form is shown later. Closing asks MyOnFormCanClose unless ForceClose is set, saving
 * disposes the form unless CanRecycle is set, and static helpers map a record type to an image, a
 * colour and a word.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using CO_Plugin;
using CO_DB;
using PSTaskDialog;

using ZenleVo;

namespace ClinicOffice
{
    public partial class frmEditorBase : DevExpress.XtraBars.Ribbon.RibbonForm, IEditorBase
    {
        protected eEditorType   m_editorType;
        protected bool          m_dataChanged;
        protected bool          m_forceClose;
        /// <summary>
        /// False by default, so SaveRecord disposes the form after saving; when it is set, the
        /// editor stays alive after a save.
        /// </summary>
        protected bool          m_canRecycle;
        public int LastUsed=0;
        protected bool   m_isHiding=false;
        private System.ComponentModel.IContainer components;


        public virtual    eEditorType EditorType   {
                          get { return m_editorType;}
                          }
        /// <summary>
        /// Defaults for an editor with no record: type Unknown, id -1 and an empty description.
        /// Subclasses override them.
        /// </summary>
        public virtual    eRecordType RecordType   {
                          get { return eRecordType.Unknown;}
                          }
        public virtual    long          id         { 
                          get { return -1;}
                          }
        public virtual    string          CurrentRecordDesc { 
                          get { return "";}
                          }

        public bool DataChanged
        {
        get { return false; }
        }

        private bool m_isOnScreen;
        protected bool IsOnScreen      { get { return m_isOnScreen;}
            }
        /// <summary>A record has been loaded (the finance editors ask the editors open on the screen).</summary>
        public virtual bool isAfterLoadRecord { get { return false; } }
        /// <summary>The value of the record's field; Default when there is none.</summary>
        public virtual object GetValue(string Field, object Default) { return Default; }

        public virtual void NewRecord()
             {
             }
        public virtual void LoadRecord(long id)
            {
            }
        /// <summary>
        /// Clears the changed flag and, unless CanRecycle is set, disposes the form, so callers
        /// must not use a non-recyclable editor after saving it.
        /// </summary>
        public virtual void SaveRecord()
            {
            m_dataChanged=false;
            if (!m_canRecycle) Dispose();
            }

        public bool ForceClose
            {
            get {return m_forceClose;}
            set { m_forceClose=value;}
            }

        public bool CanRecycle
            {
            get { return m_canRecycle;}
            set { m_canRecycle=value;}
            }


        public frmEditorBase()
        {
            m_editorType=eEditorType.Unassigned;
            m_forceClose=false;
            m_canRecycle=false;
            Load += frmEditorBase_Load;
            Shown += frmEditorBase_Shown;
            FormClosing += frmEditorBase_FormClosing;
            FormClosed += frmEditorBase_FormClosed;
        }

        /// <summary>AlwaysSave saves before closing; AlwaysCancel closes without saving.</summary>
        public virtual void MyClose(eFormCloseMode aFormCloseMode)
            {
            if (aFormCloseMode == eFormCloseMode.AlwaysSave)
                SaveRecord();
            // SaveRecord may already have disposed the form, so Close is skipped when IsDisposed
            // is true. The close can still be vetoed by MyOnFormCanClose unless ForceClose is set.
            if (!IsDisposed)
                Close();
            }
        protected virtual void MyOnFormLoad()
            {
            // Cleared on load, so the next SetVisibleCore(true) runs MyOnFormShownFirstTime until
            // the Shown event sets the flag.
            m_isOnScreen=false;
            }
        protected virtual void MyOnFormShownFirstTime()
            {
            }
        protected virtual void MyOnFormShown()
            {
            }
        protected virtual void MyOnFormShownRecycled()
            {
            }
        protected virtual bool MyOnFormCanClose()
            {
            return (true);
            }
        protected virtual void MyOnFormHiding()
            {
            }
        protected virtual void MyOnFormClosing()
            {
            }
        public virtual void EnableForm()
            {
            }
        public virtual void DisableForm()
            {
            }
        public virtual void ExecuteCommand(object CommandObj) 
            {
            }
        public virtual void SetupValuesFromString(string Values)
            {
            }
        private void frmEditorBase_Load(object sender, EventArgs e)
        {
            MyOnFormLoad();
        }

        private void frmEditorBase_Shown(object sender, EventArgs e)
        {
            MyOnFormShown();
            // Set only after MyOnFormShown, so any later SetVisibleCore(true) counts as a show
            // after hiding.
            m_isOnScreen = true;
        }

        protected override void SetVisibleCore(bool value)
        {
            // SetVisibleCore also runs when the form is hidden. The first show runs MyOnFormShown from
            // the Shown event; a form shown again after hiding gets no Shown event, so it runs here.
            bool shownAgain = value && m_isOnScreen;
            if (value && !m_isOnScreen) MyOnFormShownFirstTime();
            base.SetVisibleCore(value);

            // Runs after base.SetVisibleCore, using shownAgain as it was taken before that call.
            if (shownAgain) MyOnFormShown();
        }

        private void frmEditorBase_FormClosing(object sender, FormClosingEventArgs e)
        {
        // Only a ForceClose set before closing skips MyOnFormCanClose; otherwise that hook can veto.
        if (m_forceClose==false)
            {
            // we havent been asked so let's raise this method
            if (MyOnFormCanClose() == false)
                {
                e.Cancel=true;      // Does not close
                }
            }
        }

        private void t_Tick(object sender, EventArgs e)
        {
            // One-shot hide: the timer is stopped, unhooked and disposed before hiding so it
            // cannot fire again, and MyOnFormHiding runs once the form is hidden. m_isOnScreen
            // stays true, so the next show runs MyOnFormShown from SetVisibleCore.
            Timer t = (Timer)sender;
            t.Stop();
            t.Tick -= new System.EventHandler(this.t_Tick);
            t.Dispose();
            base.Hide();
            MyOnFormHiding();
        }

        private void frmEditorBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Subclasses get MyOnFormClosing after the form has closed, not while the close can
            // still be cancelled.
            MyOnFormClosing();
        }
        private void frmEditorBase_Activated(object sender, EventArgs e)
            {
            
            }
        public virtual void FlashButtons(bool FlashOn) 
            {
            }

        protected override bool ProcessDialogKey(Keys keyData)
            {
            try
                {
                // Escape closes the form and reports the key as handled. MyOnFormCanClose can
                // still veto the close.
                if (keyData==Keys.Escape) 
                    {
                    Close();
                    return true;
                    }

                return (base.ProcessDialogKey(keyData));
                }
            catch (Exception exception)
                {
                // An exception, including one thrown from a closing hook, is shown through the
                // Login object's ErrorMessage, and the key then falls through to the default
                // handling.
                ClinicOffice.cAppDB.Login app=new ClinicOffice.cAppDB.Login();
                app.ErrorMessage(exception);
                }
            return (base.ProcessDialogKey(keyData));
            }


        protected void Close(DialogResult aDialogResult)
            {
            // The result is set before Close so that a caller of ShowDialog reads it.
            DialogResult=aDialogResult;
            Close();
            }

        /// <summary>
        /// Record types that are not listed, Unknown included, get the EMPTY image. Staff and
        /// Doctor share the User image.
        /// </summary>
        public static ZenleVo.cImageManager.ImageIndex GetRecordImageIndex(eRecordType RecordType)
            {
            switch(RecordType)
                {
                case eRecordType.Vehicle           : return ZenleVo.cImageManager.ImageIndex.Vehicle;
                case eRecordType.Staff             : return ZenleVo.cImageManager.ImageIndex.User;
                case eRecordType.Patient           : return ZenleVo.cImageManager.ImageIndex.Patient;
                case eRecordType.Doctor            : return ZenleVo.cImageManager.ImageIndex.User;
                case eRecordType.Company           : return ZenleVo.cImageManager.ImageIndex.Company;
                case eRecordType.MedicamentTemplate: return ZenleVo.cImageManager.ImageIndex.Prescription;
                case eRecordType.LetterTemplate    : return ZenleVo.cImageManager.ImageIndex.Edit_document;
                case eRecordType.Referral          : return ZenleVo.cImageManager.ImageIndex.Attach;
                case eRecordType.Referral_Template : return ZenleVo.cImageManager.ImageIndex.Prescription;
                case eRecordType.MedialMixer       : return ZenleVo.cImageManager.ImageIndex.Images;
                case eRecordType.Receipt           : return ZenleVo.cImageManager.ImageIndex.Dollar;
                default                            : return ZenleVo.cImageManager.ImageIndex.EMPTY;
                }
            }
        /// <summary>
        /// Staff and Doctor share the user theme colour, the three template types and Referral
        /// share one fixed RGB value, and any other type gets Firebrick.
        /// </summary>
        public static Color GetRecordColor(eRecordType RecordType)
            {
            switch(RecordType)
                {
                case eRecordType.Staff             : return cGlobals.UserThemeColor;
                case eRecordType.Doctor            : return cGlobals.UserThemeColor;
                case eRecordType.Patient           : return cGlobals.PatientThemeColor;
                case eRecordType.Company           : return cGlobals.CompanyThemeColor;
                case eRecordType.MedicamentTemplate: return Color.FromArgb(131,177,139);
                case eRecordType.Referral_Template : return Color.FromArgb(131,177,139);
                case eRecordType.LetterTemplate    : return Color.FromArgb(131,177,139);
                case eRecordType.Referral          : return Color.FromArgb(131,177,139);
                case eRecordType.MedialMixer       : return Color.FromArgb(132,177,0);
                case eRecordType.Receipt           : return Color.FromArgb(131,119,0);
                default                            : return Color.Firebrick;
                }
            }

        /// <summary>
        /// Returns lower-case words; types that are not listed give "unknown".
        /// </summary>
        public static string GetRecordDesc(eRecordType RecordType)
            {
            switch(RecordType)
                {
                case eRecordType.Staff             : return "user";
                case eRecordType.Doctor            : return "doctor";
                case eRecordType.Patient           : return "patient";
                case eRecordType.Company           : return "company";
                case eRecordType.MedicamentTemplate: return "medicament";
                case eRecordType.LetterTemplate    : return "letter";
                case eRecordType.Referral          : return "referral";
                case eRecordType.Referral_Template : return "referral template";
                case eRecordType.MedialMixer       : return "tri-mixer";
                case eRecordType.Receipt           : return "receipt";
                default                            : return "unknown";
                }
            }
    }
}
