/*
 * Host services: the active form, a postcode lookup that can update the ref address fields, and
 * sound playback.
 */
using DevExpress.XtraEditors;

namespace CO_Plugin
{
    public interface IController
    {
        System.Windows.Forms.Form GetActiveForm();
        bool ShowPostcodeLookup(ref string company, ref string address1, ref string address2, ref string address3, ref string towncity, ref string county, ref string postcode, ref string country);
        void PlaySound(string Sound);
    }
}
