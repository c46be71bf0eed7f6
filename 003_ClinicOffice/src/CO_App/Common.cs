namespace CO_App
{
    public static class Common
    {
        /// <summary>An amount of money as the program shows it.</summary>
        public static string FormatCurrency(decimal Amount) { return Amount.ToString("0.00"); }
    }
}
