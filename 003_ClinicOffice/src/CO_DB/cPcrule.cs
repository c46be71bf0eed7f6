namespace CO_DB
{
    /// <summary>
    /// The stored record of a claim (Patient Care Centre) rule. The rule's reminder toast
    /// (frmToastRuleReminder) is given one; the rule editor and engine, which read its fields, are not
    /// built yet, so it holds no fields of its own.
    /// </summary>
    public class cPcrule
    {
    }
}
