/*
 * Serves as a base user control whose virtual hooks for clinic, patient, main-form, command and
 * lifecycle events do nothing by default, so a derived frame overrides only the ones it needs.
 */
using DevExpress.XtraEditors;
using System;

namespace CO_Plugin
{
    public partial class HostedFrame : XtraUserControl
    {
        public HostedFrame() : base()
        {
            // LastUsed starts at the local time of construction.
            LastUsed = DateTime.Now;
        }

        public virtual void OnClinicChanged()
        {
        }
        public virtual void OnActivePatientChanged()
        {
        }
        public virtual void OnMainFormActivated()
        {
        }
        public virtual void BuildMainFormCommonActions()
        {
        }
        public virtual void DoCommand(String CommandStr)
        {
        }
        public virtual void OnInitialize()
        {
        }
        public virtual void OnDestroy()
        {
        }
        public virtual void OnActivated()
        {
        }
        public virtual void OnDeactivated()
        {
        }
        /// <summary>
        /// Returning true by default lets any frame be deactivated unless an override returns
        /// false.
        /// </summary>
        public virtual bool CanDeactiveate()
        {
            return true;
        }
    }
}
