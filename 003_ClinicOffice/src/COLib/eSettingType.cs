namespace COLib
{
    /// <summary>
    /// Only a string kind of setting is defined.
    /// </summary>
    public enum eSettingType { ST_STRING }
}
