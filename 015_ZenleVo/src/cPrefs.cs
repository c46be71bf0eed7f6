namespace ZenleVo
{
    /// <summary>
    /// The user's preferences, which the main form hands to the screens.
    /// </summary>
    public class cPrefs
    {
    }
}
