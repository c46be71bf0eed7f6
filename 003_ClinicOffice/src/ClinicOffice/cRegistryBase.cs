namespace ClinicOffice
{
    /// <summary>
    /// The program's registry keys. ctDblFunctionID names the kinds of pop-up message a user can turn
    /// off; a toast keeps its kind's name as its DisableAction.
    /// </summary>
    public class cRegistryBase
    {
        public enum ctDblFunctionID
        {
            rToastRuleReminder
        }
    }
}
