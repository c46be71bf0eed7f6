// Stand-in for DevExpress.Utils.Animation.TransitionManager (DevExpress WinForms suite, not served
// here): animated switches between a control's states. Here a switch is immediate.
using System;
using System.ComponentModel;

namespace DevExpress.Utils.Animation
{
    public interface ITransition { }
    public delegate void TransitionEventHandler(ITransition transition, EventArgs e);

    public class TransitionManager : Component
    {
        public TransitionManager() { }
        public TransitionManager(IContainer container) { container?.Add(this); }
        public event TransitionEventHandler AfterTransitionEnds;
    }
}
