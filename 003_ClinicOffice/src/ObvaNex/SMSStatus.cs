using System.Drawing;

namespace ObvaNex
{
    public enum eStatus { Idle, Working, Done, Failed }

    /// <summary>The small status pictures of the send list: a dot coloured by the status.</summary>
    public static class SMSStatus
    {
        public static Image GetImage(eStatus Status)
        {
            var bmp = new Bitmap(16, 16);
            Color c = Status == eStatus.Done ? Color.SeaGreen : Status == eStatus.Failed ? Color.Firebrick : Status == eStatus.Working ? Color.Goldenrod : Color.Gray;
            using (Graphics g = Graphics.FromImage(bmp))
            using (var b = new SolidBrush(c))
                g.FillEllipse(b, 3, 3, 10, 10);
            return bmp;
        }
    }
}
