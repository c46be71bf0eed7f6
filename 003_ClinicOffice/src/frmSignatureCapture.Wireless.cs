using System;

namespace ClinicOffice
{
    /// <summary>
    /// The capture form as frmWPSignature drives it, for the wireless pen (stubs/WindowsFormsWireless):
    /// a session's requested size, the done and cancelled events (the pad's OK and Cancel), the
    /// captured signature as the pen's mask, and hiding the form between signatures.
    /// </summary>
    public partial class frmSignatureCapture
    {
        public frmSignatureCapture(bool ShowInTaskbar, WindowsFormsWireless.SessionInformation Session) : this()
        {
            this.ShowInTaskbar = ShowInTaskbar;
            this.ClientSize = new System.Drawing.Size(Session.RequestWidth, Session.RequestHeight);
        }

        public event EventHandler OnDoneSignature { add { OnOKClicked += value; } remove { OnOKClicked -= value; } }
        public event EventHandler OnSignatureCancelled { add { OnCancelClicked += value; } remove { OnCancelClicked -= value; } }

        /// <summary>Where the signature is placed on the captured area: its top left corner.</summary>
        public WindowsFormsWireless.SigPoint SigPoint { get { return new WindowsFormsWireless.SigPoint(); } }

        public WindowsFormsWireless.MaskSig MaskSig { get { return new WindowsFormsWireless.MaskSig(SignatureImage); } }

        public void HideForm() { Hide(); }
    }
}
