using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClinicOffice;
using ObvaNex;
using Xunit;

namespace Tests
{
    /// <summary>The clinical side (issue 20): e-doc job descriptions.</summary>
    public class ClinicalTests
    {
        private static object Field(object o, string Name) => ReportsTests.Field(o, Name);

        [Fact]
        public void VisualNoteTemplatesAreImportedAndListedWithTheirPreview()
        {
            ReportsTests.Sql("DELETE FROM sys_visnote");
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string png = Path.Combine(dir, "Left knee.png");
            using (var bmp = new Bitmap(1280, 960))
                bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                using (frmMain main = ReportsTests.LogOn())
                {
                    Action open = () => main.FindRibbonItem("bbiVisNoteTemplateManager").PerformClick();
                    bool empty = false;
                    ReportsTests.WithWindows(open, frm =>
                    {
                        // No templates: the list is off and the panel with the code's own notice and Import shows.
                        empty = !((ListBox)Field(frm, "lbxTemplates")).Enabled && ((Panel)Field(frm, "pnlModule")).Visible
                            && ((Label)Field(frm, "lbPurchase")).Visible && ((Control)Field(frm, "btImport")).Visible;
                    });
                    Assert.True(empty);

                    ReportsTests.WithWindows(frmVisNoteSelect.ImportDefaultVisNoteTemplates, ReportsTests.FileName(png));

                    Size preview = Size.Empty;
                    string name = null;
                    ReportsTests.WithWindows(open, frm =>
                    {
                        var list = (ListBox)Field(frm, "lbxTemplates");
                        Assert.True(list.Enabled);
                        Assert.False(((Panel)Field(frm, "pnlModule")).Visible);
                        list.SelectedIndex = -1;
                        list.SelectedIndex = 0;
                        name = ((frmVisNoteSelect)frm).SelectedName;
                        preview = ((frmVisNoteSelect)frm).SelectedImage.Size;
                    });
                    Assert.Equal("Left knee", name);
                    Assert.Equal(new Size(640, 480), preview);
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void EDocsJobKeepsItsLettersAndFormsThroughXml()
        {
            var job = new cEDocs_JobMeta { JobName = "Consent pack", PerID = 7 };
            job.AddLetter("Welcome", "welcome.rtf", eEDocs_SaveLocation.PatientDocs, 12);
            job.AddForm("History", "history.frm", "form_history", eEDocs_SaveLocation.PatientCN_Case, true, eEDocs_SaveLocation.PatientDocs, "Signed");

            cEDocs_JobMeta back = cEDocs_JobMeta.FromXML(job.ToXML());

            Assert.Equal("Consent pack", back.JobName);
            Assert.Equal(7, back.PerID);
            Assert.Null(back.StaffID);
            Assert.Equal(2, back.Docs.Count);
            Assert.Equal(eEDocs_DocType.Letter, back.Docs[0].DocType);
            Assert.Equal(12, back.Docs[0].Letter_ReportID);
            Assert.Equal(eEDocs_DocType.Form, back.Docs[1].DocType);
            Assert.Equal("form_history", back.Docs[1].Form_TableName);
            Assert.True(back.Docs[1].Form_PDFRequired);
            Assert.Null(back.Docs[1].Form_PDFSaveFolderID);
        }
    }
}
