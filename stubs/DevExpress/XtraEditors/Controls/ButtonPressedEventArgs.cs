// Stand-in for DevExpress.XtraEditors.Controls.ButtonPressedEventArgs and EditorButton (DevExpress
// WinForms suite, not served here): which button of a button editor was pressed.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public object Tag { get; set; }
        public string Caption { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
