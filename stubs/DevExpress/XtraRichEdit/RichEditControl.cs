// Stand-in for DevExpress.XtraRichEdit.RichEditControl (DevExpress WinForms suite, not served here):
// a WinForms RichTextBox that holds the text and RTF; its Document gives positions, ranges,
// bookmarks and images over the box's text; its view's zoom is the box's zoom.
using System;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum RichEditCommandVisibility { Auto, Visible, Hidden, Disabled }

    public class RichEditDocumentOptions : System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }
    public enum RichEditRulerVisibility { Auto, Visible, Hidden }

    public class RichEditControl : RichTextBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        public RichEditControl()
        {
            Document = new Document(this);
            ActiveView = new RichEditView(this);
        }

        public event EventHandler ZoomChanged;

        public Document Document { get; }
        public RichEditView ActiveView { get; }
        public RichEditViewType ActiveViewType { get; set; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        /// <summary>The document's options, set up between BeginInit and EndInit as the designer does.</summary>
        public RichEditDocumentOptions DocumentOptions { get; } = new RichEditDocumentOptions();

        public string RtfText { get { return Rtf; } set { Rtf = value; Document.Bookmarks.Clear(); } }

        internal void RaiseZoomChanged() { ZoomChanged?.Invoke(this, EventArgs.Empty); }

        public void ShowPrintDialog()
        {
            using (var dlg = new PrintDialog { UseEXDialog = true }) dlg.ShowDialog(this);
        }
    }

    public class RichEditView
    {
        private readonly RichEditControl m_owner;

        internal RichEditView(RichEditControl owner) { m_owner = owner; }

        public float ZoomFactor
        {
            get { return m_owner.ZoomFactor; }
            set { m_owner.ZoomFactor = value; m_owner.RaiseZoomChanged(); }
        }
    }

    public class RichEditControlOptions
    {
        public BehaviorOptions Behavior { get; } = new BehaviorOptions();
        public CopyPasteOptions CopyPaste { get; } = new CopyPasteOptions();
        public RulerOptions HorizontalRuler { get; } = new RulerOptions();
        public RulerOptions VerticalRuler { get; } = new RulerOptions();
        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();

        public class BehaviorOptions { public DocumentCapability Drag { get; set; } }
        public class CopyPasteOptions { public InsertOptions InsertOptions { get; set; } }
        public class RulerOptions { public RichEditRulerVisibility Visibility { get; set; } }
        public class MailMergeOptions { public bool KeepLastParagraph { get; set; } public bool CopySourceAfterMerge { get; set; } }
        public CommandsOptions Commands { get; } = new CommandsOptions();
        /// <summary>Whether the control's commands (opening a file...) are offered.</summary>
        public class CommandsOptions { public RichEditCommandVisibility FileOpen { get; set; } }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    // frmWPSignature names this namespace in a using directive but calls none of its types.
    internal static class NamespaceMarker { }
}
