#region using directives

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Xml.Serialization;

#endregion

namespace CO_Plugin
{
    public partial class HostedFrame : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// When the host last showed this frame; the host's frame cache drops the oldest first.
        /// </summary>
        public DateTime LastUsed;

        /// <summary>
        /// The ID the host mounts this frame under.
        /// </summary>
        public int FrameID { get; set; }

        public HostedFrame()
            : base()
        {

            // Set on construction so a new frame never carries a default zero LastUsed.
            LastUsed = DateTime.Now;
        }


        #region virtual methods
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
        /// <summary>
        /// Receives the command string passed to MountFrame; the base ignores it.
        /// </summary>
        public virtual void DoCommand(string CommandStr)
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
        /// Return false to keep this frame mounted, for example while it holds unsaved edits; the
        /// base always allows the switch.
        /// </summary>
        public virtual bool CanDeactiveate()
        {
            return true;
        }
        #endregion
    }
}
