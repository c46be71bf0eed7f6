using System;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using RestSharp;

namespace PSZoom
{
	/// <summary>
	/// One instance holds one token plus the last request and response. Each API call overwrites
	/// the diagnostic properties.
	/// </summary>
	public class cZoomAPI
	{
		// The base URL for the Zoom API v2 
		public static string ZOOM_V2_API_URL { get; set; } = "https://api.zoom.us/v2";
		
		// The URL for the Zoom OAUTH Login and Token processing
		public static string ZOOM_OAUTH_URL { get; set; } = "https://zoom.us/oauth";
		
		// Application OAuth Client values- these must match the Zoom App
		// Marketplace exactly.	 Required for the OAuth protocol to be
		// successfull and all API calls to succeed.
		private const string CLIENT_ID = "YOUR_CLIENT_ID";
		private const string CLIENT_SECRET = "YOUR_CLIENT_SECRET";
		private const string REDIRECT_URL = "https://redirect.example";

		// The JSON access token object
		private AccessToken m_accessTokenObj = null;

		// Just for diagnostic purposes
		public RestResponse LastResponse
		{
			get;
			private set;
		}
		
		// Just for diagnostic purposes
		public string LastRequestAsString
		{
			get;
			private set;
		}

		// Just for diagnostic purposes
		public string LastResponseAsString
		{
			get;
			private set;
		}

		/// <summary>
		/// Return the current AccessToken as a JSON string.  Can be used
		/// to persist the access token in the caller between calls.
		/// </summary>
		public string GetAccessTokenAsString()
		{
			// A null token serialises to "null", and SetAccessTokenFromString turns that back into
			// null.
			return JsonConvert.SerializeObject(m_accessTokenObj, Formatting.Indented);
		}

		/// <summary>
		/// The caller may set a previous copy of an existing access token (perhaps
		/// because this object has been instatiated again).  This assumes that the 
		/// caller has previously persisted the JSON string version of the title token,
		/// perhaps from a previous session.
		/// No validation takes place.	If it is incorrect, then OnGetAuthCodeFromLoginForm
		/// will be called.
		/// </summary>
		public void SetAccessTokenFromString(string Value)
		{
			try
			{
				// A string of "null" also yields null here without throwing.
				m_accessTokenObj = JsonConvert.DeserializeObject<AccessToken>(Value);
			}
			catch (Exception) {
				// The Value string is probably not JSON encoded correctly.  Ignore the error
				// and set the object to NULL.  OnGetAuthCodeFromLoginForm will be called instead.
				m_accessTokenObj = null;
			}
		}

		/// <summary>
		/// Property names match the JSON keys exactly, so Newtonsoft binds them without attributes.
		/// expires_in is stored but never checked; expiry is detected by a 401 instead.
		/// </summary>
		public class AccessToken
		{
			public string access_token { get; set; }
			public string token_type { get; set; }
			public string refresh_token { get; set; }
			public int expires_in { get; set; }
			public string scope { get; set; }
		}

		public class User
		{
			public string id { get; set; }
			public string first_name { get; set; }
			public string last_name { get; set; }
			public string email { get; set; }
			public int type { get; set; }
			public string role_name { get; set; }
			public long pmi { get; set; }
			public bool use_pmi { get; set; }
			public string vanity_url { get; set; }
			public string personal_meeting_url { get; set; }
			public string timezone { get; set; }
			public int verified { get; set; }
			public string dept { get; set; }
			public string created_at { get; set; }
			public string last_login_time { get; set; }
			public string last_client_version { get; set; }
			public string pic_url { get; set; }
			public string host_key { get; set; }
			public string jid { get; set; }
			public string[] group_ids { get; set; }
			public string[] im_group_ids { get; set; }
			public string account_id { get; set; }
			public string language { get; set; }
			public string phone_country { get; set; }
			public string phone_number { get; set; }
			public string status { get; set; }
		}

