/*
 * Obtains a Dropbox OAuth2 access token with a WinForms WebBrowser. GetAccessTokenAsync subscribes
 * to Navigated, navigates to the authorize page with a fresh random state, and awaits a
 * TaskCompletionSource. The Navigated handler completes it with the token from a redirect fragment
 * whose state matches, or with the exception raised while parsing, and detaches itself in both
 * cases.
 */
using System;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace ClinicOffice
{
    internal class cDropboxAuthHelper_StdWebBrowser : IDropboxAuthHelper
    {
        private string m_appKey;
        private WebBrowser m_webBrowser;
        private bool m_forceReAuthenticate;

        private string m_oauth2State;
        private TaskCompletionSource<string> m_completion;

        public string AccessToken { get; private set; }

        public cDropboxAuthHelper_StdWebBrowser(string aAppKey, WebBrowser aWebBrowser, bool aForceReAuthenticate)
        {
            m_appKey = aAppKey;
            m_webBrowser = aWebBrowser;
            m_forceReAuthenticate = aForceReAuthenticate;
        }
        
        public async Task<string> GetAccessTokenAsync()
        {
            m_webBrowser.Navigated += WebBrowserOnNavigated;
            // Hides script error dialogs that pages in the login flow might raise.
            m_webBrowser.ScriptErrorsSuppressed = true;

            GetAccessToken();

            m_completion = new TaskCompletionSource<string>();
            return await m_completion.Task;
        }

         private void GetAccessToken()
        {
            if (m_appKey == null) return;

            var state = Guid.NewGuid().ToString("N");
            m_oauth2State = state;
            var authorizeUri = Dropbox.Api.DropboxOAuth2Helper.GetAuthorizeUri(Dropbox.Api.OAuthResponseType.Token, m_appKey, new Uri("https://www.dropbox.com/1/oauth2/redirect_receiver"), state, m_forceReAuthenticate);
            m_webBrowser.Navigate(authorizeUri);
        }

        private void WebBrowserOnNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            try
            {
                var uri = e.Url;
                var tok = Dropbox.Api.DropboxOAuth2Helper.ParseTokenFragment(uri);

                // Other pages, and redirects for a different state, leave the handler attached and
                // the task pending.
                if ((tok == null) || (tok.State != m_oauth2State))
                    return;

                // Detached before completing, since a later navigation calling SetResult on the
                // finished source would throw.
                m_webBrowser.Navigated -= WebBrowserOnNavigated;
                AccessToken = tok.AccessToken;
                m_completion.SetResult(AccessToken);
            }
            catch (Exception ex)
            {
                m_webBrowser.Navigated -= WebBrowserOnNavigated;
                m_completion.SetException(ex);
            }
        }
    }
}
