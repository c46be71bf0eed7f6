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

        /// <summary>The NHS mark the membership form's question shows; its picture is not in the first commit, so none.</summary>
        internal static Bitmap nhs_small
        {
            get { return (Bitmap)m_resourceManager.GetObject("nhs_small"); }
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
    }
}
