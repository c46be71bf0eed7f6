using System;
using System.Drawing;

namespace ClinicOffice
{
    public partial class frmEditorRefund
    {
        /// <summary>
        /// A stored refund's fields into its edits: they are not named after its columns, so the layout
        /// helper binds none. A new refund's edits are filled by its setup.
        /// </summary>
        protected override void ReadCtrlsFromRec()
        {
            base.ReadCtrlsFromRec();
            if (!m_Refund.IsLoaded)
                return;
            edRefundTo.EditValue = m_Refund.RefundTo;
            edClinic.EditValue = m_Refund.ClinicID;
            edPayMethod.EditValue = m_Refund.PayMethod;
            edAmount.EditValue = m_Refund.Amount;
            edRefundNum.EditValue = m_Refund.RefundNum;
            edDateTime.DateTime = m_Refund.PayDate;
        }

        /// <summary>
        /// The refund's layout was added after the editor base's ribbon: it is brought to the front so that
        /// it fills the space between the ribbon and the status bar, and the form grows by their height.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            layoutControl1.BringToFront();
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + Ribbon.Height + StatusBar.Height);
        }
    }
}