		public class GetUsersResponse
		{
			public int page_count { get; set; }
			public int page_number { get; set; }
			public int page_size { get; set; }
			public int total_records { get; set; }
			public User[] users { get; set; }
		}
		
		public class Status
		{
			public string status {get;set;}
		}

		public class GetMeetingsResponse
		{
			public int page_count { get; set; }
			public int page_number { get; set; }
			public int page_size { get; set; }
			public int total_records { get; set; }
			public Meeting[] meetings { get; set; }
		}

		public class Meeting
		{
			public long id { get; set; } // Meeting Number
			public string uuid { get; set; }
			public string topic { get; set; }
			public int type { get; set; }
			public string start_time { get; set; }
			public int duration { get; set; }
			public string timezone { get; set; }
			public string created_at { get; set; }
			public string agenda { get; set; }
			public string start_url { get; set; }
			public string join_url { get; set; }
			public string password { get; set; }
			public string h323_password { get; set; }
			public long pmi { get; set;}
			public MeetingSettings settings { get; set; }
			/// <summary>
			/// Settings is created up front, so callers can set its fields directly and the body
			/// never sends null settings.
			/// </summary>
			public Meeting()
			{
				settings = new MeetingSettings();
			}
		}
		
		public class MeetingSettings
		{
			public bool host_video {get; set; }
			public bool participant_video {get;set;}
			/// <summary>
			/// These initial values are sent unless the caller overrides them.
			/// </summary>
			public int registration_type {get; set;} = 1;
			public string audio {get;set;} = "both";
			public bool cn_meeting {get; set; }
			public bool in_meeting {get; set;}
			
			public bool join_before_host {get; set;}
			public bool mute_upon_entry {get; set;}
			public bool watermark {get; set;}
			public bool use_pmi {get; set;}
			public string auto_recording {get; set;} = "none";
			public int approval_type {get; set;}
			public string alternative_hosts {get; set;}
			public bool close_registration {get; set;}
			public bool waiting_room {get; set;}
			public string[] global_dial_in_countries {get; set;}
			public string contact_name {get; set;}
			public string contact_email {get; set;}
			public bool registrants_email_notification {get; set;}
			public bool meeting_authentication {get; set;}
			public string authentication_domains {get; set;}
		}

		public class CreateMeetingRequest
		{
			public string topic { get; set; }
			public int type { get; set; } = 2;
			public string start_time {get; set;}
			public int duration {get; set;}
			public string schedule_for {get; set;}
			public string timezone {get; set;}
			public string password {get;set;}
			public string agenda {get;set;}
			public CreateMeetingSettings settings {get;set;}
			/// <summary>
			/// Settings is created up front for the same reason as in Meeting.
			/// </summary>
			public CreateMeetingRequest()
			{
				settings = new CreateMeetingSettings();
			}
		}
		
		/// <summary>
		/// Specific meeting setting used when creating a meeting
		/// as opposed to using MeetingSettings used for getting or
		/// updating meetings: there is a conflict between the two
		/// definitions (They are not the same)!
		/// </summary>
		public class CreateMeetingSettings
		{
			/// <summary>
			/// These defaults are sent in the create body unless the caller overrides them.
			/// </summary>
			public int registration_type {get; set;} = 1;
			public string audio {get;set;} = "both";
			
			public bool join_before_host {get; set;}
			public bool use_pmi {get; set;}
			public string auto_recording {get; set;} = "none";
			public int approval_type {get; set;}
			public bool waiting_room {get; set;}
		}
		
		/// <summary>
		/// Called when the caller must invoke the Zoom Login form so the user 
		/// can login.
		/// </summary>
		public delegate string del_GetAuthCodeFromLoginForm(string URL);
		public event del_GetAuthCodeFromLoginForm OnGetAuthCodeFromLoginForm;
		
