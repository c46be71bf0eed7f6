/*
 * Holds serializable metadata for a document job: identifiers for the job, the person and the
 * staff member, plus a list of document entries that are each a letter or a form. AddLetter and
 * AddForm build an entry with only the fields for their kind filled in, create the Docs list on
 * first use, append the entry and return it so the caller can set more on it. ToXML and FromXML
 * turn a whole job into an XML string and back through XML_Functions.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace ClinicOffice
{
    [Serializable]
    public class cEDocs_JobMeta
    {

        public int JobCode { get; set; }

        public string DatabaseName { get; set; }

        public string JobName { get; set; }
        public long? PerID { get; set; }

        public string PerName { get; set; }

        public long? StaffID { get; set; }

        public List<cEDocs_DocMeta> Docs { get; set; }

        public List<long> UpdateConsentIDs { get; set; }

        /// <summary>
        /// The new letter's Letter_SaveFolderID starts as null, and its Form_ fields keep their
        /// defaults (false, the enum's zero value, null).
        /// </summary>
        public cEDocs_DocMeta AddLetter(string Title, string SourceFile, eEDocs_SaveLocation SaveLocation, long ReportID)
        {
            cEDocs_DocMeta letter = new cEDocs_DocMeta { Title = Title, DocType = eEDocs_DocType.Letter, SourceFile = SourceFile, SaveLocation = SaveLocation, Letter_ReportID = ReportID, Letter_SaveFolderID = null };
            // Docs has no initializer, so it is null until the first add; this line also covers a
            // job rebuilt from XML that had no documents.
            if (Docs == null) Docs = new List<cEDocs_DocMeta>();
            Docs.Add(letter);
            return letter;
        }

        public cEDocs_DocMeta AddForm(string Title, string SourceFile, string TableName, eEDocs_SaveLocation SaveLocation, bool PDFRequired, eEDocs_SaveLocation PDFSaveLocation, string PDFSignatureText) {
            // A form leaves Letter_ReportID at 0 and Letter_SaveFolderID null;
            // Form_PDFSaveFolderID always starts null and is filled in later by the caller.
            cEDocs_DocMeta form = new cEDocs_DocMeta {
                Title = Title, DocType = eEDocs_DocType.Form, SourceFile = SourceFile, SaveLocation = SaveLocation,
                Form_TableName = TableName, Form_PDFRequired = PDFRequired, Form_PDFSaveLocation = PDFSaveLocation, Form_PDFSaveFolderID = null, Form_PDFSignatureText = PDFSignatureText
            };
            if (Docs == null) Docs = new List<cEDocs_DocMeta>();
            Docs.Add(form);
            return form;
        }

        public string ToXML()
        {
            return XML_Functions.Object_to_XMLString(this);
        }

        public static cEDocs_JobMeta FromXML(string XMLSource)
        {
            object job = XML_Functions.XMLString_to_Object(XMLSource, typeof(cEDocs_JobMeta));
            // A null result from the deserializer comes back as null; an object of another type
            // makes the cast throw InvalidCastException.
            return (cEDocs_JobMeta)job;
        }
    }

    [Serializable]
    public class cEDocs_DocMeta
    {

        public string Title { get; set; }
        public eEDocs_DocType DocType { get; set; }

        public string SourceFile { get; set; }

        public eEDocs_SaveLocation SaveLocation { get; set; }

        /// <summary>
        /// AddLetter is the only method here that sets this field, so it stays 0 on form entries.
        /// </summary>
        public long Letter_ReportID { get; set; }

        public long? Letter_SaveFolderID { get; set; }
        public string Form_TableName { get; set; }

        public bool Form_PDFRequired { get; set; }

        public eEDocs_SaveLocation Form_PDFSaveLocation { get; set; }

        public long? Form_PDFSaveFolderID { get; set; }

        public string Form_PDFSignatureText { get; set; }
    }
}
