using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using ZenleVo;
using CO_DB;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using CO_Plugin;
using System.Collections.Generic;
using ClinicOffice;

namespace ObvaNex
{
    /// <summary>
    /// Superclass of all table record editing controls
    /// </summary>
    public partial class ucClinicalBase : HostedFrame
    {
 
        #region PROTECTED FIELDS 

        /// <summary>
        /// the primary record for this control
        /// </summary>
        protected cDBBaseRec m_record;
        /// <summary>
        /// the unique type identifier (corresponding to the language tables)
        /// </summary>
        protected eRecordType m_recordType;
        /// <summary>
        /// standard layout control
        /// </summary>
        protected DevExpress.XtraLayout.LayoutControl m_layoutControl;
        /// <summary>
        /// layout helper object
        /// </summary>
        protected cLayoutHelper m_layoutHelper;
        #endregion

        #region PRIVATE FIELDS
        private bool m_isReadOnly;
        private bool m_layoutLoaded;
        protected cDBBaseRec m_customRec;
        private string m_customTableName;
        /// <summary>
        /// the field mapping used to copy columns to the custom table
        /// </summary>
        private Dictionary<string, string> m_customRecFieldMap;
        private Dictionary<string, eCustomFieldType> dicCustomFields;
        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraBars.PopupMenu popupTasks;
        protected DevExpress.XtraBars.PopupMenu popupFlags;
        private System.Windows.Forms.PictureBox imgHeader;
        private DraraTix.CaptionLabel lbHeader;
        #endregion

