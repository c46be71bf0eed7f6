/*
 * Hosts a layout designer. The form's layout control is handed to a cLayoutHelper, and the ribbon
 * buttons forward to it to add fields, save, back up, restore or close. The form enters design
 * mode on its first Shown event and switches between design and preview through SetFormMode. On
 * closing, it either lets the helper cancel the close or saves the layout and leaves design mode.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using ZenleVo;
using CO_DB;


namespace ClinicOffice
{
    public partial class frmFormDesign : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Owns the layout logic for layoutControl1; the ribbon handlers below call into it.
        /// </summary>
        private cLayoutHelper m_layoutHelper;
        private cDBBaseRec m_customRec;
        /// <summary>
        /// Set on the first Shown event, so design mode is entered automatically only once.
        /// </summary>
        private bool in_routine = false;
        private PopupMenu m_popupLayoutBackups;
        private BarButtonItem m_bbiBackupLayoutNow;

        public frmFormDesign()
        {
            InitializeComponent();

            // Set Layout Control
            m_layoutHelper = new cLayoutHelper(layoutControl1);
            // When the helper's customization window closes, the ribbon is switched to show
            // Preview as the pressed mode.
            m_layoutHelper.OnCustomizationFormClosed += new EventHandler(m_layoutHelper_OnCustomizationFormClosed);

            // The two menu fields are passed by reference so the call can create and return the
            // backup popup menu and its button.
            cVariousMethods.BackupLayoutFileAndAddMenu("frmPatientNote", ref m_popupLayoutBackups, ref m_bbiBackupLayoutNow);
        }

        public string FormTableName
        {
            set
            {
                // Write-only: the table name is passed to the helper and not kept on the form.
                m_layoutHelper.SetFormTableName(value);
            }
        }

 
        #region ShownOnce

        private void frmFormDesign_Shown(object sender, EventArgs e)
        {
            if (!in_routine)
            {
                in_routine = true;

                SetFormMode(true);
            }

        }

        #endregion

        #region FormHandlers

        private void frmFormDesign_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the close did not come from the user, the helper's SendCloseMessages decides, and
            // a true result cancels the close. A user close saves the layout first and then leaves
            // design mode.
            if (!m_layoutHelper.UserClosingForm)
            {
                if (m_layoutHelper.SendCloseMessages())
                    e.Cancel = true;
            }
            else
            {
                m_layoutHelper.SaveLayout();
                SetFormMode(false);
            }
        }

        private void m_layoutHelper_OnCustomizationFormClosed(object sender, EventArgs e)
        {
            // Design and Preview share GroupIndex 1, so they act as one pair of check buttons;
            // both are set here to keep the ribbon in step with the helper.
            bbiDesignMode.Down = false;
            bbiPreviewMode.Down = true;
        }

       
        #endregion

        private void SetFormMode(bool Designing)
        {
            m_layoutHelper.DesignMode = Designing;
            // The button change sits between BeginUpdate and EndUpdate so the layout control
            // refreshes once.
            layoutControl1.BeginUpdate();
            if (Designing)
            {
                // Design mode
                this.bbiDesignMode.Down = true;

            }
            else
            {
                // Non-design mode
                this.bbiPreviewMode.Down = true;
            }
            layoutControl1.EndUpdate();
            
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.BringToFront();
            // The status bar is shown only in preview mode.
            ribbonStatusBar1.Visible = !Designing;
        }

        // Ribbon
        private void bbiDesignMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The wait cursor covers the mode switch and is reset to the default afterwards.
            this.Cursor = Cursors.WaitCursor;
            SetFormMode(true);
            this.Cursor = null;
        }

        private void ribbonPageGroup3_CaptionButtonClick(object sender, DevExpress.XtraBars.Ribbon.RibbonPageGroupEventArgs e)
        {
            m_layoutHelper.FormatLayoutItems();
        }

        private void bbiBackupLayoutNow_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Asks the helper to back up the current layout right away.
            m_layoutHelper.BackupLayout(true);
        }

        private void bbiRestoreLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.RestoreLayout();
        }

        private void bbiPreviewMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            SetFormMode(false);
            this.Cursor = null;
        }

        private void bbiDesignSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_layoutHelper.SaveLayout();
        }

        private void bbiDesignCustomListEditor_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the custom record's editor on that record's own ID.
            m_customRec.EditRec(m_customRec.RecID);
        }

        private void TestCount()
        {
            cBaseInt c = new cBaseInt(cGlobals.DBConn);
            Int64 count = c.GetCountInt64("pp_payments_item", "payment_id>0");

        }

        private void bbiAddTextField_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each Add field button asks the helper to add one field of its type to the layout.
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

        private void bbiClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closing is left to the helper, and FormClosing then checks the helper's
            // UserClosingForm flag.
            m_layoutHelper.CloseForm();
        }
 
    }
}
