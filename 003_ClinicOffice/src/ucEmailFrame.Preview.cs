/*
 * Helpers for the email preview pane. ReleasePreviewImapMail tells the preview control its
 * callback is finished and then frees the IMAP client held in m_PreviewImapMail. EnablePreviewGrid
 * makes the email grid usable again once WebView2 has initialized successfully.
 * DenyWebResourceRequest refuses a web resource request by supplying an empty 403 response.
 * HideWebView2 hides the browser control on the UI thread.
 */
using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace ClinicOffice
{
    public partial class ucEmailFrame
    {
        #region helper functions
        private void ScrollPreviewToTop()
        {
            previewTextAndHtml.SetFocusToTopOfDocument();
        }
        #endregion

        /// <summary>
        /// The preview control is notified before the client is torn down. Clear or Dispose errors
        /// are swallowed, and the finally block always nulls the field so the next preview starts
        /// without a client.
        /// </summary>
        private void ReleasePreviewImapMail()
        {
            previewTextAndHtml.PreviewCallbackComplete();

            if (m_PreviewImapMail != null)
            {
                try
                {
                    m_PreviewImapMail.Clear();
                    m_PreviewImapMail.Dispose();
                }
                catch (Exception) { }
                finally
                {
                    m_PreviewImapMail = null;
                }
            }
        }

        /// <summary>
        /// Undoes what LoadPreviewEmail does while fetching an IMAP message: it re-enables the
        /// grid, re-attaches MouseUp and restores the row focus rectangle. It also gives the
        /// preview panels the frame's own background colour.
        /// </summary>
        private void EnablePreviewGrid()
        {
            gridControl1.Enabled = true;
            gridControl1.MouseUp += gridView1_MouseUp;
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;

            pnlPreviewPane.BackColor = BackColor;
            pnlPreviewHeader.BackColor = BackColor;
            pnlPreviewMessage.BackColor = BackColor;
        }

        #region WebView2 private methods

        private void webView2_CoreWebView2InitializationCompleted(object s, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (e.IsSuccess)
            {
                EnablePreviewGrid();
            }
        }

        private void DenyWebResourceRequest(CoreWebView2WebResourceRequestedEventArgs e)
        {
            // The response has an empty body and status 403, so the page gets nothing for the
            // blocked resource.
            e.Response = webView2.CoreWebView2.Environment.CreateWebResourceResponse(new System.IO.MemoryStream(), 403, "Access denied", "Content-Type: text/plain");
        }

        private void HideWebView2()
        {
            // BeginInvoke queues the change on the control's UI thread, so this helper can be
            // called from a WebView2 callback on any thread.
            BeginInvoke((MethodInvoker)delegate
            {
                webView2.Visible = false;
            });
        }
        #endregion
    }
}
