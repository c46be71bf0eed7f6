/*
 * Promotion handling: public ProcessPromos, a downloader finish handler, and ProcessPromo taking
 * one promo's URL, size, timing, expiry and edition details.
 */
using System;
using System.Windows.Forms;
using ZenleVo;
using ZenleVo.Internet;
using CO_DB;

namespace ClinicOffice
{
    public class cPromos
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it keeps its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ProcessPromos()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void downloader_OnDownloadFinished(object sender, EventArgs e)
        {
        }
        private void DownloadFinished()
        {
        }
        private bool ProcessPromo(string PromoTitle, string Url, int Width, int Height, int Interval, int MaxShows, DateTime Expires, string Edition, string Support)
        {

            return true;
        }
    }
}
