/*
 * Shows a modal country picker and converts between its selection and a country code. The combo
 * box is filled from the static country list with a blank entry first, so combo index 0 means no
 * country and combo index i means list entry i - 1. LookupFlagIdx and
 * LookupCountryCodeFromFlagIndex both keep that offset of one. Each code comes from
 * HealthcodeProvider.CountryCode applied to a country name, so the order of the list alone decides
 * which combo index gives which code.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Utils;

using DraraTix;
using ZenleVo;
using ZalvaDor;

namespace ClinicOffice
{
    public partial class frmCountrySelector : DevExpress.XtraEditors.XtraForm
    {
        public frmCountrySelector()
        {
            InitializeComponent();
            // Entry 0 is no country; entry i is the list's country i - 1.
            edCountry.Properties.Items.Add("");
            foreach (string country in lstCountry)
                edCountry.Properties.Items.Add(country);
            // Starting at Cancel means Countrycode returns an empty string unless the form is
            // closed with OK.
            DialogResult = DialogResult.Cancel;
            // Every instance runs this, so the Cancel button is never visible on this form.
            DisableCancelButton();
        }

        public void DisableCancelButton()
        {
            btCancel.Visible = false;
        }

        /// <summary>
        /// The getter returns a code only after an OK close; any other DialogResult gives an empty
        /// string. The setter selects the matching entry, or the blank entry 0 when no country's
        /// code matches.
        /// </summary>
        public string Countrycode
        {
            get
            {
                if (DialogResult == DialogResult.OK) return LookupCountryCodeFromFlagIndex(edCountry.SelectedIndex);
                else return "";
            }
            set
            {
                edCountry.SelectedIndex = LookupFlagIdx(value);
            }
        }

        /// <summary>
        /// Create an image list of country flags
        /// </summary>
        /// <returns>The country flag image list</returns>
        public static ImageCollection BuildFlagImageList()
        {
            return FlagSelectorDataProvider.BuildCountryList();
        }

        /// <summary>
        /// Filled on first access and then shared by every instance and both static lookups.
        /// </summary>
        private static List<string> lst;
        private static List<string> lstCountry
        {
            get
            {

                if (lst == null)
                {
                    lst = new List<string>();
                    lst.Add("Antigua and Barbuda");
                    lst.Add("Austria");
                    lst.Add("Barbados");
                    lst.Add("Bermuda");
                    lst.Add("British Virgin Islands");
                    lst.Add("Canada");
                    lst.Add("Cayman Islands");
                    lst.Add("Denmark");
                    lst.Add("Germany");
                    lst.Add("Guernsey");
                    lst.Add("Hungary");
                    lst.Add("Iceland");
                    lst.Add("Ireland");
                    lst.Add("Isle of Man");
                    lst.Add("Jersey");
                    lst.Add("Malta");
                    lst.Add("Montserrat");
                    lst.Add("Netherlands");
                    lst.Add("New Zealand");
                    lst.Add("Norway");
                    lst.Add("Poland");
                    lst.Add("Portugal");
                    lst.Add("Republic of Biafra");
                    lst.Add("Scotland");
                    lst.Add("Sweden");
                    lst.Add("Switzerland");
                    lst.Add("Trinidad and Tobago");
                    lst.Add("Turks and Caicos Islands");
                    lst.Add("United Kingdom");
                    // Each name's position is what the combo index encodes. For example, Austria
                    // is list entry 1 and combo index 2, so entries must not be reordered without
                    // changing the mapping.
                    lst.Add("Alderney");
                    lst.Add("United States of America");
                    lst.Add("Wales");
                }
                return lst;
            }
        }

        /// <summary>
        /// Lookup the index of the flag for a given country code
        /// </summary>
        /// <param name="CountryCode"></param>
        /// <returns></returns>
        public static int LookupFlagIdx(string CountryCode)
        {
            for (int i = 0; i < lstCountry.Count; i++)
            {
                // The first match wins. For example, Austria's code returns 2, which is its list
                // position 1 plus the blank entry.
                if (HealthcodeProvider.CountryCode(lstCountry[i]) == CountryCode) return i + 1;
            }
            // 0 selects the blank entry when no name's code matches.
            return 0;
        }
        /// <summary>
        /// Lookup the country code for a given flag index
        /// </summary>
        /// <param name="Idx"></param>
        /// <returns></returns>
        public static string LookupCountryCodeFromFlagIndex(int Idx)
        {
            // Index 0, the blank entry, and -1, which SelectedIndex gives when nothing is
            // selected, both return an empty string.
            if (Idx > 0)
            {
                return HealthcodeProvider.CountryCode(lstCountry[Idx - 1]);
            }
            return "";
        }
    }
}
