namespace System.Windows.Forms
{
    /// <summary>
    /// Where a CaptionBar puts its image; the designer names it under System.Windows.Forms, which has no such type.
    /// </summary>
    public enum ToolStripItemImageAlignment { TopLeft, TopRight, BottomLeft, BottomRight }
}
