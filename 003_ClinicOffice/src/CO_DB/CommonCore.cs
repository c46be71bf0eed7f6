namespace CO_DB
{
    /// <summary>The kinds of invoice document, and the item that removes unallocated amounts from an invoice.</summary>
    public static class CommonCore
    {
        public const long DOCTYPE_INVOICE = 1;
        public const long DOCTYPE_SALESORDER = 2;
        public const long DOCTYPE_CLINICRECEIPT = 3;
        public const long DOCTYPE_RECEPTIONSALE = 4;
        public const long DOCTYPE_RECEPTIONRETURN = 5;
        public const long DOCTYPE_CASHREFUNDTHROUGHPRACTICE = 6;
        public const long DOCTYPE_BACSPAYMENTTOCLIENT = 7;
        public const long DOCTYPE_BACSPAYMENTFROMCLIENT = 8;
        /// <summary>No item has this id: a line of it would take unallocated amounts off.</summary>
        public const long ITEM_CB_REMOVE_UNALLOC = -1;
    }
}
