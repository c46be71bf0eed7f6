using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>An error report: what failed, what the user did, and an image of the screen; it goes to the trace log and, unless quiet, to the user.</summary>
    public class clsSystemError_v2
    {
        private readonly string m_code;
        private readonly Exception m_ex;
        private readonly int m_number;
        private readonly List<string> m_details = new List<string>();

        public clsSystemError_v2(string Code, Exception ex, int Number, bool ShowToUser = true)
        {
            m_code = Code;
            m_ex = ex;
            m_number = Number;
            this.ShowToUser = ShowToUser;
        }

        public bool ShowToUser { get; }
        public void SetDetail_Message(string Message) { m_details.Add(Message); }
        public void SetDetail_UserAction(string Action, string Where) { m_details.Add(Action + " (" + Where + ")"); }
        public void SetDetail_OtherEmailAddress(string Address) { m_details.Add("report to " + Address); }
        public void SetDetail_Image(string Name, byte[] Image) { m_details.Add(Name + ": " + Image.Length + " bytes"); }

        /// <summary>Quiet: the report goes to the trace log only.</summary>
        public void SubmitErrorToSystem(bool Quiet = false)
        {
            string text = "Error " + m_number + " (" + m_code + "): " + m_ex.Message + "\r\n" + string.Join("\r\n", m_details);
            System.Diagnostics.Trace.WriteLine(text);
            if (ShowToUser && !Quiet)
                MessageBox.Show(text, "Error");
        }
    }

    /// <summary>A picture of a control as the user sees it, for an error report.</summary>
    public static class UserFeedback
    {
        public static System.IO.MemoryStream GetImageOfCurrentUserFeedback(Control control)
        {
            var ms = new System.IO.MemoryStream();
            using (var bmp = new System.Drawing.Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height)))
            {
                control.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            }
            return ms;
        }
    }
}
