/*
 * Home frame drawn in a WebBrowser control: imgP_Click writes a start page as HTML. The Navigating
 * handler cancels each navigation, then either redraws that page for the patient-sheet link or
 * hands the link to GlobalsLib.ExecFile. NavTimer ticks and resizing both go through
 * ExecuteActionFinish(false), which stops NavTimer.
 */
using System;

namespace ClinicOffice
{
    /// <summary>
    /// Summary description for ucHomeFrame.
    /// </summary>
    public partial class ucHomeFrame : ucFrameBase
    {
        protected override void OnMount()
        {
            base.OnMount();
        }


        private void AfterMountTimer_Tick(object sender, System.EventArgs e)
        {
            // Disabling itself on the first tick makes the timer fire only once each time it is
            // enabled.
            AfterMountTimer.Enabled = false;
        }

        private void webBrowser1_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            // Cancelled first, so the control itself never leaves the current page, whichever
            // branch follows.
            e.Cancel = true;

            // Links whose path contains the application's own extension are handled here; of
            // these, only an exact path-and-query match with the patient-sheet constant does
            // anything, and that redraws the start page.
            if (e.Url.LocalPath.Contains(GlobalsCO3.CO3ProtocolFileExtension))
            {
                if (e.Url.PathAndQuery == GlobalsCO3.CO3Protocol_PatientSheet)
                {
                    imgP_Click(null, new EventArgs());
                }
            }
            else
            {
                // A file URL is passed as a plain local path, and any other URL in its absolute
                // form.
                string url = e.Url.IsFile ? e.Url.LocalPath : e.Url.AbsoluteUri;

                GlobalsLib.ExecFile(url);
            }
        }

        #region Button Events

        private void NavTimer_Tick(object sender, System.EventArgs e)
        {
            ExecuteActionFinish(false);
        }

        private void ucHomeFrame_SizeChanged(object sender, System.EventArgs e)
        {
            ExecuteActionFinish(false);
        }
        #endregion

        private void imgP_Click(object sender, System.EventArgs e)
        {
            // Used for both the width and the height of the linked icon, giving a 170 by 170
            // square.
            int ImageSize = 170;

            // The image sources and the link target come from the settings. The script shifts the
            // link by ch pixels on hover and darkens and thickens its border while it is pressed.
            string text = @"<html>
<head>
<script language=""JScript"">
var ch = 8;
function mOvr  (src) { src.style.top = ch + ""px""; src.style.left = ch + ""px"";  src.style.borderColor = ""666666""; src.style.borderWidth = ""1""; };
function mOvrD (src) { src.style.top = ch + ""px""; src.style.left = ch + ""px"";  src.style.borderColor = ""000000""; src.style.borderWidth = ""2""; };
function mOut  (src) { src.style.top = ""0px""; src.style.left = ""0px""; src.style.borderColor = ""666666""; src.style.borderWidth = ""1""; };
</script>
</head>
<body bgcolor=""white"">
<div id=""details"" style=""display:block;text-align:center;"">
<img alt="""" align=""middle"" width=""428"" height=""75"" src=""" + GlobalsCO3.RssNewsSettings.ImageDataURL + @""">
<BR><BR>
<a target=""_blank"" onmouseover=""mOvr(this);"" onmousedown=""mOvrD(this);"" onmouseup=""mOvr(this);"" onmouseout=""mOut(this);"" id=""lnkP"" href=""" + GlobalsCO3.RssNewsSettings.HomePageURL + @"""><img alt=""""  border=""2"" vspace=""0"" hspace=""0"" align=""middle"" width=""" + ImageSize + @""" height=""" + ImageSize + @""" style=""position:relative;top:0px;left:0px;border-color:#666666"" src=""" + GlobalsCO3.DefaultAppIconUrl + @"""></a><br>
</div>
</body></html>";

            SetMainActionText(text);
        }

        private void SetMainActionText(string Html)
        {
            webBrowser1.DocumentText = Html;
        }

        /// <summary>
        /// Ends the pending navigation: the navigation timer stops, or starts again when Restart is set.
        /// </summary>
        private void ExecuteActionFinish(bool Restart)
        {
            NavTimer.Enabled = Restart;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
