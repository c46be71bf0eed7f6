using System.Windows.Forms;

namespace PCS
{
    /// <summary>A Yes/No question; DefaultYes makes Yes the button that Enter presses.</summary>
    public class DlgYesNo
    {
        private readonly string m_question;
        private readonly bool m_defaultYes;

        public DlgYesNo(string Question, bool DefaultYes)
        {
            m_question = Question;
            m_defaultYes = DefaultYes;
        }

        public DialogResult ShowDialog()
        {
            // With YesNo, Button1 is Yes and Button2 is No, so without DefaultYes, Enter answers
            // No.
            return MessageBox.Show(m_question, "Please confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                m_defaultYes ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2);
        }
    }

    /// <summary>Message boxes whose text is a format with its values.</summary>
    public static class DlgMessage
    {
        public static void ShowWarning(string Text)
        {
            MessageBox.Show(Text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowWarning(IWin32Window Owner, string Format, params object[] Args)
        {
            // Text goes through string.Format, so literal braces must be doubled, and a bad
            // placeholder throws FormatException.
            MessageBox.Show(Owner, string.Format(Format, Args), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
