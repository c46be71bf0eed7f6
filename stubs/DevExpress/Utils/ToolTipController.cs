// Stand-in for DevExpress.Utils.ToolTipController (DevExpress WinForms suite, not served here):
// a component holding the tool-tip look settings that the project sets.
using System.ComponentModel;

namespace DevExpress.Utils
{
    public class ToolTipController : Component
    {
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container.Add(this); }

        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
        public DefaultBoolean CloseOnClick { get; set; } = DefaultBoolean.Default;
    }
}
