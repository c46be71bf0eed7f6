// Stand-in for DevExpress.Utils.ToolTipController (DevExpress WinForms suite, not served here):
// when the mouse moves over an attached control it asks GetActiveObjectInfo for the tip and shows
// the tip's text in a WinForms ToolTip (BeforeShow may fill a line of it first).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipType { Default, Standard, SuperTip }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, bool showTitle) : this(obj, text) { }
        public object Object { get; }
        public string Text { get; }
        public ToolTipType ToolTipType { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs() { }
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; internal set; }
        public Point ControlMousePosition { get; internal set; }
        public ToolTipControlInfo Info { get; set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>A tip about to be shown: a handler may change the text of its items.</summary>
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public SuperToolTip SuperTip { get; set; }
    }
    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    public class ToolTipController : Component
    {
        private readonly ToolTip m_tip = new ToolTip();
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        /// <summary>Raised before a tip shows, with the tip as a title (its text) and one line for a handler to fill.</summary>
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
        public DefaultBoolean CloseOnClick { get; set; } = DefaultBoolean.Default;

        /// <summary>Asks for and shows the tip of a control the mouse is over.</summary>
        public void Attach(Control control)
        {
            control.MouseMove += (s, e) =>
            {
                var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
                GetActiveObjectInfo?.Invoke(this, args);
                string text = args.Info?.Text ?? "";
                if (text != "" && BeforeShow != null)
                {
                    var show = new ToolTipControllerShowEventArgs { SuperTip = new SuperToolTip() };
                    show.SuperTip.Items.Add(new ToolTipTitleItem { Text = text });
                    show.SuperTip.Items.Add(new ToolTipItem { Text = "" });
                    BeforeShow(this, show);
                    text = show.SuperTip.ToString().Trim();
                }
                if (m_tip.GetToolTip(control) != text) m_tip.SetToolTip(control, text);
            };
        }

        protected override void Dispose(bool disposing) { if (disposing) m_tip.Dispose(); base.Dispose(disposing); }
    }
}
