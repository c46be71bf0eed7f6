using System;
using System.Linq;
using System.Net;
using CO_DB;

namespace ZensaNo
{
    /// <summary>This machine, this run of the program and the practice as the card terminals log them.</summary>
    public static class cSystem
    {
        public static readonly Guid SessionID = Guid.NewGuid();
        public static string ComputerName { get { return Environment.MachineName; } }

        public static string MachineIPAddress
        {
            get
            {
                var ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                return ip == null ? "" : ip.ToString();
            }
        }

        /// <summary>The clinic whose takings the terminal's payments go to: the one the user works at.</summary>
        public static long PayFolderClinic { get { return ZenleVo.cPrefs.CurrentPrefs.ClinicID; } }
        public static string PayFolderCompName { get { return Option("PracticeName"); } }
        public static string PayFolderCompFrom { get { return Option("PracticeEmail"); } }
        /// <summary>The terminal's address, saved with each Worldpay transaction.</summary>
        public static string WorldpayGatewayIdentifier { get { return Option(FenleRel.cWorldpay.ADDRESS_OPTION); } }

        private static string Option(string Name)
        {
            return SQL.Str("select value from options where name = {0}", CommandFlags.Parameters, Name);
        }
    }

    /// <summary>The user logged on.</summary>
    public static class Session
    {
        public class cUser { public long ID; }
        public static cUser CurrentUser { get { return new cUser { ID = ZenleVo.cMisc.LastLoggedOnStaffID }; } }
    }

    /// <summary>Today and now as the terminal logs write them.</summary>
    public static class Current
    {
        public static readonly cClock clock = new cClock();

        public class cClock
        {
            public string TodayAsIsoDate() { return DateTime.Today.ToString("yyyy-MM-dd"); }
            public string NowAsIsoDateTime() { return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"); }
            public DateTime ServerTimeAsTodayAdjusted { get { return Convert.ToDateTime(SQL.Scalar("select now()")); } }
        }
    }

    /// <summary>Shows the wait cursor while it lives.</summary>
    public class Hourglass : IDisposable
    {
        private readonly System.Windows.Forms.Cursor m_old = System.Windows.Forms.Cursor.Current;
        public Hourglass() { System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; }
        public void Dispose() { System.Windows.Forms.Cursor.Current = m_old; }
    }
}
