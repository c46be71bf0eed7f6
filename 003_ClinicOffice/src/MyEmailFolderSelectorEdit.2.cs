/*
 * Wraps a MyEmailFolderSelector inside a DevExpress popup editor so that a mail folder can be
 * picked from a drop-down. Setup builds a 300x300 popup container, docks the selector in it, and
 * wires the editor's key, popup and closed events. ID passes straight through to the selector, and
 * its setter also copies the selected folder name into the editor text. When the popup opens, the
 * current ID is remembered. When the selector confirms a choice, OnSelectionChanged fires only if
 * the ID differs from that remembered value, and the popup is then cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevEx = DevExpress.XtraScheduler.Outlook.Interop;

using PracticeManager;

namespace ClinicOffice
{
    public partial class MyEmailFolderSelectorEdit : DevExpress.XtraEditors.PopupContainerEdit
    {
        DevExpress.XtraEditors.PopupContainerControl m_container;
        MyEmailFolderSelector m_selector;

        public event OnSelectionChangedDelegate OnSelectionChanged;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MyEmailFolderSelectorEdit()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            Setup();
        }

        /// <summary>
        /// Adds the editor to the given container before anything else, so disposing that container
        /// also disposes this editor.
        /// </summary>
        public MyEmailFolderSelectorEdit(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            Setup();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private void Setup()
        {
            m_container = new DevExpress.XtraEditors.PopupContainerControl();
            m_container.Size = new Size(300, 300);
            // The selector is given the popup container it lives in, and its confirmation event
            // drives m_selector_OnSelectionConfirmed.
            m_selector = new MyEmailFolderSelector(m_container);
            m_selector.OnSelectionConfirmed += new MyEmailFolderSelector.OnSelectionConfirmedDelegate(m_selector_OnSelectionConfirmed);

            m_container.Controls.Add(m_selector);
            m_selector.Dock = DockStyle.Fill;
            this.Properties.ShowPopupCloseButton = false;
            this.KeyDown += new KeyEventHandler(OnKeyDown);
            Properties.PopupControl = m_container;
            m_container.Resize += new EventHandler(OnResize);
            Properties.Popup += new EventHandler(Properties_Popup);
            Properties.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(Properties_Closed);
        }

        /// <summary>
        /// Setting the ID updates the selector and then the text, but raises no OnSelectionChanged.
        /// For example, setting 42 shows the name of folder 42.
        /// </summary>
        public long? ID
        {
            get { return m_selector.ID; }
            set
            {
                m_selector.ID = value;
                this.Text = m_selector.SelectedFolderName;
            }
        }

        public bool SelectedFolderCanHaveEmails
        {
            // True only when the selector's folder type is the default Inbox folder. Every other
            // type, including any other default folder, gives false.
            get { return (m_selector.SelectedFolderType == DevEx.OlDefaultFolders.olFolderInbox); }
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Enter:
                    // Enter is consumed only while the popup is open. With the popup closed, Enter
                    // reaches the editor as usual.
                    if (this.IsPopupOpen)
                        e.Handled = true;
                    break;
            }
        }

        private void OnResize(object sender, EventArgs e)
        {
        }

        void m_selector_OnSelectionConfirmed(object sender, EventArgs e)
        {
            // For example, if the popup opened with ID 5 and the user confirms 5, no event fires;
            // confirming 7 fires the event with 7. If the ID was null both before and after, no
            // event fires either.
            if ((m_idBeforePopup != ID) && (OnSelectionChanged != null))
                OnSelectionChanged(this, e, ID);
            CancelPopup();
        }

        long? m_idBeforePopup = null;
        void Properties_Popup(object sender, EventArgs e)
        {
            m_idBeforePopup = ID;
        }

        void Properties_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
        }
    }
}
