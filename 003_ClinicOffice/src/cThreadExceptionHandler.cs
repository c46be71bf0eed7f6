/*
 * Reports unhandled exceptions to the user. HandleException, which the thread-exception handler
 * feeds, closes the splash screen and shows the exception's type and message. It then offers a
 * dialog from which a report can be mailed. Once the exiting flag is set, later exceptions are
 * ignored. LogException writes the exception to a temporary file, compresses that file into the
 * site's Logs folder and deletes the temporary copy.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Net.Mail;
using System.Net.Mime;
using CDBNet30;
using NordeZa.Common.Classes;
using System.Data;
using NordeZa.Common.Zip;
using ClinicOffice;
using System.IO.Compression;
using CDBNet30.CDBMSSQL;
using COCommon;
using COVar;
using NordeZa.Common.Methods;
using CDBNet30.Methods;
using NordeZa.DB;
using NordeZa.DB.Methods;
using NordeZa.DB.Classes;

namespace ClinicOffice
{
    public class cThreadExceptionHandler
    {
        private bool m_shownDockErrorMsg;
        private bool m_isExiting;
        public bool IsExiting { get { return m_isExiting; } set { m_isExiting = value; } }

        public void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        public void HandleException(Exception e)
        {
            // Stays silent once exiting, so no dialog opens while the program shuts down.
            if (m_isExiting)
                return;
            frmSplash.CloseSplash(true);
            MessageBox.Show(e.GetType().ToString() + "\r\n" + e.Message, cErrors.CO_ERROR_DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The dialog is disposed after use; only an OK result sends a report, using the sender
            // details entered in it.
            using (frmErrorSend frm = new frmErrorSend())
                if (frm.ShowDialog() == DialogResult.OK)
                    SendErrorReport(e, frm);
        }

        /// <summary>
        /// Mails the report (who sent it, the notes, the error and where it happened) to the clinic's address
        /// through the SMTP server of the EmailSettings option; a report that cannot be sent is told.
        /// </summary>
        private void SendErrorReport(Exception e, frmErrorSend Report)
        {
            string msg = "From: " + Report.Username + ", " + Report.Clinic + ", " + Report.Email + "\r\n\r\n" + Report.Notes +
                "\r\n\r\n" + e.GetType() + ": " + e.Message + "\r\n" + e.StackTrace;
            try
            {
                string clinic = COLib.CO.GetClinicEmail(false);
                // The recipient is the sender's own address when it contains '@', otherwise the
                // clinic address from COLib.CO.GetClinicEmail(false), which is also passed as the
                // next argument. Any failure, including reading the clinic address, ends in the
                // warning box below rather than escaping.
                COLib.cEmail.SendEmailToOne(msg, Report.Email.Contains("@") ? Report.Email : clinic, clinic, cErrors.CO_ERROR_DIALOG_CAPTION + " report");
            }
            catch (Exception ex)
            {
                MessageBox.Show("The error report could not be sent:\r\n" + ex.Message, cErrors.CO_ERROR_DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Once the program is closing, later exceptions are dropped.
        /// </summary>
        public void Application_ApplicationExit(object sender, EventArgs e)
        {
            m_isExiting = true;
            // Also set globally, so code outside this class can see that the program is exiting.
            cGlobals.BOOL_IS_EXITING = true;
        }

        public void LogException(Exception E, string FileNameStub)
        {
            // Marks the program as exiting, so HandleException ignores anything that follows.
            m_isExiting = true;

            String Text;
            FileStream F;
            byte[] Blanks;
            byte[] B;
            string FileName;
            FileName = NordeZa.Common.Classes.cGeneral.MakeTempFilename("", cGeneral.TempFilenameFormat.x);
            Text = "Exception " + DateTime.Now.ToString() + "\r\n" + E.Message + "\r\n" + E.InnerException + E.StackTrace;
            if (System.IO.File.Exists(FileName))
                File.Delete(FileName);

            // CreateNew fails if the file already exists, which is why any old file is deleted
            // first.
            F = System.IO.File.Open(FileName, FileMode.CreateNew);
            // The UTF-16 little-endian byte order mark is followed by each ASCII byte plus a zero
            // byte, which is the UTF-16 form of ASCII text. Encoding.ASCII has already turned
            // characters outside ASCII into '?'.
            Blanks = Encoding.Unicode.GetPreamble();
            B = Encoding.ASCII.GetBytes(Text);
            F.Write(Blanks, 0, Blanks.Length);
            for (int Index = 0; Index <= B.GetUpperBound(0); Index += 1)
            {
                F.WriteByte(B[Index]);
                F.WriteByte(0);
            }
            F.Close();

            //------------------------------------------ eZip Zip reduction -----------------------------//
            cGeneral.BinaryCompressFile(NordeZa.Common.Classes.cPath.SiteRoot + "\\Logs\\", FileName);
            // A failed delete of the temporary file is ignored.
            try
            {
                if (System.IO.File.Exists(FileName))
                    File.Delete(FileName);
            }
            catch { }

        }
    }





}
