using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ClinicOffice
{
    /// <summary>
    /// The record editor base as the refund editor names it: its record buttons, its edit
    /// mode, its validation provider and its change notices.
    /// </summary>
    public partial class frmEditorBaseRec
    {
        /// <summary>A record button: Visible shows or hides its ribbon item (a button with no item only keeps the value).</summary>
        public class cRecordButton
        {
            private readonly BarItem m_item;
            private bool m_visible = true;
            public cRecordButton(BarItem Item) { m_item = Item; }
            public bool Visible
            {
                get { return m_item == null ? m_visible : m_item.Visibility == BarItemVisibility.Always; }
                set { m_visible = value; if (m_item != null) m_item.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
            }
        }

        private cRecordButton m_btSave, m_btCancel, m_btDelete;
        private readonly cRecordButton m_btNavBack = new cRecordButton(null), m_btNavForward = new cRecordButton(null), m_btPrintReceipt = new cRecordButton(null);
        protected cRecordButton btSaveRecord { get { return m_btSave ?? (m_btSave = new cRecordButton(bbiSave)); } }
        protected cRecordButton btCancelRecord { get { return m_btCancel ?? (m_btCancel = new cRecordButton(bbiCancel)); } }
        protected cRecordButton btDeleteRecord { get { return m_btDelete ?? (m_btDelete = new cRecordButton(bbiDelete)); } }
        protected cRecordButton btNavBack { get { return m_btNavBack; } }
        protected cRecordButton btNavForward { get { return m_btNavForward; } }
        protected cRecordButton btPrintReceipt { get { return m_btPrintReceipt; } }

        /// <summary>The rules the editor sets on its controls; each failing control shows its rule's text.</summary>
        protected DXValidationProvider dxValidationProvider = new DXValidationProvider();

        /// <summary>wwConsts.EDIT_MODE_NEW while the record is new, else EDIT_MODE_UPDATE.</summary>
        public int EditMode
        {
            get { return m_isNewRecord ? wwConsts.EDIT_MODE_NEW : wwConsts.EDIT_MODE_UPDATE; }
            set { m_isNewRecord = value == wwConsts.EDIT_MODE_NEW; }
        }

        /// <summary>The name the editor's change notices carry.</summary>
        public string FormName { get { return GetType().FullName; } }

        /// <summary>Tells the open screens of the changes, as this editor's.</summary>
        protected void ChangeNotify(cChangeInfo[] Infos)
        {
            m_dbase.ReportChangedInfo(Infos, FormName);
        }
    }
}
