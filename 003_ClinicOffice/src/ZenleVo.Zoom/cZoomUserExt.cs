using PSZoom;

namespace ZenleVo.Zoom
{
    public static class cZoomUserExt
    {
        /// <summary>Makes the account the Zoom user's own: its id, e-mail and name.</summary>
        public static void CopyToZoomAccount(this cZoomAPI.User u, cZoomAccount Acc)
        {
            Acc.ZoomUserID = u.id;
            Acc.Email = u.email ?? "";
            Acc.AcctName = (u.first_name + " " + u.last_name).Trim();
        }
    }
}
