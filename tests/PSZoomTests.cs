using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraTreeList;
using Newtonsoft.Json.Linq;
using PSZoom;
using Xunit;

namespace Tests
{
    // Both tests point the static Zoom URLs at their own stand-in, so they must not run side by side.
    [CollectionDefinition("PSZoom", DisableParallelization = true)]
    public class PSZoomCollection { }

    [Collection("PSZoom")]
    public class PSZoomTests
    {
        /// <summary>A small Zoom stand-in on 127.0.0.1: OAuth tokens, users and meetings.</summary>
        sealed class ZoomStandIn : IDisposable
        {
            readonly Dictionary<long, JObject> m_meetings = new Dictionary<long, JObject>();
            readonly LocalHttpHost m_host;
            /// <summary>
            /// Counts grants: the first login issues acc1/ref1 and the first refresh issues
            /// acc2/ref2.
            /// </summary>
            int m_issued;
            public string Access, Refresh;
            public int Refreshes;

            public ZoomStandIn()
            {
                m_host = new LocalHttpHost(Serve);
                cZoomAPI.ZOOM_OAUTH_URL = m_host.Url + "/oauth";
                cZoomAPI.ZOOM_V2_API_URL = m_host.Url + "/v2";
            }

            (int, string, string) Serve(LocalHttpHost.Request req)
            {
                string body = req.Body, path = req.Path;
                // Only key=value pairs are kept, so a JSON body gives an empty form. A repeated
                // key would make ToDictionary throw.
                var form = body.Split('&').Select(p => p.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
                int status = 200;
                object reply = null;
                string key;
                if (path.StartsWith("/oauth/"))
                {
                    // Token calls must carry the client id and secret as Basic credentials, or
                    // they get a 401 with no body.
                    if (req.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("YOUR_CLIENT_ID:YOUR_CLIENT_SECRET"))) status = 401;
                    else if (path == "/oauth/revoke") reply = new { status = form["token"] == Access ? "success" : "failed" };
                    else if (form["grant_type"] == "authorization_code" ? form["code"] == "code1" : form["refresh_token"] == Refresh)
                    {
                        if (form["grant_type"] == "refresh_token") Refreshes++;
                        // The new pair replaces the old one, so the previous access token now
                        // fails the Bearer check.
                        Access = "acc" + (++m_issued); Refresh = "ref" + m_issued;
                        reply = new { access_token = Access, token_type = "bearer", refresh_token = Refresh, expires_in = 3599, scope = "meeting:write" };
                    }
                    else status = 401;
                }
                else if (req.Headers["Authorization"] != "Bearer " + Access) { status = 401; reply = new { code = 124, message = "Invalid access token." }; }
                else if (path == "/v2/users/me") reply = new { id = "u1", email = "dr@example.com", first_name = "Ann" };
                else if (path == "/v2/users") reply = new { page_count = 1, total_records = 1, users = new[] { new { id = "u1", email = "dr@example.com" } } };
                else if (path == "/v2/users/me/meetings" && req.Method == "POST")
                {
                    JObject m = JObject.Parse(body);
                    // Ids are 1000 plus the current count. The first meeting is 1000, and after a
                    // delete the next one can reuse that id.
                    m["id"] = 1000 + m_meetings.Count;
                    m["join_url"] = "https://zoom.example/j/" + m["id"];
                    m_meetings[(long)m["id"]] = m;
                    status = 201; reply = m;
                }
                else if (path == "/v2/users/me/meetings") reply = new { total_records = m_meetings.Count, meetings = m_meetings.Values };
                else if (path.StartsWith("/v2/meetings/") && m_meetings.ContainsKey(long.Parse(key = path.Substring(13))))
                {
                    // The key is the text after "/v2/meetings/", which is 13 characters. An
                    // unknown id falls through to the 404 branch.
                    long id = long.Parse(key);
                    if (req.Method == "GET") reply = m_meetings[id];
                    else
                    {
                        // PATCH changes only the topic, and any other method deletes. Both reply
                        // 204 with no body.
                        if (req.Method == "PATCH") m_meetings[id]["topic"] = JObject.Parse(body)["topic"];
                        else m_meetings.Remove(id);
                        status = 204;
                    }
                }
                else status = 404;
                // A null reply sends neither a content type nor a body, as for 204, 404 and
                // refused token calls.
                return reply == null ? (status, null, null) : (status, "application/json", JToken.FromObject(reply).ToString());
            }

