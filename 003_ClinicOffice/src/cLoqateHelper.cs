/*
 * Connects a postcode button-edit to postcode lookup controls and copies the addresses they find
 * into the client's editors. Clicking the edit's button opens a popup lookup form below the
 * postcode field, or reuses the one already open, and runs a lookup on the typed text. Address
 * events from either the in-place lookup or the popup's own lookup feed FillAddress. Confirming an
 * address also closes the popup; its FormClosed handler restores the layout and clears the popup
 * reference, so the next click builds a fresh popup. The constructor attaches the button handler,
 * hooks the in-place lookup and makes sure the postcode edit has a search button.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using PSLoqate;
using ZenleVo;
using System.Windows.Forms;

namespace ClinicOffice
{
    public partial class cLoqateHelper
    {
        System.Windows.Forms.Form ParentForm;
        PSLoqate.ucPostcodeLookup InplaceLookupCtrl;
        LayoutControl LayoutCtrl;
        cLayoutHelper LayoutHelper;
        /// <summary>
        /// Null when no popup is open; frmPopup_FormClosed sets it back to null, which tells
        /// edPostcode_ButtonClick to build a new one.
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
        /// The in-place lookup, company editor, layout control and layout helper may be null, but
        /// the postcode edit is used straight away to attach the click handler and add its button.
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
            // The handler fires for any button on the postcode edit, including the search button
            // that UpdateLoqateState adds when the edit has none.
            edPostcode.ButtonClick += edPostcode_ButtonClick;
            HookLookup(InplaceLookupCtrl);
            UpdateLoqateState();
        }

        private void HookLookup(ucPostcodeLookup Lookup)
        {
            // The in-place lookup is optional; with null, only the popup form's lookup is hooked
            // later.
            if (Lookup == null) return;
            Lookup.OnSetupClicked += PostcodeLookup_OnSetupClicked;
            Lookup.OnSelectedAddress += PostcodeLookup_OnSelectedAddress;
            Lookup.OnConfirmedAddress += PostcodeLookup_OnConfirmedAddress;
            Lookup.OnLoqateAPIError += PostcodeLookup_OnLoqateAPIError;
        }

        /// <summary>The found address in the client's fields; the company only when the address has one.</summary>
        private void FillAddress(cLoqateFindResult Result)
        {
            // The company is written only when the result has one and a company editor exists;
            // every other editor is written unconditionally, so empty result fields blank them.
            if (!string.IsNullOrEmpty(Result.Company) && edCompany != null) edCompany.Text = Result.Company;
            edAddress1.Text = Result.Address1; edAddress2.Text = Result.Address2; edAddress3.Text = Result.Address3;
            edTownCity.Text = Result.TownCity; edCounty.Text = Result.County; edPostcode.Text = Result.Postcode;
            edCountry.Text = Result.Country;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void edPostcode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            m_lastError = "";
            // Only the first click builds and shows the popup; later clicks while it is open reuse
            // it and just run a new lookup on the current postcode text.
            if (m_frmPopup == null)
            {
                m_frmPopup = new frmLoqateLookup();
                HookLookup(m_frmPopup.Lookup);
                m_frmPopup.FormClosed += frmPopup_FormClosed;
                // Placed before Show so it appears directly under the postcode edit: PointToScreen
                // of (0, Height) is the edit's bottom-left corner in screen coordinates.
                PositionLookupForm();
                m_frmPopup.Show(ParentForm);
            }
            m_frmPopup.Lookup.Lookup(edPostcode.Text);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PositionLookupForm()
        {
            if (m_frmPopup != null)
                m_frmPopup.Location = edPostcode.PointToScreen(new System.Drawing.Point(0, edPostcode.Height));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostcodeLookup_OnSetupClicked(object sender, EventArgs e)
        {
            // If no frmMain is open or its controller isn't a cController, the null-conditional
            // chain yields null, the comparison with true fails and the state isn't refreshed.
            frmMain main = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<frmMain>(Application.OpenForms));
            if ((main?.Controller as cController)?.ShowLoqateSetupForm() == true)
                UpdateLoqateState();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostcodeLookup_OnSelectedAddress(object sender, cLoqateFindResult Result)
        {
            FillAddress(Result);
        }

        /// <summary>
        /// Fires when the user confirms a selected address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostcodeLookup_OnConfirmedAddress(object sender, cLoqateFindResult Result)
        {
            // The fields are filled before the popup closes; closing raises frmPopup_FormClosed,
            // which clears m_frmPopup, and focus then moves to the first address line.
            FillAddress(Result);
            CheckLoqateDemoLimit(true);
            m_frmPopup?.Close();
            edAddress1.Focus();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostcodeLookup_OnLoqateAPIError(object sender, string ErrorMsg)
        {
            // Only the latest message is kept; edPostcode_ButtonClick clears it before each new
            // lookup.
            m_lastError = ErrorMsg;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateLoqateState()
        {
            // A search button is added only when the edit has none, so calling this again, as
            // after a successful setup, doesn't stack buttons.
            if (edPostcode.Properties.Buttons.Count == 0)
                edPostcode.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search));
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckLoqateDemoLimit(bool JustLookedUpAddress = false)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmPopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Layout restoration is skipped when no layout helper was passed to the constructor.
            if (LayoutHelper != null) LayoutHelper.RestoreLayout(m_frmPopup);
            m_frmPopup = null;
        }
    }
}
