/*
 * Skin helpers for a DevExpress ribbon gallery and a style-changed handler; both methods have
 * empty bodies.
 */
using System.Runtime.CompilerServices;
using System;
using DevExpress.XtraBars.Ribbon;

namespace ClinicOffice
{
    public static class cSkinHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitSkinGallery(GalleryControl aGalleryCtrl)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Default_StyleChanged(object sender, EventArgs e)
        {
        }
    }
}
