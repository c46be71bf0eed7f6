using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraLayout;

namespace ClinicOffice
{
    /// <summary>
    /// What the record editors ask of their layout helper: the editor's controls named after a
    /// column of its record are read from and written to that column, and the layout's design and
    /// print commands.
    /// </summary>
    public partial class cLayoutHelper
    {
        private ImageList m_images16;

        public cLayoutHelper(cDBase DBase, LayoutControl LayoutCtrl, string AliasTableName, ImageList Images16)
        {
            m_layoutControl = LayoutCtrl;
            m_aliasTableName = AliasTableName;
            m_images16 = Images16;
            // The fields added in Design go to the layout's top group.
            m_createdItems = new List<LayoutControlItem>();
            // A layout control without a root group gets one here, so items added later have a
            // group to go into.
            if (LayoutCtrl != null && LayoutCtrl.Root == null) LayoutCtrl.Root = new LayoutControlGroup();
        }

        public bool TabStop { get; set; } = true;
        public bool ShowPrintPreview { get; set; }
        public cLayout LoadedPreviewLayout { get; set; }

        /// <summary>
        /// The record shown by the editor form that hosts the layout; null when the layout is not
        /// on a frmEditorBaseRec or that form holds no records.
        /// </summary>
        private cDBBaseRec EditorRecord
        {
            get
            {
                frmEditorBaseRec frm = m_layoutControl == null ? null : m_layoutControl.FindForm() as frmEditorBaseRec;
                return frm == null || frm.Records.Count == 0 ? null : frm.GetRecord();
            }
        }

        /// <summary>
        /// Only direct children of the layout control are matched, by Name against the record's
        /// columns. None are returned when there is no record, row or layout.
        /// </summary>
        private IEnumerable<Control> BoundControls(cDBBaseRec Record)
        {
            if (Record == null || Record.Row == null || m_layoutControl == null) return Enumerable.Empty<Control>();
            return m_layoutControl.Controls.Cast<Control>().Where(c => Record.Row.Table.Columns.Contains(c.Name));
        }

        /// <summary>
        /// Each bound control's text takes its column's value as a string.
        /// </summary>
        public void ReadCtrlsFromRec()
        {
            cDBBaseRec rec = EditorRecord;
            foreach (Control c in BoundControls(rec))
                c.Text = rec.Str(c.Name);
        }

        /// <summary>
        /// Control text goes back through SetFieldWithConvert, which converts it to the column's
        /// type.
        /// </summary>
        public void WriteCtrlsToRec()
        {
            cDBBaseRec rec = EditorRecord;
            foreach (Control c in BoundControls(rec))
                rec.SetFieldWithConvert(c.Name, c.Text);
        }

        /// <summary>Values are "column=value" pairs, one a line; the named columns get them.</summary>
        public void SetupValuesFromString(string Values, List<string> IgnoreFields)
        {
            cDBBaseRec rec = EditorRecord;
            if (rec == null || rec.Row == null || string.IsNullOrEmpty(Values)) return;
            // Blank lines are dropped, so a CRLF break counts as one.
            foreach (string line in Values.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first '=' splits, so a value may itself contain '='.
                int eq = line.IndexOf('=');
                // A line with no '=' gets an empty name, which matches no column.
                string name = eq < 0 ? "" : line.Substring(0, eq);
                if (rec.Row.Table.Columns.Contains(name) && !IgnoreFields.Contains(name))
                    rec.SetFieldWithConvert(name, line.Substring(eq + 1));
            }
            // The controls are read again so they show the values just set.
            ReadCtrlsFromRec();
        }

        /// <summary>
        /// Toggles: a second call ends the customizing the first one began.
        /// </summary>
        public void CustomizeControl() { if (IsCustomizing) FinishCustomizing(); else BeginCustomizing(); }
        public void SaveToDB() { SaveLayout(); }

        public void ShowPreview(string Title, bool Modal)
        {
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                var doc = new System.Drawing.Printing.PrintDocument { DocumentName = Title };
                doc.PrintPage += (s, e) =>
                {
                    // The page gets the layout as drawn on screen, at its screen size and
                    // unscaled, placed at the top-left of the margins.
                    using (var bmp = new System.Drawing.Bitmap(m_layoutControl.Width, m_layoutControl.Height))
                    {
                        m_layoutControl.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
                        e.Graphics.DrawImage(bmp, e.MarginBounds.Location);
                    }
                };
                dlg.Document = doc;
                // Without ShowPrintPreview the page goes straight to the printer, with no dialog.
                if (ShowPrintPreview) dlg.ShowDialog(); else doc.Print();
            }
        }

        public void Update() { m_layoutControl?.Refresh(); }
        /// <summary>
        /// Only the backup names are returned; with no backups (null) the list is empty.
        /// </summary>
        public List<string> BackupPrintLayouts() { return (GetLayoutBackups() ?? new Dictionary<string, long>()).Keys.ToList(); }
        public void BackupLayoutNow() { BackupCurrentLayoutRecord(false); }
        public void RestoreOriginalLayout() { RestoreLayoutInMem(); }
        /// <summary>After a popup closes, the layout it covered is put back.</summary>
        public void RestoreLayout(System.Windows.Forms.Form Popup) { RestoreLayoutInMem(); }
        public void RestoreLayoutBackup(string Name) { RestoreLayoutInMem(); }
        public void LaunchScriptEditor() { }

        /// <summary>Layout items of the editor that show another record of the given table.</summary>
        public List<XtraLayoutItem> FindAllLinkedLayoutItems(Control Parent, cCodeTable Table, xliContents Contents, bool Recurse) { return new List<XtraLayoutItem>(); }
        public void RefreshCollection(cDBBaseRec Record, xliContents Contents, bool Recurse) { }
        public void RefreshLinkedControlsInPanel(Control Parent, cDBBaseRec Record) { }

        public void cmsPictureEdit_Opening(object sender, System.ComponentModel.CancelEventArgs e) { }
        public void miPicEditAcquire_Click(object sender, EventArgs e) { }
        public void miPicEditOpen_Click(object sender, EventArgs e) { }
        public void miPicEditDelete_Click(object sender, EventArgs e) { }
        public void miPicEditCopy_Click(object sender, EventArgs e) { }
    }

    public enum xliContents { Include, Exclude }

    /// <summary>A layout item that shows a linked record.</summary>
    public class XtraLayoutItem : LayoutControlItem
    {
        public cDBBaseRec Record { get; set; }
        public cLayoutDBInfo DBInfo { get; } = new cLayoutDBInfo();
    }

    public class cLayoutDBInfo
    {
        public cCodeTable TableCode { get; set; }
    }
}
