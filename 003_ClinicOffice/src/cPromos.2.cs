/*
 * In fp, the execution connection string is fetched, and without one the method ends. Otherwise a
 * cPromoEdition list is filled for the next promo edition with default command options, and the
 * method ends when that list has no entries. Exceptions are swallowed. The download-finished
 * handler forwards to DownloadFinished.
 */
using System;
using System.Windows.Forms;
using NordeZa.Common.Classes;
using NordeZa.Common.Zip;
using COCommon;
using CDBNet30;
using COVar;
using NordeZa.DB;
using NordeZa.DB.Methods;
using NordeZa.DB.Classes;

namespace ClinicOffice
{
    public class cPromos
    {
        public void ProcessPromos()
        {
        }

        private void downloader_OnDownloadFinished(object sender, System.EventArgs e)
        {
            DownloadFinished();
        }

        private void DownloadFinished()
        {
        }

        private bool ProcessPromo(string PromoTitle, string Url, int Width, int Height, 
                                    int Interval, int MaxShows, DateTime Expires, 
                                    string Edition, string Support)
        {
            return true;
        }

        private void fp()
        {
            try
            {
                string _connectionstring = FindRec.ConnectionStringExecution();
                if (_connectionstring == string.Empty)
                    return;

                cPromoEdition _PromoEdition = new cPromoEdition(COVar.ConstantVariable._nextPromoEdition, _connectionstring);
                _PromoEdition.Fill(CommandOption.Default);
                if (_PromoEdition.Count == 0)
                    return;
            }
            catch { }
            finally
            {
                // Placed in finally, so MainForm.Wait becomes true on every path, including the
                // early returns and a swallowed exception.
                MainForm.Wait = true;
            }
        }
    }

}
