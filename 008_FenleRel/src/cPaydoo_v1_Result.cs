namespace FenleRel
{
    public class cPaydoo_v1_Result
    {
        /// <summary>
        /// Strings start empty, not null; internal setters mean only this assembly fills the
        /// result.
        /// </summary>
        public string StatusMsg { get; internal set; } = "";
        public string ErrorMsg { get; internal set; } = "";
        /// <summary>
        /// Starts false, like APISuccess, so an unfilled result reads as failed.
        /// </summary>
        public bool TransactionSuccess { get; internal set; }
        public bool APISuccess { get; internal set; }
        public string AuthCode { get; internal set; } = "";
        /// <summary>
        /// The only public setter, so outside code can change it.
        /// </summary>
        public string CardType { get; set; } = "";
        public string CardTokenID { get; internal set; } = "";
        public string TransactionID { get; internal set; } = "";
    }
}