            public void Dispose() { m_host.Dispose(); }
        }

        [Fact]
        public void LogsInThenCreatesListsUpdatesAndDeletesMeetings()
        {
            using (var zoom = new ZoomStandIn())
            {
                var api = new cZoomAPI();
                string loginUrl = null, saved = null;
                api.OnGetAuthCodeFromLoginForm += url => { loginUrl = url; return "code1"; };
                api.OnGotAccessToken += token => saved = token;

                // There is no token yet, so this first call goes through the login handler and the
                // code exchange.
                Assert.Equal("dr@example.com", api.GetMe().email);
                Assert.StartsWith(cZoomAPI.ZOOM_OAUTH_URL + "/authorize?response_type=code&client_id=YOUR_CLIENT_ID", loginUrl);
                Assert.Equal("acc1", JObject.Parse(saved)["access_token"].ToString());
                Assert.Single(api.GetUsers().users);

                // DateTimeAsString gives no zone suffix, as the start_time check below shows.
                var req = new cZoomAPI.CreateMeetingRequest { topic = "Consultation", start_time = cZoomAPI.DateTimeAsString(new DateTime(2030, 3, 4, 14, 5, 0)), duration = 30 };
                cZoomAPI.Meeting made = api.CreateMeeting(req);
                Assert.Equal("2030-03-04T14:05:00", made.start_time);
                Assert.Equal("both", made.settings.audio);
                cZoomAPI.Meeting[] listed = api.GetMeetings(true).meetings;
                Assert.Equal(made.id, listed.Single().id);
                Assert.Equal("Consultation", listed[0].topic);

                made.topic = "Review";
                Assert.True(api.UpdateMeeting(made));
                Assert.Equal("Review", api.GetMeeting(made.id).topic);
                Assert.True(api.DeleteMeeting(made.id));
                Assert.Null(api.GetMeeting(made.id));

                // A saved token is used by a new instance without a login.
                var api2 = new cZoomAPI();
                api2.SetAccessTokenFromString(api.GetAccessTokenAsString());
                Assert.Empty(api2.GetMeetings(false).meetings);
                Assert.True(api2.RevokeAccessToken());
                Assert.Equal("null", api2.GetAccessTokenAsString());
                // No login form handler: the call stops silently.
                Assert.Throws<PSExc.SilentException>(() => api2.GetMe());
            }
        }

        [Fact]
        public void RefreshesTheTokenOnA401()
        {
            using (var zoom = new ZoomStandIn())
            {
                var api = new cZoomAPI();
                var tokens = new List<string>();
                int invalid = 0;
                api.OnGetAuthCodeFromLoginForm += url => "code1";
                api.OnGotAccessToken += token => tokens.Add(token);
                api.OnInvalidAccessToken += (s, e) => invalid++;
                api.GetMe();

                // This invalidates only the access token. The refresh token ref1 still works, so
                // no login should follow.
                zoom.Access = "expired";
                Assert.Equal("u1", api.GetMe().id);
                Assert.Equal(1, zoom.Refreshes);
                Assert.Equal("acc2", JObject.Parse(tokens.Last())["access_token"].ToString());
                // LastResponse belongs to the retried call, not to the 401 that set off the
                // refresh.
                Assert.Equal(HttpStatusCode.OK, api.LastResponse.StatusCode);

                // A refused refresh drops the token; the next call logs in again.
                zoom.Access = zoom.Refresh = "revoked";
                // Both tokens are refused, so the refresh fails and the call throws instead of
                // logging in.
                Assert.Throws<Exception>(() => api.GetMe());
                Assert.Equal(1, invalid);
                Assert.Equal("null", api.GetAccessTokenAsString());
                // The login grant checks only the code, so the revoked refresh token does not
                // matter here.
                Assert.Equal("dr@example.com", api.GetMe().email);
            }
        }

