// Stand-in for DevExpress.XtraRichEdit.UI (DevExpress WinForms suite, not served here): the rich
// edit's ready-made ribbon items, page and groups, and the controller that joins them to a rich
// edit control. Save, undo, redo, zoom and quick print act on that control.
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraRichEdit.UI
{
    public class RichEditBarItem : BarButtonItem
    {
        internal RichEditControl Control { get; set; }
    }

    public class FileSaveItem : RichEditBarItem { }
    public class UndoItem : RichEditBarItem
    {
        public UndoItem() { ItemClick += (s, e) => Control?.Undo(); }
    }
    public class RedoItem : RichEditBarItem
    {
        public RedoItem() { ItemClick += (s, e) => Control?.Redo(); }
    }
    public class ZoomOutItem : RichEditBarItem
    {
        public ZoomOutItem() { ItemClick += (s, e) => { if (Control != null) Control.ActiveView.ZoomFactor = System.Math.Max(0.2f, Control.ActiveView.ZoomFactor - 0.1f); }; }
    }
    public class ZoomInItem : RichEditBarItem
    {
        public ZoomInItem() { ItemClick += (s, e) => { if (Control != null) Control.ActiveView.ZoomFactor = System.Math.Min(5f, Control.ActiveView.ZoomFactor + 0.1f); }; }
    }
    public class QuickPrintItem : RichEditBarItem
    {
        public QuickPrintItem() { ItemClick += (s, e) => Control?.ShowPrintDialog(); }
    }

    public class FileRibbonPage : RibbonPage { }
    public class CommonRibbonPageGroup : RibbonPageGroup { }
    public class ZoomRibbonPageGroup : RibbonPageGroup { }

    public class RichEditBarController : Component, ISupportInitialize
    {
        private RichEditControl m_control;

        public List<BarItem> BarItems { get; } = new List<BarItem>();

        public RichEditControl Control
        {
            get { return m_control; }
            set { m_control = value; foreach (var item in BarItems) if (item is RichEditBarItem r) r.Control = value; }
        }

        public void BeginInit() { }
        public void EndInit() { Control = m_control; }
    }
}
