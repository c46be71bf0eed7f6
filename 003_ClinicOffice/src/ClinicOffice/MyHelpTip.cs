/*
 * Shows a "?" label whose help text appears as a tool tip over the label and over an anchor
 * control, once one is set. A single ToolTip holds the text for both. HelpText, Data and the
 * Caption and Description pair all set that text; Caption and Description are joined with a line
 * break.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>A help tip shown on a screen: a label whose help text shows as a tool tip over it and over AnchorHelpControl.</summary>
    public class MyHelpTip : Label
    {
        /// <summary>
        /// One ToolTip serves both the label and the anchor, so the same text shows over each.
        /// </summary>
        private readonly ToolTip m_toolTip = new ToolTip();
        private string m_helpText;
        private Control m_anchor;

        public MyHelpTip() { Text = "?"; AutoSize = true; }
        /// <summary>
        /// Adding the label to the container ties its disposal to the container's; a null container
        /// is skipped.
        /// </summary>
        public MyHelpTip(IContainer Container) : this() { Container?.Add(this); }

        public string HelpText
        {
            get { return m_helpText; }
            // The text is applied to the anchor as well, so the two never show different text.
            set { m_helpText = value; m_toolTip.SetToolTip(this, value); if (m_anchor != null) m_toolTip.SetToolTip(m_anchor, value); }
        }

        public Control AnchorHelpControl
        {
            get { return m_anchor; }
            // A new anchor gets the current text at once; if it is set before any text, it picks
            // the text up when HelpText is set later.
            set { m_anchor = value; if (value != null) m_toolTip.SetToolTip(value, m_helpText); }
        }

        /// <summary>The tip's title and text; the tool tip shows both.</summary>
        public string Caption { get { return m_caption; } set { m_caption = value; HelpText = Join(); } }
        public string Description { get { return m_description; } set { m_description = value; HelpText = Join(); } }
        private string m_caption = "", m_description = "";
        /// <summary>
        /// For example, caption "Dose" with an empty description gives "Dose", and both set give
        /// "Dose\nTake twice daily"; both empty give "".
        /// </summary>
        private string Join() { return m_caption == "" ? m_description : m_description == "" ? m_caption : m_caption + "\n" + m_description; }

        public Size IconSize { get; set; }

        public enum eMode { Collapsed, Expanded }
        public enum eShowMode { Simple, Rich }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public ButtonAppearance AppearanceButton { get; } = new ButtonAppearance();
        public eMode Mode { get; set; }
        public eShowMode ShowMode { get; set; }

        /// <summary>The help text as a designer stores it.</summary>
        public string Data
        {
            get { return HelpText; }
            set { HelpText = value; }
        }

        /// <summary>How the tip's button looks.</summary>
        public class ButtonAppearance
        {
            public DevExpress.Utils.AppearanceObject Normal { get; } = new DevExpress.Utils.AppearanceObject();
        }

        public int InitialShowDelay
        {
            get { return m_toolTip.InitialDelay; }
            set { m_toolTip.InitialDelay = value; }
        }
    }
}
