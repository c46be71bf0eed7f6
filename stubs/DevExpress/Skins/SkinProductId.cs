// Stand-in for DevExpress.Skins.SkinProductId (DevExpress WinForms suite, not served here): the names
// of the skins the code compares the active skin with.
namespace DevExpress.Skins
{
    public static class SkinProductId
    {
        public const string VisualStudio = "VS2010";
    }
}
