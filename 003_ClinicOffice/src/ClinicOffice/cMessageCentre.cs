using CO_Plugin;

namespace ClinicOffice
{
    /// <summary>The host's message centre: opens a new message, to a staff member and with a text when given.</summary>
    public class cMessageCentre : IMessageCentre
    {
        public void SendMessage()
        {
            new frmMsgEditor().Show();
        }

        public void SendMessage(long to_staff_id)
        {
            SendMessage(to_staff_id, null);
        }

        public void SendMessage(long to_staff_id, string MsgText)
        {
            var frm = new frmMsgEditor();
            frm.SingleRecipient = to_staff_id;
            frm.Show();
            if (MsgText != null)
                frm.MessageText = MsgText;
        }

        /// <summary>Opens each unread message due for the staff member, which then reads as read; false when there is none.</summary>
        public bool ShowNewMessages(long StaffID)
        {
            var msgs = cMsgs.GetNewMessages(StaffID);
            foreach (cMsg msg in msgs)
            {
                new frmMsgEditor(msg).Show();
                cMsgs.MarkRead(msg);
            }
            return msgs.Count > 0;
        }
    }
}
