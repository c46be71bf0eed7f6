// Stand-in for DevExpress.Skins.SkinManager (DevExpress WinForms suite, not served here): whether
// forms draw with the skin.
namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }
        public static void EnableFormSkins() { AllowFormSkins = true; }
    }
}
