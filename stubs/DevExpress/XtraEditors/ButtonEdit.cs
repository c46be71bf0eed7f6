// Stand-in for DevExpress.XtraEditors.ButtonEdit (DevExpress WinForms suite, not served here):
// a text edit with buttons; PerformClick raises ButtonClick (its own and its Properties') for one of them.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;

        public void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, e);
            Properties.OnButtonClick(this, e);
        }
    }
}
