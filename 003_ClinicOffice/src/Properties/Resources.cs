using System.Drawing;
using System.Resources;

namespace ClinicOffice.Properties
{
    /// <summary>
    /// The program's shared pictures and texts (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager m_resourceManager = new ResourceManager("ClinicOffice.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap eicon
        {
            get { return (Bitmap)m_resourceManager.GetObject("eicon"); }
        }

        internal static Bitmap layout
        {
            get { return (Bitmap)m_resourceManager.GetObject("layout"); }
        }

        internal static Bitmap Locked
        {
            get { return (Bitmap)m_resourceManager.GetObject("Locked"); }
        }

        internal static Bitmap Unlocked
        {
            get { return (Bitmap)m_resourceManager.GetObject("Unlocked"); }
        }

        internal static Bitmap data
        {
            get { return (Bitmap)m_resourceManager.GetObject("data"); }
        }

        internal static Bitmap deletered
        {
            get { return (Bitmap)m_resourceManager.GetObject("deletered"); }
        }

        /// <summary>The information sign (the script editor's module note); the system's own, as the picture is not in the first commit.</summary>
        internal static Bitmap information_icon
        {
            get { return SystemIcons.Information.ToBitmap(); }
        }

        /// <summary>The SMS editor's Save and Delete template pictures; not in the first commit, so none.</summary>
        internal static Bitmap save16
        {
            get { return (Bitmap)m_resourceManager.GetObject("save16"); }
        }

        internal static Bitmap delete16
        {
            get { return (Bitmap)m_resourceManager.GetObject("delete16"); }
        }

        /// <summary>The NHS mark the membership form's question shows; its picture is not in the first commit, so none.</summary>
        internal static Bitmap nhs_small
        {
            get { return (Bitmap)m_resourceManager.GetObject("nhs_small"); }
        }

        /// <summary>The card terminal's gateway connected (a green light).</summary>
        internal static Bitmap green50538_32
        {
            get { return (Bitmap)m_resourceManager.GetObject("green50538_32"); }
        }

        /// <summary>The card terminal's gateway not connected (a red light).</summary>
        internal static Bitmap red50531_32
        {
            get { return (Bitmap)m_resourceManager.GetObject("red50531_32"); }
        }

        /// <summary>A card, beside the previous card payments in the Worldpay terminal.</summary>
        internal static Bitmap worldpay_c32
        {
            get { return (Bitmap)m_resourceManager.GetObject("worldpay_c32"); }
        }

        /// <summary>The calendar picture of the contact-a-patient dialog's caption; not in the first commit, so none.</summary>
        internal static Bitmap imgCalendarEvents_32x32
        {
            get { return (Bitmap)m_resourceManager.GetObject("imgCalendarEvents_32x32"); }
        }

        internal static Icon Zoom_14x14
        {
            get { return (Icon)m_resourceManager.GetObject("Zoom_14x14"); }
        }

        internal static string DeleteRecord
        {
            get { return m_resourceManager.GetString("DeleteRecord"); }
        }

        internal static string DeleteRecordHelp
        {
            get { return m_resourceManager.GetString("DeleteRecordHelp"); }
        }

        internal static string EditRecord
        {
            get { return m_resourceManager.GetString("EditRecord"); }
        }

        internal static string OpenPatientRecord
        {
            get { return m_resourceManager.GetString("OpenPatientRecord"); }
        }

        internal static string FormsFiles
        {
            get { return m_resourceManager.GetString("FormsFiles"); }
        }

        internal static string OpenClinicalPatientNotes
        {
            get { return m_resourceManager.GetString("OpenClinicalPatientNotes"); }
        }

        internal static string ClinicalSummary
        {
            get { return m_resourceManager.GetString("ClinicalSummary"); }
        }

        internal static string MarkFileAsPrinted
        {
            get { return m_resourceManager.GetString("MarkFileAsPrinted"); }
        }

        internal static string MarkFileAsNotPrinted
        {
            get { return m_resourceManager.GetString("MarkFileAsNotPrinted"); }
        }

        internal static string ClinicalPatientNotesGridUCError
        {
            get { return m_resourceManager.GetString("ClinicalPatientNotesGridUCError"); }
        }

        /// <summary>A button picture of the document signing form; not in the first commit, so none.</summary>
        internal static Bitmap save
        {
            get { return (Bitmap)m_resourceManager.GetObject("save"); }
        }

        /// <summary>A button picture of the document signing form; not in the first commit, so none.</summary>
        internal static Bitmap print16x161
        {
            get { return (Bitmap)m_resourceManager.GetObject("print16x161"); }
        }

        /// <summary>A button picture of the document signing form; not in the first commit, so none.</summary>
        internal static Bitmap Cancel_16
        {
            get { return (Bitmap)m_resourceManager.GetObject("Cancel_16"); }
        }

        /// <summary>A button picture of the document signing form; not in the first commit, so none.</summary>
        internal static Bitmap ZoomIn_16x16
        {
            get { return (Bitmap)m_resourceManager.GetObject("ZoomIn_16x16"); }
        }

        /// <summary>A button picture of the document signing form; not in the first commit, so none.</summary>
        internal static Bitmap Previous_16
        {
            get { return (Bitmap)m_resourceManager.GetObject("Previous_16"); }
        }

        /// <summary>A button picture of the document signing form; not in the first commit, so none.</summary>
        internal static Bitmap Next_16
        {
            get { return (Bitmap)m_resourceManager.GetObject("Next_16"); }
        }
    }
}
