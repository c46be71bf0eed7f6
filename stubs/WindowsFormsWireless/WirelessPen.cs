// Stand-in for the wireless signature pen SDK (WindowsFormsWireless, PSPen): a device, not rebuilt.
// Only the members that frmWPSignature calls: a capture session's requested size, the point where a
// signature is placed, the captured mask drawn as a bitmap, the pen's lock-code switch, its message boxes and the
// title of a control's form (Geo, which ucEmailEditor2 also calls).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WindowsFormsWireless
{
    /// <summary>The size of the capture area that a session asks the pen for.</summary>
    public class SessionInformation
    {
        public int RequestWidth { get; set; }
        public int RequestHeight { get; set; }
    }

    /// <summary>Where the captured signature starts on the capture area.</summary>
    public struct SigPoint
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    /// <summary>A captured signature; MaskToBmp draws it into a bitmap of the given size.</summary>
    public class MaskSig
    {
        private readonly Image m_image;

        public MaskSig(Image image) { m_image = image; }

        public Bitmap MaskToBmp(int x, int y, int width, int height, SmoothingMode mode, bool transparent)
        {
            var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = mode;
                if (!transparent) g.Clear(Color.White);
                if (m_image != null) g.DrawImage(m_image, x, y);
            }
            return bmp;
        }
    }
}

namespace PSPen
{
    public static class GenSig
    {
        /// <summary>Whether the pen takes lock codes that the program generates.</summary>
        public static bool AcceptProgramaticLockCodes { get; set; }
    }

    public static class Geo
    {
        public static void ShowWarningMessage(string text)
        {
            MessageBox.Show(text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInformationMessage(string text)
        {
            MessageBox.Show(text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>The title of the form that holds the control ("" when it is on none).</summary>
        public static string GetParentFormTitle(Control control)
        {
            Form form = control == null ? null : control.FindForm();
            return form == null ? "" : form.Text;
        }
    }
}
