// Stand-in for DevExpress.XtraEditors.Controls.ChangingEventArgs and ChangingEventHandler (DevExpress
// WinForms suite, not served here): an editor's value about to change, which the handler may cancel.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}
