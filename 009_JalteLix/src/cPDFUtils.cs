/*
 * Converts between PDF files and in-memory images, in both directions. CreatePDFFromImages writes
 * one page per image, re-encoding each as JPEG and stretching it to fill its page. It can copy
 * page size and orientation from a template PDF, but only when that template has exactly as many
 * pages as there are images. ConvertPDFToImages renders a PDF into numbered PNG files in a fresh
 * temp folder, using the Ghostscript DLL beside the executing assembly. It then loads those files
 * in page order and deletes the folder.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Ghostscript.NET;
using Ghostscript.NET.Processor;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Reflection;
using ZenleVo;

namespace JalteLix {
    public static class cPDFUtils {
        public static void CreatePDFFromImages(string PDFFileName, List<Image> Images, string UseTemplatePDF = "") {
            PdfDocument infile = null;
            if (!string.IsNullOrEmpty(UseTemplatePDF) && File.Exists(UseTemplatePDF)) {
                infile = PdfSharp.Pdf.IO.PdfReader.Open(UseTemplatePDF, PdfDocumentOpenMode.ReadOnly);
                // A template whose page count differs from the image count is discarded, so every
                // page keeps the default size instead of being matched by index.
                if (infile.Pages.Count != Images.Count) {
                    infile.Close();
                    infile.Dispose();
                    infile = null;
                }
            }
            PdfDocument doc = new PdfDocument();
            try {
                foreach (Image img in Images) {
                    PdfPage pg = new PdfPage();
                    XGraphics g;
                    if (infile != null) {
                        // Pages are added only after this block, so the count of pages added so
                        // far is this image's index; the third image reads template page 2.
                        int PageIndex = doc.Pages.Count;
                        // An Undefined template size leaves the new page at its default size,
                        // while orientation is still copied.
                        if (infile.Pages[PageIndex].Size != PdfSharp.PageSize.Undefined)
                            pg.Size = infile.Pages[PageIndex].Size;
                        pg.Orientation = infile.Pages[PageIndex].Orientation;
                    }
                    doc.Pages.Add(pg);
                    g = XGraphics.FromPdfPage(pg);
                    using (MemoryStream ms = new MemoryStream()) {
                        img.Save(ms, ImageFormat.Jpeg);
                        ms.Position = 0;
                        XImage xi = XImage.FromStream(ms);
                        // The image is drawn at the full page width and height, so its aspect
                        // ratio is not preserved.
                        g.DrawImage(xi, 0, 0, pg.Width, pg.Height);
                    }
                }
                doc.Save(PDFFileName);
            } finally {
                // Runs even if saving throws, so both the output and the template document get
                // closed.
                doc.Close();
                if (infile != null) {
                    infile.Close();
                    infile.Dispose();
                }
            }
        }

        public static List<Image> ConvertPDFToImages(string PDFFileName, int DPI = 300) {
            GhostscriptVersionInfo verInfo = new GhostscriptVersionInfo(
                Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath),
                Environment.Is64BitProcess ? "x64\\gsdll64.dll" : "x86\\gsdll32.dll"));
            GhostscriptProcessor proc = new GhostscriptProcessor(verInfo);
            string outputFolder = cMisc.GetUnusedFolderName(Path.Combine(Path.GetTempPath(), "GhostScript"), true);
            Directory.CreateDirectory(outputFolder);
            List<string> switches = new List<string>();
            switches.Add("-q");
            switches.Add("-dSAFER");
            switches.Add("-dBATCH");
            switches.Add("-dNOPAUSE");
            switches.Add("-sDEVICE=png16m");
            // The %d pattern makes Ghostscript write one file per page, numbered from 1.
            switches.Add("-sOutputFile=" + Path.Combine(outputFolder, "%d.png"));
            switches.Add("-dUseCIEColor");
            switches.Add("-dTextAlphaBits=4");
            switches.Add("-dGraphicsAlphaBits=4");
            switches.Add("-dGridFitTT=2");
            switches.Add("-r" + DPI.ToString());
            switches.Add("-dPDFFitPage");
            switches.Add(PDFFileName);
            proc.Process(switches.ToArray());
            List<string> files = new List<string>(Directory.GetFiles(outputFolder));
            // The sort is numeric because plain string order would put 10.png before 2.png.
            files.Sort((string f1, string f2) => {
                int n1 = int.Parse(Path.GetFileNameWithoutExtension(f1));
                int n2 = int.Parse(Path.GetFileNameWithoutExtension(f2));
                return n1.CompareTo(n2);

            });
            List<Image> sl = new List<Image>();
            foreach (string s in files) {
                // A Bitmap opened from a path keeps its file locked, so an in-memory copy is kept
                // instead, which lets the folder be deleted below.
                using (Bitmap tmp = new Bitmap(s))
                    sl.Add(new Bitmap(tmp));
            }
            cMisc.NukeFolder(outputFolder);
            return sl;
        }
    }
}