		/// <summary>
		/// The caller can use this to save the AccessToken in some persistent way
		/// so that subsequent calls to this DLL do not need to perform the OAuth
		/// login
		/// </summary>
		public delegate void del_GotAccessToken(string Token);
		public event del_GotAccessToken OnGotAccessToken;

		public event EventHandler OnInvalidAccessToken;

		/// <summary>
		/// Step 2 - Use the Authorization Code to Get the Access Token
		/// https://marketplace.zoom.us/docs/guides/authorization/oauth#user-level-app
		/// </summary>
		private void GetAccessToken(string AuthorizationCode)
		{
			var client = new RestClient(ZOOM_OAUTH_URL);
			RestRequest request = new RestRequest("/token", Method.POST);
			request.AddHeader("Authorization", "Basic " + GetBase64ClientDetails());
			request.AddParameter("grant_type", "authorization_code");
			request.AddParameter("code", AuthorizationCode);
			request.AddParameter("redirect_uri", REDIRECT_URL);
			LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);
			LastResponse = (RestResponse)client.Execute(request);
			// The body is parsed before the status check so LastResponseAsString holds the
			// server's error text when the exception is thrown.
			object jObj = ParseLastResponse();
			if (LastResponse.StatusCode != HttpStatusCode.OK)
			{
				throw new Exception(string.Format("cZoomAPI.GetAccessToken() failed with status code: {0}", LastResponse.StatusCode.ToString()));
			}
			// The parsed object is re-serialised and then bound to AccessToken. The same string
			// goes to OnGotAccessToken, so the caller can pass it back to SetAccessTokenFromString
			// later.
			string s = JsonConvert.SerializeObject(jObj);
			m_accessTokenObj = JsonConvert.DeserializeObject<AccessToken>(s);
			if (OnGotAccessToken != null)
				OnGotAccessToken(s);
		}

		/// <summary>
		/// Step 3 - Refresh the Access Token
		/// https://marketplace.zoom.us/docs/guides/authorization/oauth#refreshing-accesstoken/
		/// 
		/// Calling this does not require the OnGetAuthCodeFromLoginForm event
		/// </summary>
		private void RefreshAccessToken()
		{
			if (m_accessTokenObj == null)
			{
				throw new Exception("cZoomAPI.RefreshAccessToken(): Authorization Token is null");
			}
			var client = new RestClient(ZOOM_OAUTH_URL);
			RestRequest request = new RestRequest("/token", Method.POST);
			request.AddHeader("Authorization", "Basic " + GetBase64ClientDetails());
			request.AddParameter("grant_type", "refresh_token");
			request.AddParameter("refresh_token", m_accessTokenObj.refresh_token);
			// This response is not stored in LastResponse. After a retry, LastResponse describes
			// the retried API call, not the refresh.
			RestResponse response = (RestResponse)client.Execute(request);
			var jObj = JsonConvert.DeserializeObject(response.Content);
			HttpStatusCode status = response.StatusCode;
			switch (status)
			{
				case HttpStatusCode.OK:
					// A body that does not bind to AccessToken is treated like a rejected refresh,
					// and the error is rethrown.
					try
					{
						string s = JsonConvert.SerializeObject(jObj);
						m_accessTokenObj = JsonConvert.DeserializeObject<AccessToken>(s);
						if (OnGotAccessToken != null)
							OnGotAccessToken(s);
					}
					catch (Exception)
					{
						m_accessTokenObj = null;
						if (OnInvalidAccessToken != null)
							OnInvalidAccessToken(this, EventArgs.Empty);
						throw;
					}
					break;
				// Every non-OK result drops the token and raises OnInvalidAccessToken. The next
				// API call then goes through the login form.
				case HttpStatusCode.Unauthorized:
					m_accessTokenObj = null;
					if (OnInvalidAccessToken != null)
						OnInvalidAccessToken(this, EventArgs.Empty);
					throw new Exception("Access Token is invalid (expired or revoked)");
				default:
					m_accessTokenObj = null;
					if (OnInvalidAccessToken != null)
						OnInvalidAccessToken(this, EventArgs.Empty);
					throw new Exception(string.Format("cZoomAPI.RefreshAccessToken() failed with status code: {0}", response.StatusCode.ToString()));
			}
		}

