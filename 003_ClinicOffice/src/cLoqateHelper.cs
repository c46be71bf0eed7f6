using System;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using PSLoqate;
using ZenleVo;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// Connects a postcode lookup control to a client's address edit fields on a parent form. The
    /// layout control and layout helper are optional.
    /// </summary>
    public partial class cLoqateHelper
    {
        System.Windows.Forms.Form ParentForm;
        PSLoqate.ucPostcodeLookup InplaceLookupCtrl;
        LayoutControl LayoutCtrl;
        cLayoutHelper LayoutHelper;
        /// <summary>
        /// Null while no lookup popup is open. frmPopup_FormClosed sets it back to null.
        /// </summary>
        frmLoqateLookup m_frmPopup = null;

        // Client's edit fields
        BaseEdit edCompany;
        BaseEdit edAddress1;
        BaseEdit edAddress2;
        BaseEdit edAddress3;
        BaseEdit edTownCity;
        BaseEdit edCounty;
        ButtonEdit edPostcode;
        BaseEdit edCountry;

        /// <summary>
        /// The layout control and layout helper default to null when the caller has no layout to
        /// manage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public cLoqateHelper(System.Windows.Forms.Form aParentForm,
            ucPostcodeLookup aPostcodeLookup,
            BaseEdit aedCompany, BaseEdit aedAddress1, BaseEdit aedAddress2, BaseEdit aedAddress3, BaseEdit aedTownCity,
            BaseEdit aedCounty, ButtonEdit aedPostcode, BaseEdit aedCountry, LayoutControl aLayoutCtrl = null, cLayoutHelper aLayoutHelper = null)
        {
            ParentForm = aParentForm; InplaceLookupCtrl = aPostcodeLookup; LayoutCtrl = aLayoutCtrl; LayoutHelper = aLayoutHelper;
            edCompany = aedCompany; edAddress1 = aedAddress1; edAddress2 = aedAddress2; edAddress3 = aedAddress3;
            edTownCity = aedTownCity; edCounty = aedCounty; edPostcode = aedPostcode; edCountry = aedCountry;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void edPostcode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PositionLookupForm()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostcodeLookup_OnSetupClicked(object sender, EventArgs e)
        {
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostcodeLookup_OnSelectedAddress(object sender, cLoqateFindResult Result)
        {
        }

        /// <summary>
        /// Fires when the user confirms a selected address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostcodeLookup_OnConfirmedAddress(object sender, cLoqateFindResult Result)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostcodeLookup_OnLoqateAPIError(object sender, string ErrorMsg)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateLoqateState()
        {
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckLoqateDemoLimit(bool JustLookedUpAddress = false)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmPopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The layout is restored before the reference is cleared, because RestoreLayout is
            // handed m_frmPopup itself.
            LayoutHelper.RestoreLayout(m_frmPopup);
            // Clearing the reference records that no popup is open any more.
            m_frmPopup = null;
        }
    }
}
