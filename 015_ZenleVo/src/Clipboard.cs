namespace ZenleVo
{
    /// <summary>
    /// Puts text on the system clipboard.
    /// </summary>
    public static class Clipboard
    {
        public static void SetClipboardData(string Text)
        {
            System.Windows.Forms.Clipboard.SetText(Text);
        }
    }
}
