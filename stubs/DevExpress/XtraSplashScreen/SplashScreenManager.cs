// Stand-in for DevExpress.XtraSplashScreen.SplashScreenManager (DevExpress WinForms suite, not
// served here): the program shows its own splash form, so this manager holds no form.
using System.ComponentModel;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
    }
}