		/// <summary>
		/// Step 4 - Revoke App Access Permission
		/// https://marketplace.zoom.us/docs/guides/authorization/oauth#revoking-app-access/
		/// </summary>
		public bool RevokeAccessToken()
		{
			var client = new RestClient(ZOOM_OAUTH_URL);
			RestRequest request = new RestRequest("/revoke", Method.POST);
			request.AddHeader("Authorization", "Basic " + GetBase64ClientDetails());
			// Requires a token to be held.
			request.AddParameter("token", m_accessTokenObj.access_token);
			LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);
			LastResponse = (RestResponse)client.Execute(request);
			object jObj = ParseLastResponse();
			if (LastResponse.StatusCode != HttpStatusCode.OK)
			{
				return false;
			}
			Status Response = JsonConvert.DeserializeObject<Status>(JsonConvert.SerializeObject(jObj));
			// The token is cleared only when the server answers 200 and also reports status
			// "success". Any other answer returns false and keeps the token.
			if (Response == null || Response.status != "success")
			{
				return false;
			}
			m_accessTokenObj = null;
			if (OnInvalidAccessToken != null)
				OnInvalidAccessToken(this, EventArgs.Empty);
			return true;
		}
		
		/// <summary>
		/// Return the Zoom credentials for the user that has invoked this DLL
		/// </summary>
		public User GetMe()
		{
			RestRequest r = new RestRequest("/users/me", Method.GET);
			object jObj = ExecuteRESTCommand(r);
			if (LastResponse.StatusCode != HttpStatusCode.OK)
			{
				throw new Exception(string.Format("Unexpected API StatusCode: {0}", LastResponse.StatusCode.ToString()));
			}
			return JsonConvert.DeserializeObject<User>(JsonConvert.SerializeObject(jObj));
		}
		
		/// <summary>
		/// Return a list of all Zoom credentials on the Zoom account
		/// </summary>
		public GetUsersResponse GetUsers()
		{
			RestRequest r = new RestRequest("/users", Method.GET);
			// Only the first page is read. If total_records exceeds page_size, the remaining
			// records are not returned.
			r.AddParameter("page_size", "300"); // Avoid having to deal with multiple pages!
			r.AddParameter("page_number", "1");
			object jObj = ExecuteRESTCommand(r);
			if (LastResponse.StatusCode != HttpStatusCode.OK)
			{
				throw new Exception(string.Format("Unexpected API StatusCode: {0}", LastResponse.StatusCode.ToString()));
			}
			return JsonConvert.DeserializeObject<GetUsersResponse>(JsonConvert.SerializeObject(jObj));
		}
		
		/// <summary>
		/// Create a meeting 
		/// </summary>
		public Meeting CreateMeeting(CreateMeetingRequest RequestBody, string User="me")
		{
			RestRequest r = new RestRequest(string.Format("/users/{0}/meetings", User), Method.POST);
			r.AddJsonBody(RequestBody); // Sets the Content-type as JSON automatically
			object jObj = ExecuteRESTCommand(r);
			// Creation succeeds only with 201 Created. A 200 would throw here.
			if (LastResponse.StatusCode != HttpStatusCode.Created)
			{
				throw new Exception(string.Format("Unexpected API StatusCode: {0}", LastResponse.StatusCode.ToString()));
			}
			Meeting Met = JsonConvert.DeserializeObject<Meeting>(JsonConvert.SerializeObject(jObj));
			return Met;
		}
		
		public GetMeetingsResponse GetMeetings(bool UpcomingOnly, string User="me")
		{
			RestRequest r = new RestRequest(string.Format("/users/{0}/meetings", User), Method.GET);
			// false selects "scheduled" rather than every meeting type.
			r.AddParameter("type", UpcomingOnly ? "upcoming" : "scheduled");
			r.AddParameter("page_size", "300"); // Avoid having to deal with multiple pages!
			// Only the first page is read; see page_size above.
			r.AddParameter("page_number", "1");
			object jObj = ExecuteRESTCommand(r);
			if (LastResponse.StatusCode != HttpStatusCode.OK)
			{
				throw new Exception(string.Format("Unexpected API StatusCode: {0}", LastResponse.StatusCode.ToString()));
			}
			return JsonConvert.DeserializeObject<GetMeetingsResponse>(JsonConvert.SerializeObject(jObj));
		}

		/// <summary>
		/// Return a specific meeting object by Meeting ID
		/// </summary>
		public Meeting GetMeeting(Int64 MeetingID)
		{
			// https://marketplace.zoom.us/docs/api-reference/zoom-api/meetings/meeting
			RestRequest r = new RestRequest(string.Format("/meetings/{0}", MeetingID.ToString()), Method.GET);
			object jObj = ExecuteRESTCommand(r);
			// A missing meeting returns null instead of throwing. Every other non-OK status
			// throws.
			if (LastResponse.StatusCode == HttpStatusCode.NotFound)
			{
				// Meeting was not found
				return null;
			}
			if (LastResponse.StatusCode != HttpStatusCode.OK)
			{
				throw new Exception(string.Format("Unexpected API StatusCode: {0}", LastResponse.StatusCode.ToString()));
			}
			return JsonConvert.DeserializeObject<Meeting>(JsonConvert.SerializeObject(jObj));
		}
		
		/// <summary>
		/// Update the passed Meeting
		/// </summary>
		public bool UpdateMeeting(Meeting MeetingToUpdate)
		{
			// https://marketplace.zoom.us/docs/api-reference/zoom-api/meetings/meetingupdate
			RestRequest r = new RestRequest(string.Format("/meetings/{0}", MeetingToUpdate.id.ToString()), Method.PATCH);
			// The whole Meeting is sent, including id, urls and settings. Fields the caller has
			// not filled are sent with their default values.
			r.AddJsonBody(MeetingToUpdate); // Sets the Content-type as JSON automatically
			ExecuteRESTCommand(r);
			// A successful PATCH returns 204 No Content, so jObj is not used.
			if (LastResponse.StatusCode != HttpStatusCode.NoContent)
			{
				throw new Exception(string.Format("Unexpected API StatusCode: {0}", LastResponse.StatusCode.ToString()));
			}
			return true;
		}
		
		/// <summary>
		/// Delete the nominated meeting
		/// </summary>
		public bool DeleteMeeting(Int64 MeetingID)
		{
			// https://marketplace.zoom.us/docs/api-reference/zoom-api/meetings/meetingdelete
			RestRequest r = new RestRequest(string.Format("/meetings/{0}", MeetingID.ToString()), Method.DELETE);
			ExecuteRESTCommand(r);
			// A successful delete returns 204 No Content, so no body is parsed.
			if (LastResponse.StatusCode != HttpStatusCode.NoContent)
			{
				throw new Exception(string.Format("Unexpected API StatusCode: {0}", LastResponse.StatusCode.ToString()));
			}
			return true;
		}

		private object ExecuteRESTCommand(RestRequest aRequest)
		{
			// Login runs only when no token is held. An expired token is handled by the refresh
			// below and never reaches the login form.
			if (m_accessTokenObj == null)
			{
				string AuthorizationCode = OnGetAuthCodeFromLoginForm?.Invoke(GetLoginURL());
				// A null or empty code stops the call with SilentException. This includes the case
				// where no handler is attached to OnGetAuthCodeFromLoginForm.
				if (string.IsNullOrEmpty(AuthorizationCode))
				{
					// The caller is trying to halt the OAuth process
					throw new PSExc.SilentException();
				}
				GetAccessToken(AuthorizationCode);
			}
			UpdateAuthorizationHeader(aRequest);
			var client = new RestClient(ZOOM_V2_API_URL);
			LastRequestAsString = JsonConvert.SerializeObject(aRequest, Formatting.Indented);
			LastResponse = (RestResponse)client.Execute(aRequest);
			object jObj = ParseLastResponse();
			// A 401 is taken to mean an expired access token. The token is refreshed and the
			// request is sent once more. A second 401 is not retried; it reaches the caller's
			// status check. If the refresh fails, RefreshAccessToken clears the token and throws,
			// so the next call prompts for login again.
			if (LastResponse.StatusCode == HttpStatusCode.Unauthorized)
			{
				// The access token has expired, so refresh using the 
				// refresh token then repeat the command.

				RefreshAccessToken();
				
				// Make a note of the parameter within the request that
				// specifies the Access Token - it usually has a 30 minute
				// life so will need to be updated regularly
				UpdateAuthorizationHeader(aRequest);
				
				LastRequestAsString = JsonConvert.SerializeObject(aRequest, Formatting.Indented);
				LastResponse = (RestResponse)client.Execute(aRequest);
				jObj = ParseLastResponse();
			}
			return jObj;
		}
		
		/// <summary>
		/// Requires m_accessTokenObj to be non-null. ExecuteRESTCommand ensures this before
		/// calling.
		/// </summary>
		private void UpdateAuthorizationHeader(RestRequest aRequest)
		{
			// The retry reuses the same request object. The existing Authorization parameter is
			// overwritten so the request never carries two bearer headers. Only the first match is
			// changed.
			for (int i = 0; i < aRequest.Parameters.Count; i++)
			{
				if (aRequest.Parameters[i].Name == "Authorization")
				{
					aRequest.Parameters[i].Value = "Bearer " + m_accessTokenObj.access_token;
					return;
				}
			}
			aRequest.AddHeader("Authorization", "Bearer " + m_accessTokenObj.access_token);
		}

		/// <summary>
		/// Returns null when there is no response or the body is empty. A non-JSON body also
		/// returns null, but its raw text is kept in LastResponseAsString.
		/// </summary>
		private object ParseLastResponse()
		{
			if (LastResponse == null || string.IsNullOrEmpty(LastResponse.Content))
			{
				LastResponseAsString = "";
				return null;
			}
			object j = null;
			try
			{
				j = JsonConvert.DeserializeObject(LastResponse.Content);
				LastResponseAsString = JsonConvert.SerializeObject(j, Formatting.Indented);
			}
			catch (Exception)
			{
				LastResponseAsString = LastResponse.Content;
			}
			return j;
		}

		/// <summary>
		/// Step 1 - Get the Authorization Code
		/// https://marketplace.zoom.us/docs/guides/authorization/oauth#user-level-app
		/// </summary>
		private string GetLoginURL()
		{
			// redirect_uri must be identical to the one sent in GetAccessToken. Both use
			// REDIRECT_URL, so change them together.
			return string.Format(ZOOM_OAUTH_URL + "/authorize?response_type={0}&client_id={1}&redirect_uri={2}", "code", CLIENT_ID, REDIRECT_URL);
		}

		// Return the Zoom client credentials in Base64
		private string GetBase64ClientDetails()
		{
			// Client id and secret are joined with ':' for HTTP Basic authentication on the OAuth
			// endpoints.
			return ZenleVo.cString.Base64Encode(CLIENT_ID + ":" + CLIENT_SECRET);
		}
		
		/// <summary>
		/// No offset or 'Z' is written, so the value carries no zone of its own. Kind is ignored
		/// and the hour is on the 24-hour clock.
		/// </summary>
		public static string DateTimeAsString(DateTime DT)
		{
			return DT.ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		}
	 
	}
}
