/*
 * Fetches the hosted-payment terms PDF into a Hosted folder under application data and opens it
 * with its associated program. Check_TandC sets a wait cursor, deletes any earlier copy, starts
 * the download and returns. The download's finish event then either opens the file or just
 * restores the cursor.
 */
using System;
using System.IO;
using DraraTix;
using ZenleVo;
using System.Windows.Forms;

namespace ClinicOffice
{
  public class cTandC_Hosted
  {
    public void Check_TandC()
    {
      Mouse.UseWaitCursor();

      string aPath = Path.Combine(cCommon.Directory_ApplicationData, "Hosted");
      Directory.CreateDirectory(aPath);
      
      string fileTandC = Path.Combine(aPath, "TERMS_AND_CONDITIONS_v1.32.pdf");

      // A copy that cannot be deleted is left in place, and the download still starts.
      if (File.Exists(fileTandC))
      {
        try
        {
          File.Delete(fileTandC);
        }
        catch { }
      }

      // download and display the terms & conditions
      ZenleVo.cFileDownloader.cDownloader downloader = new ZenleVo.cFileDownloader.cDownloader();

      downloader.OnDownloadFinished += new EventHandler(downloader_OnDownloadFinished);
      
      downloader.DownloadFile("https://downloads.example/hosted_payment_option/TERMS_AND_CONDITIONS.pdf", fileTandC);

    }

    void downloader_OnDownloadFinished(object sender, EventArgs e)
    {
      // The event data carries a failure reason; only none counts as success.
      if (((EventArgsEx<cFileDownloader.DOWNLOAD_FAILURE_REASON>)e).Value == ZenleVo.cFileDownloader.DOWNLOAD_FAILURE_REASON.none)
        DownloadFinished();
      else
      {
        // the download failed so we'll just leave. It will try again next time
        Mouse.RestoreCursor();
      }
    }

    private void DownloadFinished()
    {
      try
      {
        Mouse.RestoreCursor();
        // Built from the same parts as in Check_TandC, so both paths must change together. Any
        // failure to open the file is ignored.
        string fileTandC = Path.Combine(Path.Combine(cCommon.Directory_ApplicationData, "Hosted"), "TERMS_AND_CONDITIONS_v1.32.pdf");
        System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(fileTandC);
        System.Diagnostics.Process.Start(psi);
      }
      catch
      { }
    }
  }
}
