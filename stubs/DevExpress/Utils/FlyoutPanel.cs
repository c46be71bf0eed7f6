// Stand-in for DevExpress.Utils.FlyoutPanel (DevExpress WinForms suite, not served here): a panel
// that slides over its owner; here a WinForms Panel shown and hidden in place.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class FlyoutPanelEventArgs : EventArgs { }
    public delegate void FlyoutPanelEventHandler(object sender, FlyoutPanelEventArgs e);

    public class FlyoutPanel : Panel
    {
        public event FlyoutPanelEventHandler Shown;
        public event FlyoutPanelEventHandler Hiding;
        public Control OwnerControl { get; set; }
        public FlyoutPanelOptions Properties { get; } = new FlyoutPanelOptions();

        public void ShowPopup() { Visible = true; BringToFront(); Shown?.Invoke(this, new FlyoutPanelEventArgs()); }
        public void HidePopup() { Hiding?.Invoke(this, new FlyoutPanelEventArgs()); Visible = false; }
    }

    public class FlyoutPanelControl : Panel { }

    public class FlyoutPanelOptions
    {
        /// <summary>Whether a click in the owner hides the panel.</summary>
        public bool CloseOnClickInOwner { get; set; }
    }
}
