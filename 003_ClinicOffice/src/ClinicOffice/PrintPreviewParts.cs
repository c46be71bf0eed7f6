using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraPrinting.Preview;
using ZenleVo;

// The classes cPrintPreview, cPreviewSettings and cXtraReportHelper call, written from their calls.
namespace ClinicOffice
{
    /// <summary>The print preview window: the document of a link (cPrintPreview), Export... and Close.</summary>
    public class frmPrintPreview : Form
    {
        public PrintControl printControl1;

        public frmPrintPreview()
        {
            printControl1 = new PrintControl { Name = "printControl1", Dock = DockStyle.Fill };
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            Button export = new Button { Name = "btExport", Text = "Export...", AutoSize = true };
            Button close = new Button { Name = "btClose", Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            export.Click += (s, e) => ExportDocument();
            bar.Controls.AddRange(new Control[] { export, close });
            Controls.Add(printControl1);
            Controls.Add(bar);
            CancelButton = close;
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Writes the document to the PDF or CSV file the user names.</summary>
        private void ExportDocument()
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "PDF file (*.pdf)|*.pdf|CSV file (*.csv)|*.csv", FileName = Text })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    printControl1.PrintingSystem.Export(dlg.FileName);
        }
    }

    /// <summary>The options of the diary's print (the scheduler's print bar); it shows them, no more.</summary>
    public class FrmDiaryPrintToolOptions : Form
    {
        private PrintBarManager m_barManager;

        public FrmDiaryPrintToolOptions(ref PrintBarManager BarManager)
        {
            m_barManager = BarManager;
            Text = "Diary Print Options";
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>A list view to print: the link prints its columns and items.</summary>
    public class ListViewPrinter : Component, IListViewSource
    {
        public ListViewPrinter(ListView aListView, PageSettings Settings)
        {
            ListView = aListView;
            PageSettings = Settings;
        }

        public ListView ListView { get; }
        public PageSettings PageSettings { get; }
    }

    /// <summary>The page and paper of printouts.</summary>
    public static class Printing
    {
        public static PageSettings DefaultPageSettings { get; } = new PageSettings();

        /// <summary>The printer's A4 paper, else A4 (in hundredths of an inch).</summary>
        public static PaperSize GetPaperSizeAndMargins(ref PrinterSettings PS)
        {
            foreach (PaperSize size in PS.PaperSizes)
                if (size.Kind == PaperKind.A4)
                    return size;
            return new PaperSize("A4", 827, 1169);
        }

        /// <summary>Makes the box as wide as the paper, so its text flows as it will print.</summary>
        public static void ResizeRichTextForPrint(ref RichTextBox aRTB, PaperSize Paper)
        {
            using (Graphics g = aRTB.CreateGraphics())
                aRTB.Width = (int)(Paper.Width * g.DpiX / 100);
        }
    }

    /// <summary>A practice (a row of tblPH): its name, billing address and the name it trades under.</summary>
    public class cPH
    {
        private readonly DataRow m_row;

        public cPH(ref DataTable tblPractices, string Filter, long ph_id)
        {
            m_row = tblPractices.Rows.Cast<DataRow>().FirstOrDefault(r => Conv.ToLng(r["ph_id"]) == ph_id);
        }

        private string Field(string Name) { return m_row != null && m_row.Table.Columns.Contains(Name) ? Conv.ToStg(m_row[Name]) : ""; }

        public string FullName => Field("ph_fullname");
        public string BillingAddressText => Field("ph_billingaddress");
        public string HobonestName => Field("ph_hoboname");
    }

    /// <summary>The kinds of a report's criteria.</summary>
    public enum CriteriaTokens { TOKEN_NONE, TOKEN_SEARCHFLD, TOKEN_RANGE, TOKEN_USINGVALU }

    /// <summary>The captions of the criteria and of the practice columns in printouts.</summary>
    public static class CriteriaCaptions
    {
        public const string PH_FULLNAME = "Practice";
        public const string PH_ADDRESS = "Practice Address";
        public const string PH_HOBO = "Trading Name";
        public const string CRITERIA = "Criteria";
        public const string SEARCH_LABEL = "Search";
        public const string RANGE_LABEL = "Range";
        public const string USINGVALUE_LABEL = "Using Values";
    }

    /// <summary>
    /// A report's criteria: "SearchFld:value" (a search field's value), "UsingValues:a;b" (chosen values), or
    /// "from,to" (a range); anything else is none.
    /// </summary>
    public static class ReportTokens
    {
        public const string SEARCHFLD = "SearchFld:";
        public const string USINGVALUES = "UsingValues:";

        public static CriteriaTokens CriteriaToken(string Criteria)
        {
            string c = Criteria ?? "";
            if (c.StartsWith(SEARCHFLD)) return CriteriaTokens.TOKEN_SEARCHFLD;
            if (c.StartsWith(USINGVALUES)) return CriteriaTokens.TOKEN_USINGVALU;
            return c.Contains(",") ? CriteriaTokens.TOKEN_RANGE : CriteriaTokens.TOKEN_NONE;
        }

        /// <summary>The values of a search criteria, as using values.</summary>
        public static string UsingValuesFromSearch(string Criteria)
        {
            return USINGVALUES + Criteria.Substring(SEARCHFLD.Length);
        }

        /// <summary>The values of using values, separated by commas.</summary>
        public static string ConvertUsingValuesToIDs(string Criteria)
        {
            return Criteria.Substring(USINGVALUES.Length).Replace(";", ", ");
        }

        /// <summary>A range as "from to to".</summary>
        public static string RangeFromSearch(string Criteria)
        {
            string[] parts = Criteria.Split(',');
            return parts[0] + " to " + parts[1];
        }
    }

    /// <summary>Values of rows forced to a type (none: 0 or "").</summary>
    public static class Conv
    {
        public static long ToLng(object Value) { return cString.ForceLong(Value); }
        public static string ToStg(object Value) { return cString.ForceStr(Value); }
    }

    /// <summary>Logs the errors the program goes on after.</summary>
    public static class DBErrorTrapping
    {
        public const int LOG_CALLSTACK = 1;

        public static void ProcessError(Exception exc, int Flags)
        {
            Trace.WriteLine((Flags & LOG_CALLSTACK) != 0 ? exc.ToString() : exc.Message);
        }
    }

    /// <summary>The program's settings objects.</summary>
    public static class Instances
    {
        /// <summary>The mail server settings (option EmailSettings); null when none are set.</summary>
        public static string EmailSettings
        {
            get
            {
                string v = SQL.Scalar("SELECT value FROM options WHERE name = 'EmailSettings'") as string;
                return string.IsNullOrEmpty(v) ? null : v;
            }
        }
    }

    public static partial class Config
    {
        /// <summary>Option Mail_AddPrintPreview ("1" or "true"): printed mails get the disclaimer footer.</summary>
        public static bool Mail_AddPrintPreview
        {
            get
            {
                string v = (SQL.Scalar("SELECT value FROM options WHERE name = 'Mail_AddPrintPreview'") as string ?? "").Trim().ToLower();
                return v == "1" || v == "true";
            }
        }

        /// <summary>Option Mail_Font (as "Arial, 10pt"); Arial 10 when unset.</summary>
        public static Font Mail_Font
        {
            get
            {
                string v = SQL.Scalar("SELECT value FROM options WHERE name = 'Mail_Font'") as string;
                return string.IsNullOrEmpty(v) ? new Font("Arial", 10) : (Font)new FontConverter().ConvertFromInvariantString(v);
            }
        }
    }

    public partial class cGlobals
    {
        public const string CR_NOCRITERIA_TEXT = "No criteria";
    }
}

namespace ClinicOffice.PSDev
{
    /// <summary>Prints a report after the user chose the printer.</summary>
    public class cSmartPrintTool
    {
        private readonly DevExpress.XtraReports.UI.ReportPrintTool m_tool;

        public cSmartPrintTool(DevExpress.XtraReports.UI.ReportPrintTool Tool) { m_tool = Tool; }

        public bool Configure()
        {
            using (PrintDialog dlg = new PrintDialog())
                return dlg.ShowDialog() == DialogResult.OK;
        }

        public void Print() { m_tool.Print(); }
    }
}
