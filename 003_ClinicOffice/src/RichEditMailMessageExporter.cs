/*
 * Turns the contents of a rich-text editor into the HTML body of a mail message, writing each
 * picture to a work folder and attaching it under a content id. The constructor works out the
 * folder and recreates it empty. Export then asks the editor for HTML, passing this object as the
 * URI provider. The editor calls CreateImageUri once per picture, and the HTML links to that
 * attachment through a cid: reference.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraPrinting.HtmlExport;
using MailBee.Html;
using MailBee.Mime;
using MailBee.SmtpMail;
using DevExpress.XtraPrinting;
using DevExpress.XtraExport.Helpers;
using DevExpress.XtraRichEdit;
using DevExpress.Office.Services;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Export.Html;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Commands.Internal;
using DevExpress.Utils;
using PSImages;
using DevExpress.Office.Utils;
using System.Security.AccessControl;
using PSTaskDialog;
using CO_DB;
using System.Security.Cryptography;
using PSMail;

namespace ClinicOffice
{
    internal class RichEditMailMessageExporter : IUriProvider
    {
        private readonly RichEditControl m_richEdit;
        private readonly MailMessage m_msg;
        private readonly string m_tempFolder;
        /// <summary>
        /// Shared by CreateCssUri and CreateImageUri, so the names they build stay unique within
        /// one exporter; it starts at 0.
        /// </summary>
        private int m_image_id;

        public RichEditMailMessageExporter(RichEditControl aRichEditControl, MailMessage aMailMessage, string aTempFolder)
        {
            m_richEdit = aRichEditControl;
            m_msg = aMailMessage;
            // Splits the given folder into its last name and its parent: for X\abc, folder is abc
            // and path is X. Any last name other than Content is swapped for Content, which gives
            // X\Content.
            string folder = Path.GetFileName(aTempFolder);
            string path = aTempFolder.Substring(0, aTempFolder.Length - (folder.Length + 1));
            if (!folder.Equals("Content", StringComparison.Ordinal)) {
                folder = "Content";
                aTempFolder = Path.Combine(path, folder);
            }
            // Unless the parent equals the system temp path, every Content subfolder of it is
            // removed along with all its files.
            if (!path.Equals(Path.GetTempPath(), StringComparison.OrdinalIgnoreCase)) {
                // Cleaning of the all the old content folders
                string[] directories = Directory.GetDirectories(path, "Content");
                foreach (string dir in directories)
                    Directory.Delete(dir, true);
            }
            m_tempFolder = aTempFolder;
            // The work folder starts empty and exists before Export writes pictures into it.
            if (Directory.Exists(m_tempFolder)){
                Directory.Delete(m_tempFolder, true);
            }
            // Create the requested folder inside the temp one
            Directory.CreateDirectory(m_tempFolder);
        }

        public virtual void Export()
        {
            m_richEdit.BeforeExport += OnBeforeExport;
            HtmlDocumentExporterOptions options = new HtmlDocumentExporterOptions();
            options.CssPropertiesExportType = CssPropertiesExportType.Inline;
            options.EmbedImages = false;
            options.ExportRootUri = Path.Combine(m_tempFolder, "images") + Path.DirectorySeparatorChar;
            // GetHtmlText calls back into CreateCssUri and CreateImageUri through this
            // IUriProvider, and the HTML it returns replaces the message body.
            m_msg.BodyHtmlText = m_richEdit.Document.GetHtmlText(m_richEdit.Document.Range, this, options);
        }


        private void OnBeforeExport(object sender, BeforeExportEventArgs e)
        {
        }

        public string CreateCssUri(string rootUri, string styleText, string relativeUri)
        {
            string livename = "clinicoffice_" + this.m_image_id++.ToString() + ".cs";
            return rootUri + livename;
        }

        public string CreateImageUri(string rootUri, OfficeImage image, string relativeUri)
        {
            // With the counter at 3, the name is clinicoffice_3, then a dot and the name of the
            // image's format; the counter then moves to 4.
            string livename = "clinicoffice_" + this.m_image_id++.ToString() + "." + image.RawFormat.ToString();
            string containerpath = Path.Combine(m_tempFolder, livename);
            using (MemoryStream ms = new MemoryStream(image.RawData))
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                {
                    img.Save(containerpath); // this makes a file in the temp folder.
                    string cidstr = livename;
                    // The file is attached with its own name as its content id. The returned cid:
                    // URI is what the HTML uses as the picture's source, which ties each picture
                    // to its attachment.
                    m_msg.Attachments.Add(containerpath, livename, cidstr);
                    return "cid:" + cidstr;
                }
            }
        }
    }

}
