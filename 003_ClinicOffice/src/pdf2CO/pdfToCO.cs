using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace pdf2CO
{
    /// <summary>
    /// Turns a PDF document into the program's import data set (a TBL file: the document, DocumentsExternal, and its
    /// folder links, DocumentsFolderLinks), the PDF itself kept in the records folder. Pages are counted; they are not
    /// rendered to images (no PDF renderer here).
    /// </summary>
    public static class pdfToCO
    {
        public static void Run(IWin32Window Owner, string PDFFileName, string TBLFileName, string RecordsFolder, out int ImageCount)
        {
            ImageCount = Regex.Matches(File.ReadAllText(PDFFileName), @"/Type\s*/Page[^s]").Count;
            if (ImageCount == 0) return;
            Directory.CreateDirectory(RecordsFolder);
            File.Copy(PDFFileName, Path.Combine(RecordsFolder, Path.GetFileName(PDFFileName)), true);
            using (var ds = new DataSet("TBL"))
            {
                DataTable doc = ds.Tables.Add("DocumentsExternal");
                foreach (string c in new[] { "SubType", "Description", "DocID", "FolderDescription" }) doc.Columns.Add(c);
                doc.Columns.Add("SessID", typeof(long));
                doc.Columns.Add("CasID", typeof(long));
                string name = Path.GetFileNameWithoutExtension(PDFFileName);
                doc.Rows.Add("ImportedTestResults", name, name, "", 0L, 0L);
                DataTable links = ds.Tables.Add("DocumentsFolderLinks");
                links.Columns.Add("PerID", typeof(long));
                links.Columns.Add("FolderID", typeof(long));
                links.Columns.Add("FolderDescription");
                links.Columns.Add("UserID");
                ds.WriteXml(TBLFileName, XmlWriteMode.WriteSchema);
            }
        }
    }
}
