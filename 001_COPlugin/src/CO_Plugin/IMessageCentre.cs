/*
 * Message-sending contract, with optional recipient staff ID and message text.
 */
namespace CO_Plugin
{
    public interface IMessageCentre
    {
        void SendMessage();
        void SendMessage(long to_staff_id);
        void SendMessage(long to_staff_id, string MsgText);
    }
}
