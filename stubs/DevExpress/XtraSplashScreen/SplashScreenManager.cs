// Stand-in for DevExpress.XtraSplashScreen.SplashScreenManager (DevExpress WinForms suite, not
// served here): the program shows its own splash form; a wait form given to the manager is shown
// over its parent while a long step runs, and closed again.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
        private readonly Form m_parent;
        private readonly Type m_formType;
        private Form m_form;

        public SplashScreenManager() { }
        public SplashScreenManager(Form ParentForm, Type WaitFormType, bool UseFadeIn, bool UseFadeOut)
        {
            m_parent = ParentForm;
            m_formType = WaitFormType;
        }

        public bool IsSplashFormVisible => m_form != null && m_form.Visible;

        public void ShowWaitForm()
        {
            m_form = (Form)Activator.CreateInstance(m_formType);
            m_form.Show(m_parent);
            m_form.Refresh();
        }

        public void CloseWaitForm()
        {
            m_form?.Close();
            m_form = null;
        }
    }
}
