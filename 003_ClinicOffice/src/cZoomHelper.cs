/*
 * Hands out the Video plugin as a Zoom API object and keeps its token in step with the
 * tblZoomAccounts row. With an account id, the stored token is read decrypted at construction. New
 * tokens reported by the plugin are encrypted back into that row, while an empty or invalid token
 * clears the account's meeting users instead.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

using CO_DB;
using CO_Plugin;

namespace ClinicOffice
{
    public class cZoomHelper
    {
		private long m_zoomacc_id;
        private string m_accessToken;
        private bool m_suppressUI;

        public cZoomHelper(long zoomacc_id = -1, string aAccessToken = "")
        {
            // Without a positive id, m_zoomacc_id stays 0, so the passed token is used but nothing
            // is ever written back.
            if (zoomacc_id > 0)
            {
                m_zoomacc_id = zoomacc_id;
                m_accessToken = SQL.Decrypt(SQL.Str("SELECT zoomacc_refreshtoken FROM tblZoomAccounts WHERE zoomacc_id = " + zoomacc_id));
            }
            else m_accessToken = aAccessToken;
        }

        public PSZoom.cZoomAPI GetZoomAPI(bool SuppressUI = false)
        {
            m_suppressUI = SuppressUI;

            var Zoom = Plugins.Existing("Video") as PSZoom.cZoomAPI;
            // Null when no Video plugin exists or it is not a cZoomAPI.
            if (Zoom == null) return null;

            // Callbacks are wired before the stored token is set.
            Zoom.OnGetAuthCodeFromLoginForm += Zoom_OnGetAuthCodeFromLoginForm;
            Zoom.OnGotAccessToken += Zoom_OnGotAccessToken;
            Zoom.OnInvalidAccessToken += Zoom_OnInvalidAccessToken;

            Zoom.SetAccessTokenFromString(m_accessToken);

            return Zoom;
        }

		private string Zoom_OnGetAuthCodeFromLoginForm(string URL)
		{
            // With UI suppressed, no login dialog appears and the plugin receives a null code.
            if (m_suppressUI) return null;
            using (var frm = new frmZoomLogin(URL))
            {
                frm.ShowDialog();
                return frm.AuthCode;
            }
		}
		
        private void Zoom_OnGotAccessToken(string Token)
        {
            if (m_zoomacc_id <= 0) return;
			
			if (Token == null || Token.Trim() == "")
			{
				SQL.Table("DELETE FROM tblZoomMeetingUsers WHERE zoommu_zoomacc_id = " + m_zoomacc_id);
                return;
            }

			var tok = SQL.Decrypt(SQL.Str("SELECT zoomacc_refreshtoken FROM tblZoomAccounts WHERE zoomacc_id = " + m_zoomacc_id));
			
			// The row is rewritten only on change, then re-read so m_accessToken holds the
			// decrypted stored value.
			if (tok != Token)
			{
				SQL.Execute("UPDATE tblZoomAccounts SET zoomacc_refreshtoken = {1} WHERE zoomacc_id = {0}", CommandFlags.Parameters, m_zoomacc_id, SQL.Encrypt(Token));
				tok = SQL.Decrypt(SQL.Str("SELECT zoomacc_refreshtoken FROM tblZoomAccounts WHERE zoomacc_id = " + m_zoomacc_id));
			}

			m_accessToken = tok;
		}

        private void Zoom_OnInvalidAccessToken(object sender, EventArgs e)
        {
			Zoom_OnGotAccessToken("");
        }
    }
}
