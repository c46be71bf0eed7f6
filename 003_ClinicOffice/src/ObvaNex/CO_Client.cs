using System.Windows.Forms;
using CO_DB;
using DevExpress.LookAndFeel;
using ClinicOffice;

namespace ObvaNex
{
    /// <summary>
    /// The program as the clinical controls reach it: gUser is the signed-in user's side of the main window.
    /// </summary>
    public static partial class CO_Client
    {
        public static cClientUser gUser { get; } = new cClientUser();
    }

    /// <summary>
    /// The user's look and feel, the caption of the frame on show (its tab) and the record named in the status bar.
    /// </summary>
    public class cClientUser
    {
        public UserLookAndFeel LF { get { return UserLookAndFeel.Default; } }

        /// <summary>The caption of the current frame's tab.</summary>
        public string CaptionBarText
        {
            get { return CurrentPage == null ? null : CurrentPage.Text; }
            set { if (CurrentPage != null) CurrentPage.Text = value; }
        }

        public int CaptionBarImageIndex { get; set; }

        /// <summary>The record's description, shown in the main window's status bar.</summary>
        public void DisplayStatus(cDBBaseRec Rec)
        {
            if (cGlobals.MainForm != null)
                cGlobals.MainForm.SetClinicStatusBarLabel(Rec == null ? "" : Rec.GetDescWithExtra());
        }

        private static Control CurrentPage
        {
            get { return cGlobals.MainForm == null || cGlobals.MainForm.CurrentFrame == null ? null : cGlobals.MainForm.CurrentFrame.Parent; }
        }
    }
}
