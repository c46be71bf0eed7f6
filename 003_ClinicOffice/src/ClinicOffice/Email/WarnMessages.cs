using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>The warnings the e-mail frame asks before it acts.</summary>
    public static class WarnMessages
    {
        public enum enumMessage { WarnDeleteEmailFolder, WarnDeleteEmailFolder_v2, WarnEmailDragAndDrop, WarnEmailDragAndDrop_v2 }

        /// <summary>
        /// Count appears only in the drag-and-drop text; the folder messages ignore it.
        /// </summary>
        public static string Text(enumMessage Message, int Count)
        {
            switch (Message)
            {
                case enumMessage.WarnEmailDragAndDrop:
                case enumMessage.WarnEmailDragAndDrop_v2:
                    return "More than " + Count + " files were dropped. Add this one to the email as well?";
                // Both folder-delete messages, and any other value, give this text.
                default:
                    return "The folder you moved the emails from is empty now. Do you want to delete the folder?";
            }
        }

        public static MessageBoxButtons Buttons(enumMessage Message)
        {
            // Drag-and-drop asks OK/Cancel and every other message Yes/No, so callers must test
            // for the matching result.
            return Message == enumMessage.WarnEmailDragAndDrop || Message == enumMessage.WarnEmailDragAndDrop_v2 ? MessageBoxButtons.OKCancel : MessageBoxButtons.YesNo;
        }
    }
}
