// Stand-in for DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs (DevExpress WinForms
// suite, not served here): the value a grid's cell editor is about to store; a handler may refuse it.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}
