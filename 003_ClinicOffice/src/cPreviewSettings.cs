/*
 * Stores print layout choices (orientation, margins, header and footer text and fonts, paper, fit
 * and scale, printer name, watermark) and moves them between DevExpress links, print tools and XML
 * text. ReadFromLink captures the state of a link after preview, and ApplyToLink and
 * ApplyToPrintTool push stored values back before a document is built. FromString, FromDataRow and
 * ToXMLString round-trip the object through XmlSerializer, so every public field and the Title
 * property take part in persistence. Compare and Equals count two instances as equal when their
 * serialized bytes match exactly.
 */
#region

using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraPrinting;

#endregion

using mbrick = DevExpress.XtraPrinting.BrickAlignment;
using mdoc = DevExpress.XtraPrinting.Document;
using mfontstyle = System.Drawing.FontStyle;
using mpaperkind = System.Drawing.Printing.PaperKind;
using mprinterset = System.Drawing.Printing.PrinterSettings;

namespace ClinicOffice
{
    /// <summary>
    /// Every setting is a public field so that XmlSerializer writes and reads it without extra
    /// code; the defaults below apply to any field missing from stored XML.
    /// </summary>
    [Serializable]
    public class cPreviewSettings
    {
        #region Fields

        /// <summary>
        /// Defaults to false (portrait); copied to both the link and the print tool's page
        /// settings.
        /// </summary>
        public bool Landscape;

        /// <summary>
        /// All four margins default to 200 and are copied unchanged into and out of
        /// LinkBase.Margins.
        /// </summary>
        public int MarginTop = 200;

        public int MarginBottom = 200;

        public int MarginLeft = 200;

        public int MarginRight = 200;

        /// <summary>
        /// Stays null until ReadFromLink fills it; ApplyToLink treats null the same as an empty
        /// list.
        /// </summary>
        public StringCollection HeaderContent;

        public mbrick HeaderAlignment = BrickAlignment.Near;

        public string HeaderFont_Name = "Arial";

        public float HeaderFont_Size = 10;

        public mfontstyle HeaderFont_Style = FontStyle.Regular;

        public StringCollection FooterContent;

        public mbrick FooterAlignment = BrickAlignment.Near;

        public string FooterFont_Name = "Arial";

        public float FooterFont_Size = 10;

        public mfontstyle FooterFont_Style = FontStyle.Regular;

        public mpaperkind PaperKind = PaperKind.A4;

        public string PaperName;

        /// <summary>
        /// Copied to Document.AutoFitToPagesWidth by ApplyToPrintTool and read back by ReadFromLink
        /// when the link has a printing system.
        /// </summary>
        public int AutoFitToPagesWidth = 1;

        /// <summary>
        /// Held as a percentage: ApplyToPrintTool divides by 100, so the default 75 becomes a
        /// document scale of 0.75.
        /// </summary>
        public float ScaleFactor = 75f;

        /// <summary>
        /// Holds only a printer name, captured by ReadFromPrintTool and selected again by
        /// ApplyToPrintTool.
        /// </summary>
        public string PrinterSettings;

        /// <summary>
        /// Either plain watermark text or the form "PT:text", which ApplyToPrintTool shows as
        /// "text" in the mail font.
        /// </summary>
        public string Watermark = "";

        #endregion Fields

        #region Methods

        /// <summary>
        /// Reads the column as a string and hands it to FromString, so an empty or missing value
        /// yields null instead of default settings.
        /// </summary>
        public static cPreviewSettings FromDataRow(DataRow Row, String Fieldname)
        {
            cPreviewSettings Result;

            Result = FromString(Conv.ToStg(Row[Fieldname]));
            return Result;
        }

        public static cPreviewSettings FromString(String Source)
        {
            Type SettingsType;
            cPreviewSettings Result;
            System.IO.StringReader S;
            XmlSerializer XS;


            // Callers must handle null: nothing is deserialized from null or empty text.
            if (String.IsNullOrEmpty(Source))
            {
                return null;
            }
            else
            {
                // Resolving the type by its full name ties this to the namespace and class name;
                // if either changes, GetType returns null and the XmlSerializer constructor fails.
                SettingsType = System.Type.GetType("ClinicOffice.cPreviewSettings");
                S = new System.IO.StringReader(Source);
                XS = new XmlSerializer(SettingsType);
                // Malformed XML makes Deserialize throw, and nothing here catches it.
                Result = (cPreviewSettings) XS.Deserialize(S);
                S.Close();
                return Result;
            }
        }

