// Stand-in for DevExpress.Utils.ToolTipController (DevExpress WinForms suite, not served here): when
// the mouse rests on a control that uses it, GetActiveObjectInfo is asked for the tip, which is
// then shown with a WinForms ToolTip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; }
        public string Text { get; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public class ToolTipController : Component
    {
        private readonly ToolTip m_tip = new ToolTip();

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container.Add(this); }

        /// <summary>Asks for and shows the tip of a control the mouse rests on.</summary>
        public void Attach(Control control)
        {
            control.MouseHover += (s, e) =>
            {
                var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, control.PointToClient(Control.MousePosition));
                GetActiveObjectInfo?.Invoke(this, args);
                m_tip.SetToolTip(control, args.Info?.Text);
            };
        }
    }
}