        #region PROPERTIES
        public cDBBaseRec Record
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_record; }
        }

        /// <summary>
        /// 0 when no record is attached.
        /// </summary>
        public long id
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return (m_record == null ? 0L : m_record.id); }
        }

        /// <summary>
        /// Null unless the control is hosted on a frmClinicalNotes.
        /// </summary>
        public frmClinicalNotes ClinicalNotesForm
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return this.ParentForm as frmClinicalNotes; }
        }

        /// <summary>
        /// Unique identifier for the type of class this instance is
        /// </summary>
        public eRecordType RecordType
        {
            [System.Diagnostics.DebuggerStepThrough()]get
            {
                return m_recordType;
            }
        }

        /// <summary>
        /// this is the name displayed at the top of the control
        /// </summary>
        public virtual string RecordName
        {
            [System.Diagnostics.DebuggerStepThrough()]get
            {
                return null;
            }
        }

        /// <summary>
        /// Image that corresponds to this image type
        /// </summary>
        public cImageManager.ImageIndex ImageIdx
        {
            [System.Diagnostics.DebuggerStepThrough()]get
            {
                return m_ImageIdx;
            }
        }

        /// <summary>
        /// Accessor to the internal layout control
        /// </summary>
        public LayoutControl LayoutControl
        {
            [System.Diagnostics.DebuggerStepThrough()]get
            {
                return m_layoutControl;
            }
        }

        /// <summary>
        /// gets the layout helper object
        /// </summary>
        public cLayoutHelper LayoutHelper
        {
            [System.Diagnostics.DebuggerStepThrough()]get
            {
                return m_layoutHelper;
            }
        }

        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Constructor - called by Visual Studio designer
        /// </summary>
        public ucClinicalBase()
        {
            // Controls start hidden, and whoever hosts them has to show them.
            this.Visible = false;
        }

        /// <summary>
        /// Set the record type
        /// </summary>
        /// <param name="Value"></param>
        protected void setRecordType(eRecordType Value)
        {
            this.m_recordType = Value;
        }
        #endregion

        #region SetupLayoutControl
        /// <summary>
        /// The helper is built from m_layoutControl, not from the control argument, so
        /// m_layoutControl must be assigned before this call. The table alias goes into the
        /// control's Tag.
        /// </summary>
        protected void SetupLayoutControl(LayoutControl control, string AliasTableName)
        {
            control.Tag = AliasTableName;
            m_layoutHelper = new cLayoutHelper(m_layoutControl);
            m_layoutHelper.OnCustomizationFormClosed += new EventHandler(m_layoutHelper_OnCustomizationFormClosed);
            m_layoutControl.LookAndFeel.ParentLookAndFeel = CO_Client.gUser.LF;
        }

        /// <summary>
        /// Reloads after the user closes layout customisation so the new layout shows current data.
        /// </summary>
        private void m_layoutHelper_OnCustomizationFormClosed(object sender, EventArgs e)
        {
            RefreshData();
        }
        #endregion

        #region interface

        #region editable property
        public bool IsReadOnly
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return m_isReadOnly; }
        }

        /// <summary>
        /// Setup the layout control(s) as read only. Override for more specific functionality
        /// </summary>
        public virtual void SetupAsReadOnly(bool Value)
        {
            m_isReadOnly = Value;
        }
        #endregion

        #region modified property
        /// <summary>
        /// Was this record modified by the user?
        /// </summary>
        public virtual bool Modified
        {
            // False when no record is attached.
            get { return (m_record == null ? false : m_record.Modified); }
        }

        /// <summary>
        /// Returns false only when the user cancels, which tells the caller to stop. Yes saves
        /// first. Subclasses that can report Modified must override RecordName, since the base
        /// value is null and ToLower would throw on it.
        /// </summary>
        public virtual bool CheckSave()
        {
            if (this.Modified)
            {
                switch (MessageBox.Show(this, "Do you want to save your changes to the " + this.RecordName.ToLower() + "?", "Save changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel: return false;
                    case DialogResult.No: return true;
                    default: this.SaveRecord(); return true;
                }
            }
            else
                return true;
        }

        /// <summary>
        /// Requires an attached record.
        /// </summary>
        public virtual void ClearModified()
        {
            m_record.Modified = false;
        }
        #endregion

        #region load/save/delete/undo/print
        /// <summary>
        /// reload data
        /// </summary>
        public virtual void LoadRecord(long id)
        {
            m_record.load(id);
        }

        public virtual void SaveRecord()
        {
            m_record.Save();
        }

        public virtual bool DeleteRecord()
        {
            // No is the default button, so pressing Enter keeps the record. Returns whether the
            // record was deleted.
            bool result = PSMessageBox.show("Are you sure you want to delete this record?", "Delete Record", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            if (result)
                m_record.Delete();
            return result;
        }

        public virtual void UndoRecord()
        {
            // The record is reverted before the modified flag is cleared. The memos are reloaded
            // last so they show the reverted values.
            m_record.reverse();
            m_record.Modified = false;
            LoadMemos();
        }

        public virtual void PrintRecord()
        {
            cReportArgs ca = new cReportArgs(eReportType.TreatmentPlanView);
            ca.cols = new DevExpress.XtraGrid.Columns.GridColumn[3];
            ca.ds = new System.Data.DataSet();
            // The report gets its own copy of the record table. The person id is read from its
            // first row, so an empty table throws here.
            ca.ds.Tables.Add(m_record.tbl.Copy());
            ca.per_id = Convert.ToInt64(ca.ds.Tables[0].Rows[0][cPer.field.PerID]);
            ca.per_id_field = "per_id";

            // The WHERE clause is added only when the filter is non-empty.
            string filter = ca.GetSQLFilter();
            if (filter.Length > 0)
                ca.sqlOrderBy += "WHERE " + filter + " ";
            ca.sqlOrderBy += "ORDER BY ";
            cReports.Print(ca);
        }

        /// <summary>
        /// update caption bar and status bar
        /// </summary>
        public virtual void UpdateCaptionAndStatus()
        {
            CO_Client.gUser.CaptionBarText = this.RecordName;
            CO_Client.gUser.CaptionBarImageIndex = (int)this.ImageIdx;
            CO_Client.gUser.DisplayStatus(m_record);
        }

        /// <summary>
        /// Display caption information about this control
        /// </summary>
        public void ResetInterface()
        {
            UpdateCaptionAndStatus();
        }

        /// <summary>
        /// Implement this event for any control that is started on startup. This
        /// function is called after application startup completes, so AppEvent.OnIdle will never be
        /// called until this function is called
        /// </summary>
        public virtual void OnMount()
        {
        } 
  
        /// <summary>
        /// Implement this event for any control that cleans up when a custom object is unmounted.
        /// This function may be called even when the control is not mounted, and may be called more
        /// than once in a session
        /// </summary>
        public virtual void OnUnMount()
        {
        }
        #endregion

        #endregion

        #region custom table

        /// <summary>
        /// get the record for the custom table
        /// </summary>
        public cDBBaseRec CustomRec
        {
            get { return m_customRec; }
        }

        /// <summary>
        /// get the table name
        /// </summary>
        public string CustomTableName
        {
            get { return m_customTableName; }
        }

        /// <summary>
        /// FieldMap is a flat list of pairs, source then target: {"a","x","b","y"} maps a to x and
        /// b to y. A repeated source keeps its last target. An odd length throws on the final ++i.
        /// </summary>
        protected void SetupCustomTable(string TableName, string[] FieldMap)
        {
            this.m_customTableName = TableName;
            m_customRecFieldMap = new Dictionary<string, string>();

            for (int i = 0; i < FieldMap.Length; i++)
            {
                if (m_customRecFieldMap.ContainsKey(FieldMap[i]))
                    m_customRecFieldMap.Remove(FieldMap[i]);
                m_customRecFieldMap.Add(FieldMap[i], FieldMap[++i]);
            }

            // m_record must already be set, since the custom record links to it.
            LoadCustomRec();
        }

        private void LoadCustomRec()
        {
            m_customRec = new cDBBaseRec(m_customTableName);
            // Copies both forwards and backwards through the field map.
            m_customRec.StateTemplate.FieldMap = m_customRecFieldMap;
            m_customRec.StateTemplate.CopyForwards = true;
            m_customRec.StateTemplate.CopyBackwards = true;
            m_customRec.StateTemplate.Penetrate = false;
            m_customRec.LinkRecord(m_record);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