        /// <summary>
        /// Two settings count as equal only when their XML serializations are byte-for-byte
        /// identical, so a difference in any serialized field, Title included, makes them unequal.
        /// </summary>
        public static bool Compare(cPreviewSettings set1, cPreviewSettings set2)
        {
            MemoryStream Stream1;
            MemoryStream Stream2;
            XmlSerializer Serializer;
            int i;
            bool Result;


            Stream1 = new MemoryStream();
            Stream2 = new MemoryStream();

            Serializer = new XmlSerializer(System.Type.GetType("ClinicOffice.cPreviewSettings"));
            Serializer.Serialize(Stream1, set1);
            Serializer.Serialize(Stream2, set2);

            // Serializations of different length must differ somewhere, so the byte loop is
            // skipped.
            if (Stream1.Length != Stream2.Length)
            {
                return false;
            }

            for (i = 0; i <= Stream1.Length - 1; i++)
            {
                if (Stream1.ToArray()[i] != Stream2.ToArray()[i])
                {
                    return false;
                }
            }

            Result = true;

            Stream1.Close();
            Stream2.Close();

            return Result;
        }


        /// <summary>
        /// Serialized with the fields and used as the document name by ApplyToPrintTool and
        /// ApplyToDocument.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// XmlSerializer requires a public parameterless constructor to create instances during
        /// FromString.
        /// </summary>
        public cPreviewSettings()
        {
        }

        public cPreviewSettings(string Title)
        {
            this.Title = Title;
        }

        /// <summary>
        /// Copies orientation, margins, paper and fit-to-width from the link; header and footer are
        /// read only when the link uses a PageHeaderFooter, otherwise the previous values are kept.
        /// Scale, watermark and printer are not read here.
        /// </summary>
        public void ReadFromLink(LinkBase lnk)
        {
            PageHeaderFooter phf;

            Landscape = lnk.Landscape;
            MarginTop = lnk.Margins.Top;
            MarginBottom = lnk.Margins.Bottom;
            MarginLeft = lnk.Margins.Left;
            MarginRight = lnk.Margins.Right;

            phf = lnk.PageHeaderFooter as PageHeaderFooter;
            if (phf != null)
            {
                // A fresh collection replaces any earlier contents instead of appending to them.
                HeaderContent = new StringCollection();
                foreach (string s in phf.Header.Content)
                {
                    HeaderContent.Add(s);
                }
                HeaderAlignment = phf.Header.LineAlignment;
                HeaderFont_Name = phf.Header.Font.Name;
                HeaderFont_Size = phf.Header.Font.Size;
                HeaderFont_Style = phf.Header.Font.Style;

                FooterContent = new StringCollection();
                foreach (string s in phf.Footer.Content)
                {
                    FooterContent.Add(s);
                }
                FooterAlignment = phf.Footer.LineAlignment;
                FooterFont_Name = phf.Footer.Font.Name;
                FooterFont_Size = phf.Footer.Font.Size;
                FooterFont_Style = phf.Footer.Font.Style;
            }

            PaperKind = lnk.PaperKind;
            PaperName = lnk.PaperName;

            if (lnk.PrintingSystem != null)
            {
                AutoFitToPagesWidth = lnk.PrintingSystem.Document.AutoFitToPagesWidth;
            }
        }

