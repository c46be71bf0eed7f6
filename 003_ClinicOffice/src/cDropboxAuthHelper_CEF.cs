/*
 * Obtains a Dropbox OAuth2 access token through a Chromium control that is handled only as object,
 * via reflection and dynamic. The constructor hooks the control's AddressChanged event.
 * GetAccessTokenAsync loads the authorize page with a fresh random state and then awaits a
 * TaskCompletionSource, which the address handler completes once a visited URL carries a token
 * fragment whose state matches.
 */
using System;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace ClinicOffice
{
    public class cDropboxAuthHelper_CEF : IDropboxAuthHelper
    {
        private string m_appKey;
        private object m_webBrowser; // ChromiumWebBrowser
        private bool m_forceReAuthenticate;

        private string m_oauth2State;
        private TaskCompletionSource<string> m_completion;

        public string AccessToken { get; private set; }

        public cDropboxAuthHelper_CEF(string aAppKey, object aWebBrowser, bool aForceReAuthenticate)
        {
            m_appKey = aAppKey;
            m_webBrowser = aWebBrowser;
            m_forceReAuthenticate = aForceReAuthenticate;

            var _cefBrowser_type = cChromiumOnTheFly.Get_ChromiumWebBrowser_Type();
            var _cefBrowser_AddressChanged = _cefBrowser_type.GetEvent("AddressChanged");


            if (!cChromiumOnTheFly.Initialize()) return;

            dynamic dyn_ctrl = m_webBrowser;
            // The event's delegate type is known only at runtime, so CreateDelegate binds this
            // instance's handler to that type; the handler's (object, EventArgs) shape must fit
            // it.
            _cefBrowser_AddressChanged.AddEventHandler(dyn_ctrl,
                Delegate.CreateDelegate(_cefBrowser_AddressChanged.EventHandlerType, this, ((Action<object, EventArgs>)webBrowser_AddressChanged).Method));
        }
        
        public async Task<string> GetAccessTokenAsync()
        {
            GetAccessToken();

            m_completion = new TaskCompletionSource<string>();
            return await m_completion.Task;
        }

        private void GetAccessToken()
        {
            if (m_appKey == null) return;

            // Format N gives 32 hex digits without hyphens; the value is kept so the handler can
            // reject redirects belonging to another request.
            var state = Guid.NewGuid().ToString("N");
            m_oauth2State = state;
            // The Token response type returns the access token directly in the redirect URL's
            // fragment, which is what the handler parses.
            var authorizeUri = Dropbox.Api.DropboxOAuth2Helper.GetAuthorizeUri(Dropbox.Api.OAuthResponseType.Token, m_appKey, new Uri("https://www.dropbox.com/1/oauth2/redirect_receiver"), state, m_forceReAuthenticate);

            dynamic dyn_ctrl = m_webBrowser;
            dyn_ctrl.Load(authorizeUri.AbsoluteUri);
        }

        
        private void webBrowser_AddressChanged(object sender, EventArgs e)
        {
            string referer = ((dynamic)sender).Address;

            try
            {
                var uri = new Uri(referer);
                var tok = Dropbox.Api.DropboxOAuth2Helper.ParseTokenFragment(uri);

                // Addresses without a token, or with a different state, are ignored, so the task
                // stays pending until the matching redirect arrives.
                if ((tok == null) || (tok.State != m_oauth2State))
                    return;

                AccessToken = tok.AccessToken;
                m_completion.SetResult(AccessToken);
            }
            catch (Exception ex)
            {
                // Any failure, such as an unparseable address, faults the awaited task instead of
                // escaping the event.
                m_completion.SetException(ex);
            }
        }
    }
}
