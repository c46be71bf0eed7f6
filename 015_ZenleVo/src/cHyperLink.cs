namespace ZenleVo
{
    /// <summary>A link a panel lists: the text shown and the place it leads to.</summary>
    public class cHyperLink
    {
        public string Text { get; set; }
        public string Link { get; set; }
    }
}