        /// <summary>
        /// Reverse of ReadFromLink: creates a PageHeaderFooter when the link has none, so header
        /// and footer can always be written.
        /// </summary>
        public void ApplyToLink(LinkBase lnk)
        {
            PageHeaderFooter phf;
            mprinterset PS;

            lnk.Landscape = Landscape;
            lnk.Margins.Top = MarginTop;
            lnk.Margins.Bottom = MarginBottom;
            lnk.Margins.Left = MarginLeft;
            lnk.Margins.Right = MarginRight;

            phf = lnk.PageHeaderFooter as PageHeaderFooter;
            if (phf == null)
            {
                phf = new PageHeaderFooter();
                lnk.PageHeaderFooter = phf;
            }

            // Clearing first means applying the same settings twice does not duplicate header
            // lines.
            phf.Header.Content.Clear();
            if (HeaderContent != null)
            {
                foreach (string s in HeaderContent)
                {
                    phf.Header.Content.Add(s);
                }
            }
            phf.Header.LineAlignment = HeaderAlignment;
            // A new Font is built from the stored name, size and style.
            phf.Header.Font = new Font(HeaderFont_Name, HeaderFont_Size, HeaderFont_Style);

            phf.Footer.Content.Clear();
            if (FooterContent != null)
            {
                foreach (string s in FooterContent)
                {
                    phf.Footer.Content.Add(s);
                }
            }
            phf.Footer.LineAlignment = FooterAlignment;
            phf.Footer.Font = new Font(FooterFont_Name, FooterFont_Size, FooterFont_Style);

            lnk.PaperKind = PaperKind;

            // PaperName is applied only when the default printer reports a paper size with exactly
            // that name; otherwise the link keeps its current paper name and relies on PaperKind
            // alone.
            if (!string.IsNullOrEmpty(PaperName))
            {
                PS = new mprinterset();
                for (int i = 0; i <= PS.PaperSizes.Count - 1; i++)
                {
                    if (PS.PaperSizes[i].PaperName == PaperName)
                    {
                        lnk.PaperName = PaperName;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Names the document, then applies the settings, watermark included, through a new
        /// PrintTool wrapped around the document's printing system.
        /// </summary>
        public void ApplyToDocument(mdoc doc)
        {
            doc.Name = Title;
            ApplyToPrintTool(new PrintTool(doc.PrintingSystem));
        }

        /// <summary>
        /// Only the printer name is captured; page and watermark values are left as they are.
        /// </summary>
        public void ReadFromPrintTool(PrintTool aPrintTool)
        {
            PrinterSettings = aPrintTool.PrinterSettings.PrinterName;
        }

        public void ApplyToPrintTool(PrintTool aPrintTool)
        {
            ApplyToPrintTool(aPrintTool, true);
        }

        /// <summary>
        /// With ApplyWatermark true this also selects the printer and sets the watermark; with
        /// false it clears the watermark text and leaves the printer alone. Any exception is
        /// reported in a message box and logged rather than rethrown.
        /// </summary>
        public void ApplyToPrintTool(PrintTool aPrintTool, bool ApplyWatermark)
        {
            System.Drawing.Printing.PrinterSettings PrinterSettings_Renamed;
            PrintingSystemBase PS;
            String[] Parts;

            PrinterSettings_Renamed = new mprinterset();
            try
            {
                PS = aPrintTool.PrintingSystem;

                if (ApplyWatermark)
                {
                    if (PrinterSettings != null)
                    {
                        PrinterSettings_Renamed.PrinterName = PrinterSettings;
                    }
                    // An empty name here means neither a stored name nor a default printer was
                    // found, so the first installed printer is used; with no printers installed
                    // the index throws and the catch below handles it.
                    if (PrinterSettings_Renamed.PrinterName == "")
                    {
                        PrinterSettings_Renamed.PrinterName = mprinterset.InstalledPrinters[0];
                    }
                    aPrintTool.PrinterSettings.PrinterName = PrinterSettings_Renamed.PrinterName;
                }
                else
                {
                    // reset watermark to nothing
                    PS.Watermark.Text = "";
                }

                PS.Document.Name = Title;
                PS.Document.AutoFitToPagesWidth = AutoFitToPagesWidth;
                // The percentage is converted to a fraction, e.g. 75 becomes 0.75.
                PS.Document.ScaleFactor = ScaleFactor / 100;
                PS.PageSettings.Landscape = Landscape;

                if (ApplyWatermark)
                {
                    PS.Watermark.Text = Watermark;

                    if (!string.IsNullOrEmpty(Watermark))
                    {
                        // Example: "PT:Confidential" splits into ["PT", "Confidential"], so the
                        // mail font is used and the text becomes "Confidential"; a bare "PT" has
                        // one part and is shown as is; in "PT:a:b" only "a" is shown.
                        Parts = Watermark.Split(':');
                        if (Parts[0] == "PT" && Parts.Length > 1)
                        {
                            PS.Watermark.Font = new Font(Config.Mail_Font.FontFamily,
                                                         Config.Mail_Font.Size,
                                                         Config.Mail_Font.Style);
                            PS.Watermark.Text = Parts[1];
                        }
                    }

                    // Any non-empty watermark is drawn in front of the page content, not behind
                    // it.
                    if (!String.IsNullOrEmpty(PS.Watermark.Text))
                    {
                        PS.Watermark.ShowBehind = false;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("ApplyToPrintTool failure");
                DBErrorTrapping.ProcessError(exc, DBErrorTrapping.LOG_CALLSTACK);
            }
        }

        /// <summary>
        /// Serializes through a StringWriter, so the XML declaration names UTF-16; FromString reads
        /// this text back.
        /// </summary>
        public string ToXMLString()
        {
            StringWriter S;
            XmlSerializer XS;
            string Result = "";

            XS = new XmlSerializer(typeof (cPreviewSettings));
            S = new StringWriter();
            XS.Serialize(S, this);
            Result = S.ToString();

            return Result;
        }

        /// <summary>
        /// An overload, not an override of Object.Equals, so collections and other code calling
        /// Equals(object) still use reference equality.
        /// </summary>
        public bool Equals(cPreviewSettings CompareTo)
        {
            return Compare(this, CompareTo);
        }

        /// <summary>
        /// The XML form is returned, so logging or displaying an instance shows every serialized
        /// setting.
        /// </summary>
        public override string ToString()
        {
            return ToXMLString();
        }

        #endregion Methods
    }
}
