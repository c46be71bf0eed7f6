/*
 * Base user control for a hosted frame that records its creation time and offers virtual hooks
 * with empty default bodies, so a derived frame overrides only the ones it needs.
 */
#region Using directives

using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

#endregion

namespace ZenteRio
{
    public class HostedFrame : UserControl
    {

		public DateTime LastUsed;

        public HostedFrame()
            : base()
        {

			// Uses local time, not UTC; nothing in this class updates it after construction.
			LastUsed = DateTime.Now;
        }

		public string FrameName { get; set; }
		public int FrameID { get; set; }

        public string CommandOnActivate { get; set; }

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

		public virtual void DoCommand( string CommandStr )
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

		public virtual bool CanDeactiveate()
		{
			// The default permits deactivation unconditionally.
			return true;
		}


    }
}
