// Stand-in for the DevExpress printing links (DevExpress WinForms suite, not served here; a renderer, not
// rebuilt): CreateDocument puts the component into the printing system's document: a grid's or a list's
// shown rows, a rich text's lines, any other control as a picture, and what the area handlers draw.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public class PageHeaderArea
    {
        public StringCollection Content { get; } = new StringCollection();
        public BrickAlignment LineAlignment { get; set; } = BrickAlignment.Near;
        public Font Font { get; set; } = new Font("Arial", 10);
    }

    public class PageHeaderFooter
    {
        public PageHeaderArea Header { get; } = new PageHeaderArea();
        public PageHeaderArea Footer { get; } = new PageHeaderArea();
    }

    public class LinkBase : Component
    {
        public PrintingSystemBase PrintingSystem { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public string PaperName { get; set; } = "";
        public object PageHeaderFooter { get; set; }

        public event EventHandler BeforeCreateAreas;
        public event CreateAreaEventHandler CreateDetailArea;
        public event CreateAreaEventHandler CreateMarginalFooterArea;

        /// <summary>Builds the document anew in the printing system (made when there is none).</summary>
        public void CreateDocument()
        {
            if (PrintingSystem == null)
                PrintingSystem = new PrintingSystem();
            BeforeCreateAreas?.Invoke(this, EventArgs.Empty);
            Document doc = PrintingSystem.Document;
            doc.Rows = null;
            doc.Images.Clear();
            doc.Lines.Clear();
            PrintingSystem.PageSettings.Landscape = Landscape;
            AddContent(doc);
            SizeF page = Landscape ? new SizeF(1069, 627) : new SizeF(627, 1069);
            CreateDetailArea?.Invoke(this, new CreateAreaEventArgs(new BrickGraphics(doc, page)));
            CreateMarginalFooterArea?.Invoke(this, new CreateAreaEventArgs(new BrickGraphics(doc, page)));
        }

        protected virtual void AddContent(Document doc)
        {
        }

        /// <summary>There is no printer: the document is built, and no more.</summary>
        public void Print(string PrinterName)
        {
            CreateDocument();
        }
    }

    public class PrintableComponentLink : LinkBase
    {
        public IComponent Component { get; set; }

        protected override void AddContent(Document doc)
        {
            if (Component is DataGridView grid)
                doc.Rows = Rows(grid);
            else if (Component is IListViewSource list)
                doc.Rows = Rows(list.ListView);
            else if (Component is RichTextBox rtb)
                doc.Lines.AddRange(rtb.Lines);
            else if (Component is System.Windows.Forms.Control ctl && ctl.Width > 0 && ctl.Height > 0)
            {
                var bmp = new Bitmap(ctl.Width, ctl.Height);
                ctl.DrawToBitmap(bmp, new Rectangle(0, 0, ctl.Width, ctl.Height));
                doc.Images.Add(bmp);
            }
        }

        /// <summary>The shown columns (by their captions, in their order) and rows of a grid, as shown.</summary>
        private static DataTable Rows(DataGridView grid)
        {
            var tbl = new DataTable();
            var cols = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            foreach (var c in cols)
                tbl.Columns.Add(Unique(tbl, c.HeaderText));
            foreach (DataGridViewRow r in grid.Rows)
                tbl.Rows.Add(cols.Select(c => (object)Convert.ToString(r.Cells[c.Index].FormattedValue)).ToArray());
            return tbl;
        }

        private static DataTable Rows(ListView list)
        {
            var tbl = new DataTable();
            foreach (ColumnHeader c in list.Columns)
                tbl.Columns.Add(Unique(tbl, c.Text));
            foreach (ListViewItem item in list.Items)
                tbl.Rows.Add(Enumerable.Range(0, tbl.Columns.Count).Select(i => (object)(i < item.SubItems.Count ? item.SubItems[i].Text : "")).ToArray());
            return tbl;
        }

        private static string Unique(DataTable tbl, string name)
        {
            string n = name;
            for (int i = 2; tbl.Columns.Contains(n); i++) n = name + " " + i;
            return n;
        }
    }

    /// <summary>A printable component that stands for a list view (the program's list printer).</summary>
    public interface IListViewSource
    {
        ListView ListView { get; }
    }
}
