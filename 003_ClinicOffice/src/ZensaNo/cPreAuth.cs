using CO_DB;

namespace ZensaNo
{
    /// <summary>Card pre-authorisations (pytran, a view over paylog's pre-auth rows).</summary>
    public static class cPreAuth
    {
        /// <summary>Takes a pre-authorised transaction off the person's list; nothing is collected from it.</summary>
        public static void RemoveWorldpayPreAuthTransaction(long TranID)
        {
            SQL.Execute("update paylog set removed = true where id = {0}", CommandFlags.Parameters, TranID);
        }
    }

    /// <summary>The person look-up panel of the card terminals: the person chosen is cleared from it.</summary>
    public class cPersonLookupPanel : System.Windows.Forms.Panel
    {
    }
}
