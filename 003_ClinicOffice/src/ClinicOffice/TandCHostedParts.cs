using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace ClinicOffice
{
    public static partial class cCommon
    {
        /// <summary>The program's data folder (the user's application data).</summary>
        public static string Directory_ApplicationData { get { return App.PSAppDataDir; } }
    }
}

namespace ZenleVo
{
    // What cTandC_Hosted (the hosted-payment terms) calls: the wait cursor, and a downloader that tells
    // when a file has come (or why it has not).

    public static class Mouse
    {
        public static void UseWaitCursor() { Cursor.Current = Cursors.WaitCursor; }
        public static void RestoreCursor() { Cursor.Current = Cursors.Default; }
    }

    /// <summary>Event data carrying one value.</summary>
    public class EventArgsEx<T> : EventArgs
    {
        public EventArgsEx(T Value) { this.Value = Value; }
        public T Value { get; }
    }

    public static class cFileDownloader
    {
        public enum DOWNLOAD_FAILURE_REASON { none, failed, cancelled }

        /// <summary>Downloads a file in the background; OnDownloadFinished gives an EventArgsEx of the failure reason (none when it came).</summary>
        public class cDownloader
        {
            public event EventHandler OnDownloadFinished;

            public void DownloadFile(string Address, string FileName)
            {
                var client = new WebClient();
                client.DownloadFileCompleted += (s, e) =>
                {
                    client.Dispose();
                    OnDownloadFinished?.Invoke(this, new EventArgsEx<DOWNLOAD_FAILURE_REASON>(
                        e.Cancelled ? DOWNLOAD_FAILURE_REASON.cancelled : e.Error != null ? DOWNLOAD_FAILURE_REASON.failed : DOWNLOAD_FAILURE_REASON.none));
                };
                client.DownloadFileAsync(new Uri(Address), FileName);
            }
        }
    }
}
