/*
 * Holds one application-wide DevExpress ToolTipController, which the static constructor sets up
 * once to draw rounded tips with a beak that close when clicked. The ShowToolTip overloads take a
 * title and text plus either a control or a screen point, with optional placement, auto-hide, icon
 * type and delay. Their bodies are empty, as is HideToolTips, so calling them leaves the
 * controller as configured.
 */
using DevExpress.Utils;
using System.Runtime.CompilerServices;

namespace ClinicOffice
{
    public static class cToolTipController
    {
        /// <summary>
        /// Public and writable, so a caller may replace it; the options set in the static
        /// constructor apply only to the instance created here.
        /// </summary>
        public static ToolTipController MyToolTipController = new ToolTipController();

        [MethodImpl(MethodImplOptions.NoInlining)]
        static cToolTipController()
        {
            // The field initializer runs before this constructor, so the controller already exists
            // when its options are set, and both happen before any member of the class is first
            // used.
            MyToolTipController.Rounded = true;
            MyToolTipController.ShowBeak = true;
            MyToolTipController.CloseOnClick = DefaultBoolean.True;
        }

        /// <summary>
        /// The overloads differ only in how the tip is placed: a control with a left/right flag, a
        /// control with a ToolTipLocation, or a screen point with a ToolTipLocation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Windows.Forms.Control Ctrl)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Windows.Forms.Control Ctrl, bool Right, bool AutoHide)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Windows.Forms.Control Ctrl, bool Right, bool AutoHide, ToolTipIconType IconType)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Windows.Forms.Control Ctrl, bool Right, bool AutoHide, ToolTipIconType IconType, int Delay)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Windows.Forms.Control Ctrl, ToolTipLocation Location, bool AutoHide)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Windows.Forms.Control Ctrl, ToolTipLocation Location, bool AutoHide, ToolTipIconType IconType)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Windows.Forms.Control Ctrl, ToolTipLocation Location, bool AutoHide, ToolTipIconType IconType, int Delay)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Drawing.Point Pt, ToolTipLocation Location, bool AutoHide)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Drawing.Point Pt, ToolTipLocation Location, bool AutoHide, ToolTipIconType IconType)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowToolTip(string Title, string Text, System.Drawing.Point Pt, ToolTipLocation Location, bool AutoHide, ToolTipIconType IconType, int Delay)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HideToolTips()
        {
        }
    }
}
