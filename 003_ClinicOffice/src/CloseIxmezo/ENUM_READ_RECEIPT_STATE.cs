namespace CloseIxmezo
{
    /// <summary>How far a message's read receipts have come: all read, some only arrived, some unread.</summary>
    public enum ENUM_READ_RECEIPT_STATE
    {
        ALL_READ,
        PARTIAL_READ,
        SOME_UNREAD
    }
}