        [Fact]
        public void ZoomAccountsCloseButtonLiesInItsPanel()
        {
            using (var frm = new frmZoomAccounts())
            {
                // This forces layout on a form that is not shown, so the bounds checked below are
                // the laid-out ones.
                frm.PerformLayout();
                var close = (Control)typeof(frmZoomAccounts).GetField("btClose", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                Assert.True(close.Parent.ClientRectangle.Contains(close.Bounds), "Close at " + close.Bounds);
            }
        }

        /// <summary>
        /// frmZoomAccounts, as the View ribbon opens it: each stored account reaches Zoom through
        /// cZoomHelper with its saved token (the seam past the browser sign-in), a 401 refreshes and
        /// stores the new token, the users are synced, and an account Zoom refuses gets a message.
        /// </summary>
        [Fact]
        public void ZoomAccountsFormSyncsUsersThroughCZoomHelper()
        {
            using (var zoom = new ZoomStandIn())
            using (var main = new frmMain())
            {
                typeof(frmMain).GetMethod("InitializePlugins", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
                // Account A's stored refresh token matches, so A refreshes. Account B's "revoked"
                // token is refused.
                zoom.Refresh = "ref0";
                // The access token "stale" fails the Bearer check, so every account starts with a
                // 401 and a refresh.
                string Token(string refresh) => SQL.Encrypt(new JObject { ["access_token"] = "stale", ["refresh_token"] = refresh }.ToString());
                long a = long.Parse(SQL.Str("INSERT INTO tblZoomAccounts (acctname, zoomacc_refreshtoken) VALUES ({0}, {1}) RETURNING zoomacc_id", CommandFlags.Parameters, "A clinic", Token("ref0")));
                long b = long.Parse(SQL.Str("INSERT INTO tblZoomAccounts (acctname, zoomacc_refreshtoken) VALUES ({0}, {1}) RETURNING zoomacc_id", CommandFlags.Parameters, "B clinic", Token("revoked")));
                // This is a user that Zoom no longer lists. The sync must drop it, leaving only
                // u1.
                SQL.Execute("INSERT INTO tblZoomUsers (zoomuser_zoomacc_id, zoomuser_id) VALUES ({0}, 'gone')", CommandFlags.Parameters, a);
                try
                {
                    using (var frm = new frmZoomAccounts())
                    {
                        frm.Show();
                        // The form syncs without blocking. Messages are pumped for up to 50 × 20
                        // ms = 1 s until a refresh lands.
                        for (int i = 0; i < 50 && zoom.Refreshes == 0; i++) { Application.DoEvents(); Thread.Sleep(20); }
                        Assert.Equal("u1|dr@example.com", SQL.Str("SELECT string_agg(zoomuser_id || '|' || email, ',') FROM tblZoomUsers WHERE zoomuser_zoomacc_id = {0}", CommandFlags.Parameters, a));
                        // The stored column now holds the refreshed token, encrypted like the one
                        // inserted.
                        Assert.Equal(zoom.Access, JObject.Parse(SQL.Decrypt(SQL.Str("SELECT zoomacc_refreshtoken FROM tblZoomAccounts WHERE zoomacc_id = " + a)))["access_token"].ToString());
                        var nodes = ((TreeList)typeof(frmZoomAccounts).GetField("treeList1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm)).Nodes.ToList();
                        Assert.Equal("Bad Zoom connection", nodes.Single(n => (long?)n.GetValue("zoomacc_id") == b).GetValue("msg"));
                    }
                }
                finally
                {
                    SQL.Execute("DELETE FROM tblZoomUsers WHERE zoomuser_zoomacc_id IN ({0}, {1})", CommandFlags.Parameters, a, b);
                    SQL.Execute("DELETE FROM tblZoomAccounts WHERE zoomacc_id IN ({0}, {1})", CommandFlags.Parameters, a, b);
                }
            }
        }
    }
}
