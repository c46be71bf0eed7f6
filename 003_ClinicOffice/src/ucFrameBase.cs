/*
 * A base control for hosted frames: it takes its eFrameType from the inherited FrameID and reaches
 * the parent's dock helper when the parent implements IDockableHost. Subclasses override OnMount,
 * OnUnMount and OnChangeNotification, which are all empty here; the other host callbacks only pass
 * through to HostedFrame.
 */
using System;
using System.Windows.Forms;
using CO_Plugin;
using PleaseWait;
using ZenleVo;

namespace ClinicOffice
{
    /// <summary>
    /// HOW TO ADD A NEW FRAME:
    /// - Create your new class, inheriting from ucFrameBase or another type of frame
    /// </summary>
    public partial class ucFrameBase : HostedFrame, IChangeObserver
    {
        public eFrameType FrameType
        {
            get
            {
                return FrameType_;
            }
        }
        /// <summary>
        /// A frame's type is the ID the host mounted it under.
        /// </summary>
        private eFrameType FrameType_
        {
            get { return (eFrameType)FrameID; }
        }

        /// <summary>
        /// Null whenever the parent isn't an IDockableHost, including before the frame has a
        /// parent, so callers must check for null.
        /// </summary>
        protected cDockHostHelper ParentsDockHostHelper 
        { 
            get 
            {
                if (Parent is IDockableHost)
                    return (Parent as IDockableHost).DockHostHelper;
                return null;
            } 
        }

        /// <summary>
        /// The help page for this frame.
        /// </summary>
        public string CurrentHelpURL { get; set; }

        public ucFrameBase()
        {
            InitializeComponent();

            ParentChanged += new EventHandler(ucBaseFrame_ParentChanged);
        }

        /// <summary>
        /// This runs on every parent change, but only a non-null parent triggers OnMount; moving
        /// the frame to another container mounts it again, while removal alone calls no hook.
        /// </summary>
        private void ucBaseFrame_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
                OnMount();
        }

        protected virtual void OnMount()
        {
        }

        protected virtual void OnUnMount()
        {
        }

        public virtual void OnChangeNotification(cChangeInfo[] Infos)
        {
        }

        public override void OnClinicChanged()
        {
            base.OnClinicChanged();
        }

        public override void OnActivePatientChanged()
        {
            base.OnActivePatientChanged();
        }

        public override void OnMainFormActivated()
        {
            base.OnMainFormActivated();
        }

        public override void BuildMainFormCommonActions()
        {
            base.BuildMainFormCommonActions();
        }

        public override void DoCommand(string CommandStr)
        {
            base.DoCommand(CommandStr);
        }

        #region Component Designer generated code

        /// <summary>
        /// OnUnMount runs before base.Dispose so that subclasses can still reach their child
        /// controls, which base disposal tears down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnUnMount();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucFrameBase
            // 
            this.ResumeLayout(false);
        }

        #endregion
    }
}
