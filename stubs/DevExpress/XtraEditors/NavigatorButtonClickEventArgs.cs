// Stand-in for DevExpress.XtraEditors.NavigatorButtonClickEventArgs (DevExpress WinForms suite, not
// served here): a click on a button of a grid's record navigator (ControlNavigator).
using System;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType { First, Prev, Next, Last, Append, Remove, EndEdit, CancelEdit, Custom }

    public class NavigatorButton
    {
        public NavigatorButton(NavigatorButtonType type) { ButtonType = type; }
        public NavigatorButtonType ButtonType { get; }
        public object Tag { get; set; }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs() { }
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>A grid's record navigator: a click on one of its buttons raises ButtonClick, then does its work unless handled.</summary>
    public class ControlNavigator
    {
        public event NavigatorButtonClickEventHandler ButtonClick;

        /// <summary>Raises ButtonClick for the button; true when the navigator should do the button's work.</summary>
        public bool PerformClick(NavigatorButtonType type)
        {
            var e = new NavigatorButtonClickEventArgs(new NavigatorButton(type));
            ButtonClick?.Invoke(this, e);
            return !e.Handled;
        }
    }
}
