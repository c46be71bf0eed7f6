// Stand-in for the Wacom STU signature pad SDK (not served by any registry here): a plain device
// with no hardware behind it. It reports no device unless ConnectedModel names an attached pad;
// FeedPenPoint plays a pen sample from that pad to every control that is capturing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using STUTablet.DataObject;

namespace STUTablet
{
    public delegate void PenPressedEventHandler(PenPoint point);

    public class STUTabletControl
    {
        private static readonly List<STUTabletControl> s_capturing = new List<STUTabletControl>();

        /// <summary>The model of the attached pad, or null when no pad is attached.</summary>
        public static string ConnectedModel { get; set; }

        /// <summary>The image on the pad's screen, null when the screen is clear.</summary>
        public static Bitmap Screen { get; private set; }

        public event PenPressedEventHandler PenPressed;
        public Capabilities capabilities = new Capabilities();
        private bool m_connected;

        public string GetModel()
        {
            if (ConnectedModel == null) throw new InvalidOperationException("No STU tablet found");
            return ConnectedModel;
        }

        public void EnsureConnected()
        {
            GetModel();
            m_connected = true;
        }

        public void DisconnectDevice()
        {
            StopCapture();
            m_connected = false;
        }

        public void SetImage(Stream image)
        {
            CheckConnected();
            Screen = new Bitmap(image);
        }

        public void Clear()
        {
            CheckConnected();
            Screen = null;
        }

        public void StartCapture()
        {
            CheckConnected();
            lock (s_capturing) if (!s_capturing.Contains(this)) s_capturing.Add(this);
        }

        public void StopCapture()
        {
            lock (s_capturing) s_capturing.Remove(this);
        }

        void CheckConnected()
        {
            if (!m_connected || ConnectedModel == null) throw new InvalidOperationException("STU tablet not connected");
        }

        /// <summary>A pen sample from the attached pad: raised on every control that is capturing.</summary>
        public static void FeedPenPoint(PenPoint point)
        {
            STUTabletControl[] targets;
            lock (s_capturing) targets = s_capturing.ToArray();
            foreach (var t in targets) t.PenPressed?.Invoke(point);
        }
    }
}
