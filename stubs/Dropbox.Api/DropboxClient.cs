// Stand-in for the Dropbox.Api client library (not served here): the calls the program makes (the signed-in
// account, a folder's entries, a file's download), sent as Dropbox's HTTP API v2 has them (a POST with a
// bearer token; JSON arguments in the body, or in the Dropbox-API-Arg header for a content call) to
// DropboxClient.BaseAddress and ContentAddress, which tests point at a local host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Dropbox.Api.Files;
using Dropbox.Api.Users;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dropbox.Api
{
    public class DropboxClient : IDisposable
    {
        /// <summary>The API host (setting): Dropbox's own unless set.</summary>
        public static string BaseAddress = "https://api.dropboxapi.com";
        /// <summary>The content host for downloads (setting): Dropbox's own unless set.</summary>
        public static string ContentAddress = "https://content.dropboxapi.com";

        readonly string m_token;

        public DropboxClient(string OAuth2AccessToken)
        {
            m_token = OAuth2AccessToken;
            Users = new UsersUserRoutes(this);
            Files = new FilesUserRoutes(this);
        }

        public UsersUserRoutes Users { get; }
        public FilesUserRoutes Files { get; }

        /// <summary>Posts one call; a refusal throws with the service's summary.</summary>
        internal Task<HttpWebResponse> Post(string Host, string Route, string Arg, bool Content)
        {
            return Task.Run(() =>
            {
                var request = (HttpWebRequest)WebRequest.Create(Host.TrimEnd('/') + "/2/" + Route);
                request.Method = "POST";
                request.Headers["Authorization"] = "Bearer " + m_token;
                byte[] body = Encoding.UTF8.GetBytes(Content ? "" : Arg ?? "null");
                if (Content)
                    request.Headers["Dropbox-API-Arg"] = Arg;
                else
                    request.ContentType = "application/json";
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
                try
                {
                    return (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    string text = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                    string summary = text;
                    try { summary = (string)JObject.Parse(text)["error_summary"] ?? text; } catch (JsonException) { }
                    // Dropbox.Api throws a typed ApiException or AuthException here; this stub
                    // throws a plain Exception holding only the error summary.
                    throw new Exception(summary, ex);
                }
            });
        }

        internal async Task<JObject> Call(string Route, object Arg)
        {
            using (HttpWebResponse response = await Post(BaseAddress, Route, Arg == null ? "null" : JsonConvert.SerializeObject(Arg), false))
                return JObject.Parse(new StreamReader(response.GetResponseStream()).ReadToEnd());
        }

        public void Dispose() { }
    }

    /// <summary>A download's answer: the file's content.</summary>
    public interface IDownloadResponse<T> : IDisposable
    {
        T Response { get; }
        Task<byte[]> GetContentAsByteArrayAsync();
    }
}

namespace Dropbox.Api.Users
{
    public class FullAccount
    {
        public string AccountId { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Dropbox.Api holds this as Name.DisplayName on the account; the stub flattens it onto the
        /// account.
        /// </summary>
        public string DisplayName { get; set; }
    }

    public class UsersUserRoutes
    {
        readonly DropboxClient m_client;
        internal UsersUserRoutes(DropboxClient Client) { m_client = Client; }

        public async Task<FullAccount> GetCurrentAccountAsync()
        {
            JObject o = await m_client.Call("users/get_current_account", null);
            return new FullAccount { AccountId = (string)o["account_id"], Email = (string)o["email"], DisplayName = (string)o["name"]?["display_name"] };
        }
    }
}

namespace Dropbox.Api.Files
{
    public class Metadata
    {
        public string Name { get; set; }
        public string PathDisplay { get; set; }
        public bool IsFile { get { return this is FileMetadata; } }
        public bool IsFolder { get { return this is FolderMetadata; } }
        public FileMetadata AsFile { get { return this as FileMetadata; } }

        internal static Metadata From(JToken o)
        {
            Metadata m = (string)o[".tag"] == "folder" ? new FolderMetadata() : (Metadata)new FileMetadata
            {
                Size = (ulong?)o["size"] ?? 0,
                ServerModified = (DateTime?)o["server_modified"] ?? DateTime.MinValue
            };
            m.Name = (string)o["name"];
            m.PathDisplay = (string)o["path_display"];
            return m;
        }
    }

    public class FolderMetadata : Metadata { }

    public class FileMetadata : Metadata
    {
        public ulong Size { get; set; }
        public DateTime ServerModified { get; set; }
    }

    public class ListFolderResult
    {
        public IList<Metadata> Entries { get; } = new List<Metadata>();
        public string Cursor { get; set; }
        public bool HasMore { get; set; }
    }

    public class FilesUserRoutes
    {
        readonly DropboxClient m_client;
        internal FilesUserRoutes(DropboxClient Client) { m_client = Client; }

        /// <summary>The folder's entries, all pages of them ("" is the root).</summary>
        public async Task<ListFolderResult> ListFolderAsync(string Path)
        {
            var result = new ListFolderResult();
            JObject page = await m_client.Call("files/list_folder", new { path = Path });
            // Dropbox.Api's ListFolderAsync returns one page and leaves the rest to
            // ListFolderContinueAsync; this loop gathers every page, so HasMore on the result is
            // always false.
            while (true)
            {
                foreach (JToken e in page["entries"])
                    result.Entries.Add(Metadata.From(e));
                if (!((bool?)page["has_more"] ?? false))
                    break;
                page = await m_client.Call("files/list_folder/continue", new { cursor = (string)page["cursor"] });
            }
            result.Cursor = (string)page["cursor"];
            return result;
        }

        public async Task<IDownloadResponse<FileMetadata>> DownloadAsync(string Path)
        {
            HttpWebResponse response = await m_client.Post(DropboxClient.ContentAddress, "files/download", JsonConvert.SerializeObject(new { path = Path }), true);
            string result = response.Headers["Dropbox-API-Result"];
            JObject meta = result == null ? new JObject() : JObject.Parse(result);
            meta[".tag"] = "file";
            return new Download(response, (FileMetadata)Metadata.From(meta));
        }

        class Download : IDownloadResponse<FileMetadata>
        {
            readonly HttpWebResponse m_response;
            public Download(HttpWebResponse Response, FileMetadata Meta) { m_response = Response; this.Response = Meta; }
            public FileMetadata Response { get; }
            public async Task<byte[]> GetContentAsByteArrayAsync()
            {
                using (var copy = new MemoryStream())
                {
                    await m_response.GetResponseStream().CopyToAsync(copy);
                    return copy.ToArray();
                }
            }
            public void Dispose() { m_response.Dispose(); }
        }
    }
}

namespace Dropbox.Api
{
    public enum OAuthResponseType { Code, Token }

    /// <summary>The token (or code) that a sign-in's redirect carries, with the request's state.</summary>
    public class OAuth2Response
    {
        public string AccessToken { get; set; }
        public string State { get; set; }
        public string Uid { get; set; }
    }

    /// <summary>The browser sign-in's addresses: the page to open, and the token read back from the redirect.</summary>
    public static class DropboxOAuth2Helper
    {
        /// <summary>The sign-in page (on www.dropbox.com) for the app, answering at RedirectUri.</summary>
        public static Uri GetAuthorizeUri(OAuthResponseType ResponseType, string ClientId, Uri RedirectUri, string State = null, bool ForceReapprove = false)
        {
            string query = "response_type=" + (ResponseType == OAuthResponseType.Token ? "token" : "code") +
                "&client_id=" + Uri.EscapeDataString(ClientId) + "&redirect_uri=" + Uri.EscapeDataString(RedirectUri.ToString()) +
                (State != null ? "&state=" + Uri.EscapeDataString(State) : "") + (ForceReapprove ? "&force_reapprove=true" : "");
            return new Uri("https://www.dropbox.com/oauth2/authorize?" + query);
        }

        /// <summary>The token that a redirect's fragment (#access_token=...&amp;state=...) carries; null when it has none.</summary>
        public static OAuth2Response ParseTokenFragment(Uri RedirectedUri)
        {
            string fragment = RedirectedUri.Fragment.TrimStart('#');
            var values = new Dictionary<string, string>();
            foreach (string pair in fragment.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    values[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
            if (!values.ContainsKey("access_token"))
                return null;
            values.TryGetValue("state", out string state);
            values.TryGetValue("uid", out string uid);
            return new OAuth2Response { AccessToken = values["access_token"], State = state, Uid = uid };
        }
    }
}
