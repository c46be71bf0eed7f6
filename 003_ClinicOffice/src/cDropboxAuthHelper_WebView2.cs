/*
 * Obtains a Dropbox OAuth2 access token with a WebView2 control. GetAccessTokenAsync subscribes to
 * NavigationCompleted, points the control's Source at the authorize page carrying a fresh random
 * state, and awaits a TaskCompletionSource. The handler completes it with the token from a
 * matching redirect fragment, or faults it on a parsing error, and unsubscribes either way.
 */
using System;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Windows.Forms;
using Newtonsoft.Json;

using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace ClinicOffice
{
    internal class cDropboxAuthHelper_WebView2 : IDropboxAuthHelper
    {
        private string m_appKey;
        private Microsoft.Web.WebView2.WinForms.WebView2 m_webView2;
        private bool m_forceReAuthenticate;

        private string m_oauth2State;
        private TaskCompletionSource<string> m_completion;

        public string AccessToken { get; private set; }

        public cDropboxAuthHelper_WebView2(string aAppKey, Microsoft.Web.WebView2.WinForms.WebView2 aWebView2, bool aForceReAuthenticate)
        {
            m_appKey = aAppKey;
            m_webView2 = aWebView2;
            m_forceReAuthenticate = aForceReAuthenticate;
        }
        
        public async Task<string> GetAccessTokenAsync()
        {
            m_webView2.NavigationCompleted += webView2_NavigationCompleted;

            GetAccessToken();

            m_completion = new TaskCompletionSource<string>();
            return await m_completion.Task;
        }

         private void GetAccessToken()
        {
            if (m_appKey == null) return;

            var state = Guid.NewGuid().ToString("N");
            m_oauth2State = state;
            var uri = Dropbox.Api.DropboxOAuth2Helper.GetAuthorizeUri(Dropbox.Api.OAuthResponseType.Token, m_appKey, new Uri("https://www.dropbox.com/1/oauth2/redirect_receiver"), state, m_forceReAuthenticate);
            // Assigning Source is what starts the navigation; there is no separate navigate call.
            m_webView2.Source = uri;
        }

        private void webView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            try
            {
                // The completion event arguments carry no URL, so the address is read from the
                // control's current Source.
                var uri = new Uri(m_webView2.Source.ToString());
                var tok = Dropbox.Api.DropboxOAuth2Helper.ParseTokenFragment(uri);
                // A page without a token, or a token for another request's state, keeps the
                // handler waiting for the next navigation.
                if ((tok == null) || (tok.State != m_oauth2State))
                    return;

                // Unsubscribed before completing so a later navigation cannot set a result on the
                // already finished source.
                m_webView2.NavigationCompleted -= webView2_NavigationCompleted;
                AccessToken = tok.AccessToken;
                m_completion.SetResult(AccessToken);
            }
            catch (Exception ex)
            {
                m_webView2.NavigationCompleted -= webView2_NavigationCompleted;
                m_completion.SetException(ex);
            }
        }
    }
}
