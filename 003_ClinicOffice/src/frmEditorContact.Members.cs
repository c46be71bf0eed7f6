using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ZenleVo;

namespace ClinicOffice
{
    // The members of the contact editor that its file calls and does not hold: its record (m_Per, a row
    // of per of kind C), its helpers, and the editor base's members under the names this version uses.
    public partial class frmEditorContact
    {
        /// <summary>The field formulas the code's + button evaluates (MagicFormulaHelper).</summary>
        private readonly object tabMagicFunctions = null;

        /// <summary>The window that owns this editor (a contact's details window), if any.</summary>
        public Form OwnedBy { get { return Owner; } set { Owner = value; } }

        protected long CurRecordID { get { return id; } }
        /// <summary>The record or one of its edits was changed since it was read or saved.</summary>
        protected bool HasChanges { get { return Modified || CtrlMgr.Changed; } }
        /// <summary>Watches the editor's edits for changes the user types.</summary>
        protected cCtrlMgr CtrlMgr { get; private set; }

        private void SetupParts()
        {
            m_Per = new cPer();
            Records.Add(m_Per);
            setRecordType(eRecordType.Contact);
            m_dockHostHelper = new cDockHostHelper(this, dockManager1);
            m_loqateHelper = new cLoqateHelper(this, ucPostcodeLookup1, edCompany, edAddress1, edAddress2, edAddress3, edTownCity, edCounty, edPostcode, edCountry, layoutControl1);
            CtrlMgr = new cCtrlMgr(this, layoutControl1);
            RibbonItemStyles style = RibbonItemStyles.SmallWithText;
            cImageManager.ImageIndex img = cImageManager.ImageIndex.Blank;
            bbiQuickTransaction = AddRecordButton("Quick transaction", "A quick transaction for the contact", img, bbiQuickTransaction_ItemClick, style, true);
            bbiNewInvoice = AddRecordButton("New invoice", "A new invoice for the contact", img, bbiNewInvoice_ItemClick, style, false);
            bbiNewPayment = AddRecordButton("New payment", "A new payment from the contact", img, bbiNewPayment_ItemClick, style, false);
            bbiNewCreditNote = AddRecordButton("New credit note", "A new credit note for the contact", img, bbiNewCreditNote_ItemClick, style, false);
            bbiNewQuote = AddRecordButton("New quote", "A new quote for the contact", img, bbiNewQuote_ItemClick, style, false);
            bbiProcessPayment = AddRecordButton("Process payment", "Take a payment from the contact", img, bbiProcessPayment_ItemClick, style, false);
            bbiConvertToPatient = AddRecordButton("Convert to patient", "Make a patient of the contact", img, bbiConvertToPatient_ItemClick, style, true);
            bbiDuplicateRecord = AddRecordButton("Duplicate", "Store a copy of the contact", img, bbiDuplicateRecord_ItemClick, style, false);
            m_bbiMergeRecord = AddRecordButton("Merge...", "Move this contact's records to another contact", img, bbiMergeRecord_ItemClick, style, false);
            m_bbiHealthcode = AddRecordButton("Healthcode", "Healthcode for the contact", img, bbiHealthcode_ItemClick, style, false);
        }

        // The record buttons of the contact's ribbon.
        private BarButtonItem bbiQuickTransaction, bbiNewInvoice, bbiNewPayment, bbiNewCreditNote, bbiNewQuote, bbiProcessPayment, bbiConvertToPatient, bbiDuplicateRecord;

        /// <summary>A new record is a contact (kind C); the controls then show the record.</summary>
        private void LoadRec()
        {
            if (m_Per.ID <= 0 && m_Per.Row != null)
            {
                m_Per.SetField("kind", "C");
                m_Per.Modified = false;
            }
            ReadCtrlsFromRec();
            CtrlMgr.ClearModified();
        }

        private void SaveToRec() { WriteCtrlsToRec(); }

        /// <summary>Saves the record as the base does; true when it was stored (it has an id and nothing is left unsaved).</summary>
        public new bool SaveRecord()
        {
            base.SaveRecord();
            return id > 0 && !Modified;
        }

        protected class cCtrlMgr
        {
            private readonly frmEditorBaseRec m_editor;
            public bool Changed { get; private set; }

            public cCtrlMgr(frmEditorBaseRec Editor, Control Root)
            {
                m_editor = Editor;
                Watch(Root);
            }

            private void Watch(Control Parent)
            {
                foreach (Control c in Parent.Controls)
                {
                    if (c is DevExpress.XtraEditors.TextEdit || c is DevExpress.XtraEditors.SpinEdit) c.TextChanged += (s, e) => Changed = true;
                    Watch(c);
                }
            }

            /// <summary>Nothing is pending: neither the edits nor the record.</summary>
            public void ClearModified()
            {
                Changed = false;
                m_editor.Modified = false;
            }
        }
    }
}
