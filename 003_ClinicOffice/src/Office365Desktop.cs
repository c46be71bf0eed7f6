/*
 * Shows an embedded Chromium browser in a modal form so the identity client can collect an
 * authorization code through a custom web UI. Office365CustomWebUi_Chromium creates a
 * TaskCompletionSource, hands it to the form and shows the form modally. The form loads the
 * authorization URI and watches the address bar. It settles the task with the final URL once a
 * code appears, or faults or cancels it otherwise. The m_completed flag is shared by the close and
 * cancellation paths so that neither overrides a captured result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DevExpress.XtraEditors;
using Microsoft.Web.WebView2.Core;
using System.Threading;

namespace ClinicOffice
{
    public partial class frmOffice365Login_CEF : DevExpress.XtraEditors.XtraForm
    {
        private readonly Uri m_authorizationUri;
        private readonly Uri m_redirectUri;
        /// <summary>
        /// The task the caller awaits; every path settles it through Try* calls, so only the first
        /// outcome sticks and later attempts are ignored.
        /// </summary>
        private readonly TaskCompletionSource<Uri> m_taskCompletionSource;
        private readonly CancellationToken m_cancellationToken;
        /// <summary>
        /// Registration on the caller's token; disposed on close so a later cancellation no longer
        /// reaches this form.
        /// </summary>
        System.Threading.CancellationTokenRegistration m_token;
        /// <summary>
        /// Set on the UI thread only when a code URL has been captured; the close and cancellation
        /// paths check it before cancelling the task.
        /// </summary>
        private bool m_completed;

        /// <summary>
        /// Typed as object because the browser type is resolved by reflection at runtime; it is
        /// always used through dynamic.
        /// </summary>
        object m_chromiumBrowser;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private System.Windows.Forms.Panel panel2;

        public frmOffice365Login_CEF(Uri authorizationUri,
                      Uri redirectUri,
                      TaskCompletionSource<Uri> taskCompletionSource,
                      CancellationToken cancellationToken)
        {
            InitializeComponent();

            m_authorizationUri = authorizationUri;
            m_redirectUri = redirectUri;

            m_taskCompletionSource = taskCompletionSource;
            m_cancellationToken = cancellationToken;

            TopMost = true;
        }


        private void frmOffice365Login_CEF_Shown(object sender, EventArgs e)
        {
            // The token callback can run on whichever thread cancels, so it hops to the UI thread
            // with BeginInvoke before touching the task or closing the form.
            m_token = m_cancellationToken.Register(() =>
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    if (!m_completed)
                        m_taskCompletionSource.TrySetCanceled();
                    Close();
                });
            }
                );

            // When the browser type cannot be loaded, the task is faulted but the window stays
            // open until it is closed or cancelled.
            if (InitWebBrowser() == false)
            {
                m_taskCompletionSource.TrySetException(new Exception("Failed to initialize the browser control"));
            }
        }

        private void frmOffice365Login_CEF_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooked first so that cancelling the token after this point does not queue a
            // BeginInvoke on a form that is already gone.
            m_token.Dispose();

            // Any close without a captured code, including the user dismissing the window, ends in
            // cancellation.
            if (!m_completed)
            {
                m_taskCompletionSource.TrySetCanceled();
            }
        }

        private bool InitWebBrowser()
        {
            // Loaded by assembly-qualified name, so the browser assembly is not needed at compile
            // time; Type.GetType returns null when it cannot be found.
            var browserType = Type.GetType("CefSharp.WinForms.ChromiumWebBrowser, CefSharp.WinForms");
            if (browserType == null)
                return false;

            dynamic chromiumBrowser = Activator.CreateInstance(browserType);

            chromiumBrowser.Parent = this;
            chromiumBrowser.BringToFront();

            chromiumBrowser.Dock = System.Windows.Forms.DockStyle.Fill;

            // The event's delegate type comes from the reflected assembly, so the handler is bound
            // by method name; renaming chromiumBrowser_AddressChanged would fail here at runtime
            // rather than at build time.
            var addressChanged = browserType.GetEvent("AddressChanged");
            addressChanged.AddEventHandler(chromiumBrowser,
                Delegate.CreateDelegate(addressChanged.EventHandlerType, this, "chromiumBrowser_AddressChanged"));

            chromiumBrowser.Load(m_authorizationUri.AbsoluteUri);

            m_chromiumBrowser = chromiumBrowser;

            return true;
        }
        

        /// <summary>
        /// Reads the address from the stored browser and treats any URL containing "code=" as the
        /// reply. The flag, result and Close are run through Invoke so they happen on the UI
        /// thread.
        /// </summary>
        private void chromiumBrowser_AddressChanged(object sender, EventArgs e)
        {
            dynamic browser = m_chromiumBrowser;
            
            string url = browser.Address;
            if (url.Contains("code="))
            {
                this.Invoke((MethodInvoker)delegate
                { 
                    m_completed = true;
                    // Combining a base Uri with an absolute Uri yields the absolute one, so the
                    // result is the browser's full address, query string included.
                    m_taskCompletionSource.TrySetResult(new Uri(m_redirectUri, new Uri(url)));
                    Close();
                });
            }
        }

    }
    

    public class Office365CustomWebUi_Chromium : ICustomWebUi
    {
        public Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<Uri>();

            frmOffice365Login_CEF authWindow = new frmOffice365Login_CEF(authorizationUri, redirectUri, tcs, cancellationToken);

            // ShowDialog blocks until the window closes, so the task is handed back only after the
            // form's handlers have had their chance to settle it.
            authWindow.ShowDialog();

            return tcs.Task;
        }
    }
}
