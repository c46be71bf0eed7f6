namespace ObvaNex
{
    /// <summary>Which of a person's numbers a message goes to (work_private_pref).</summary>
    public enum eWorkTel { Mobile, Home }
}
