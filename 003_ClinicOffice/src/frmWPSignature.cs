/*
 * Shows an RTF document for signing in a maximized ribbon form and drives a separate signature
 * capture window. SetupForm must be called before the form is shown, because the Shown handler
 * reads bookmarks from the document that SetupForm loads. When the form is shown, it collects the
 * signature-line bookmarks in document order and opens the capture window. Each captured signature
 * replaces the current line with an image, renames that line's bookmark with a "_Signed" suffix,
 * and steps to the next line. The zoom trackbar and the editor's zoom follow each other through
 * event handlers, and the trackbar's handler is unhooked while code writes to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraRichEdit.UI;
using PSPen;

namespace ClinicOffice
{
    /// <summary>
    /// The outcome is reported through DialogResult: Save and Close sets OK, and the cancel paths
    /// set Cancel.
    /// </summary>
    public class frmWPSignature : RibbonForm
    {
        /// <summary>
        /// Capture window created in the Shown handler. FormClosing or the capture cancel handler
        /// sets this back to null after closing and disposing it, so null means no capture window
        /// exists.
        /// </summary>
        frmSignatureCapture m_frmSigCapture;
        /// <summary>
        /// Bookmarks whose names start with "snlinemarker_" (case-insensitive), sorted by start
        /// position. As each signature is accepted, its entry is replaced in place by the matching
        /// "_Signed" bookmark.
        /// </summary>
        List<Bookmark> m_sigBookmarks;
        /// <summary>
        /// Index of the current signature line in m_sigBookmarks, or -1 when there are none.
        /// Previous and Next keep it within 0..Count-1.
        /// </summary>
        int m_bookmarkIdx = 0;
        string m_originalTemplateName;
        long m_per_id;
        /// <summary>
        /// True when the loaded RTF already contains the signature image marker text. It suppresses
        /// both the capture window and the no-place-to-sign warning.
        /// </summary>
        bool m_isSigned;
        /// <summary>
        /// Set while a signature is being inserted, so the chained step to the next line only moves
        /// the index and leaves the caret alone.
        /// </summary>
        bool m_preparingCapture = false;
        private IContainer components;

        #region Designer Fields
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private FileSaveItem fileSaveItem1;
        private UndoItem undoItem1;
        private RedoItem redoItem1;
        private FileRibbonPage homeRibbonPage1;
        private CommonRibbonPageGroup fileRibbonPageGroup1;
        private RichEditControl richEditControl1;
        private RichEditBarController richEditBarController1;
        private ZoomOutItem zoomOutItem1;
        private ZoomInItem zoomInItem1;
        private ZoomRibbonPageGroup viewRibbonPageGroup1;
        private QuickPrintItem quickPrintItem1;
        private DevExpress.XtraBars.BarButtonItem bbiSaveAndClose;
        private DevExpress.XtraBars.BarButtonItem bbiCancel;
        private BarEditItem zoomTrackBar;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
        private BarButtonItem bbiZoom;
        private BarButtonItem bbiPageDown;
        private BarButtonItem bbiPageUp;
        private BarButtonItem bbiGotoNextSignature;
        private BarButtonItem bbiPrint;
        #endregion Designer Fields

        RichEditControl RichEdit
        {
            get { return this.richEditControl1; }
        }
        Document ActiveDoc
        {
            get { return RichEdit.Document; }
        }

        /// <summary>
        /// FormClosing tears down the capture window, and FormClosed drops the zoom subscriptions
        /// that OnLoad made.
        /// </summary>
        public frmWPSignature()
        {
            InitializeComponent();
            this.Load += frmWPSignature_Load;
            this.Shown += frmWPSignature_Shown;
            this.FormClosing += frmWPSignature_FormClosing;
            this.FormClosed += frmWPSignature_FormClosed; ;
        }

        private void frmWPSignature_Load(object sender, EventArgs e)
        {

            // The ribbon starts hidden and minimized inside one batched update. The Shown handler
            // makes it visible again once the capture window has been built.
            this.ribbonControl1.BeginUpdate();
            ribbonControl1.Minimized = true;
            ribbonControl1.Visible = false;
            ribbonControl1.EndUpdate();
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        }

        /// <summary>
        /// Must run before the form is shown. The signed check is a plain substring test on the raw
        /// RTF, so any occurrence of the marker text marks the whole document as signed. A null
        /// RTFText throws on Contains.
        /// </summary>
        public void SetupForm(string RTFText, string OriginalTemplateName, long PerID)
        {
            m_originalTemplateName = OriginalTemplateName;
            m_per_id = PerID;
            m_isSigned = (RTFText.Contains("rensaren_primary:PSSignatureImage"));
            this.RichEdit.RtfText = RTFText;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Base OnLoad raises the Load event, so frmWPSignature_Load runs before the zoom hooks
            // are set up.
            base.OnLoad(e);
            SubscribeZoomTrackbarEvents();
            SubscribeZoomChangedEvent();
            // Initialize the trackbar with the current zoom factor.
            UpdateZoomTrackbar(this.richEditControl1.ActiveView.ZoomFactor);
            UpdateZoomCaption(this.richEditControl1.ActiveView.ZoomFactor);
        }

        /// <summary>
        /// Runs after the form is first displayed, so richEditControl1 already has its real size
        /// when the capture area is requested.
        /// </summary>
        private void frmWPSignature_Shown(object sender, EventArgs e)
        {
            #region build our signature capture form

            var sessionInformation = new WindowsFormsWireless.SessionInformation();

            // The capture area uses the editor's size but is never smaller than 500x300. For
            // example, an editor of 400x600 requests 500x600.
            sessionInformation.RequestWidth = Math.Max(richEditControl1.Width, 500);
            sessionInformation.RequestHeight = Math.Max(richEditControl1.Height, 300);

            m_frmSigCapture = new frmSignatureCapture(false, sessionInformation);
            m_frmSigCapture.OnDoneSignature += Sig_OK_Clicked;
            m_frmSigCapture.OnSignatureCancelled += Sig_Cancel_Clicked;
            #endregion

            // Hide the ribbon control during preparing and waiting for the Signing process
            ribbonControl1.Minimized = true;
            ribbonControl1.Visible = false;

            // Reset signature bookmarks
            m_sigBookmarks = null;
            // The index stays -1 unless at least one signature line is found below, and
            // CaptureSignaturePoint does nothing at -1.
            m_bookmarkIdx = -1;

            // Don't want to show another lock code from this app until the current one has been signed
            // (this is the app where the programatic lockcodes get generated)
            PSPen.GenSig.AcceptProgramaticLockCodes = false;

            // Build list of bookmark sorted by start position
            m_sigBookmarks = new List<Bookmark>();
            // Only bookmarks present when the form is shown are considered. Names are compared in
            // lowercase, so "SnLineMarker_1" matches.
            for (int idx = 0; idx < ActiveDoc.Bookmarks.Count; idx++)
            {
                var bm = ActiveDoc.Bookmarks[idx];
                // Skip bookmarks that aren't signature lines 
                // (they might be bookmarks used by inserted signatures or startup data)
                if (!bm.Name.ToLower().StartsWith("snlinemarker_")) continue;

                m_sigBookmarks.Add(bm);
            }
            // Sorting by start position makes Next and Previous walk the lines top to bottom,
            // whatever order the Bookmarks collection returns.
            m_sigBookmarks.Sort(delegate (Bookmark x, Bookmark y)
            {
                return x.Range.Start.CompareTo(y.Range.Start);
            });
            if (m_sigBookmarks.Count > 0)
                // Start with first bookmark
                m_bookmarkIdx = 0;

            // With no signature lines, the ribbon is restored and the Save and Close handler sets
            // DialogResult to OK straight away. The warning appears only for documents not already
            // marked as signed.
            if (m_sigBookmarks.Count == 0)
            {
                // nothing to sign - just shutdown
                if (!m_isSigned)
                    PSPen.Geo.ShowWarningMessage("There is no place to sign in this document.");
                ribbonControl1.Minimized = false;
                ribbonControl1.Visible = true;

                this.bbiSaveAndClose_ItemClick(this, null);
            }
            else
            {
                // Documents already marked as signed get no capture window, so the user can only
                // view, print or close.
                if (!m_isSigned)
                    m_frmSigCapture.Show();
                ribbonControl1.Minimized = false;
                ribbonControl1.Visible = true;
            }
        }

        /// <summary>
        /// The capture window's handlers are removed first, so nothing it raises while closing
        /// reaches this form. The field is then cleared so later checks see the window as gone.
        /// </summary>
        private void frmWPSignature_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close the signature capture form together with this one
            if (m_frmSigCapture != null)
            {
                m_frmSigCapture.OnDoneSignature -= Sig_OK_Clicked;
                m_frmSigCapture.OnSignatureCancelled -= Sig_Cancel_Clicked;

                this.m_frmSigCapture.Close();
                this.m_frmSigCapture.Dispose();
                this.m_frmSigCapture = null;
            }
        }

        private void frmWPSignature_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Mirrors the two subscriptions made in OnLoad.
            UnsubscribeZoomTrackbarEvents();
            UnsubcribeZoomChangedEvent();
        }

        private void SubscribeZoomTrackbarEvents()
        {
            zoomTrackBar.EditValueChanging += OnZoomTrackBarEditValueChanging;
        }
        private void UnsubscribeZoomTrackbarEvents()
        {
            zoomTrackBar.EditValueChanging -= OnZoomTrackBarEditValueChanging;
        }
        private void SubscribeZoomChangedEvent()
        {
            this.RichEdit.ZoomChanged += OnZoomChanged;
        }
        private void UnsubcribeZoomChangedEvent()
        {
            this.RichEdit.ZoomChanged -= OnZoomChanged;
        }

        /// <summary>
        /// A zero or negative trackbar value is ignored, so this handler never gives the editor a
        /// non-positive zoom factor.
        /// </summary>
        private void OnZoomTrackBarEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Get the current trackbar position and update 
            //  Rich Edit's zoom factor if the current position is attainable.
            float zoomFactor = Convert.ToSingle(e.NewValue);
            if (zoomFactor > 0)
                this.richEditControl1.ActiveView.ZoomFactor = zoomFactor;
        }

        /// <summary>
        /// This also fires when the trackbar itself changed the zoom. The unhook inside
        /// UpdateZoomTrackbar stops the loop from trackbar to editor and back to trackbar.
        /// </summary>
        private void OnZoomChanged(object sender, EventArgs e)
        {
            // Update the trackbar when Rich Edit's zoom factor is changed.
            UpdateZoomTrackbar(this.richEditControl1.ActiveView.ZoomFactor);
        }

        /// <summary>
        /// Writes the trackbar with its changing handler detached, then reattaches it. Both calls
        /// must stay paired, or trackbar edits stop reaching the editor.
        /// </summary>
        private void UpdateZoomTrackbar(float zoomFactor)
        {
            // Update the trackbar with the current zoom factor.
            UnsubscribeZoomTrackbarEvents();
            zoomTrackBar.EditValue = zoomFactor;
            SubscribeZoomTrackbarEvents();
        }
        private void UpdateZoomCaption(float zoomFactor)
        {
            // The percentage is truncated, not rounded: a factor of 0.755 shows "Zoom: 75%".
            string zoomCaption = String.Format("Zoom: {0}%", (int)(zoomFactor * 100));
            this.bbiZoom.Caption = zoomCaption;
        }

        private void bbiZoom_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Wired in the designer next to OnZoomChanged, so one zoom change updates both the caption
        /// and the trackbar.
        /// </summary>
        private void richEditControl1_ZoomChanged(object sender, EventArgs e)
        {
            UpdateZoomCaption(richEditControl1.ActiveView.ZoomFactor);
        }

        /// <summary>
        /// Toolbar button to go to an earlier bookmark (in the sense, one that is logically
        /// higher up on the document).
        /// </summary>
        private void bbiPageDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Move to previous bookmark
            if (this.m_sigBookmarks != null && this.m_sigBookmarks.Count > 1 &&
                this.m_bookmarkIdx > 0)
            {
                // Requires at least two lines and a current index above 0, so it does nothing on
                // the first line. While a signature is being inserted, only the index moves.
                this.m_bookmarkIdx--;
                if (!m_preparingCapture)
                {
                    var bm = m_sigBookmarks[m_bookmarkIdx];
                    this.ActiveDoc.CaretPosition = bm.Range.Start;
                    this.RichEdit.ScrollToCaret();
                }
            }
        }

        private void bbiPageUp_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Move to next bookmark
            if (this.m_sigBookmarks != null && this.m_bookmarkIdx < this.m_sigBookmarks.Count - 1)
            {
                // Stops at the last line: with 3 lines and index 2, Count-1 is 2, so nothing
                // happens. Goto Next Signature and each accepted signature also come through here.
                this.m_bookmarkIdx++;
                if (!m_preparingCapture)
                {
                    var bm = m_sigBookmarks[m_bookmarkIdx];
                    this.ActiveDoc.CaretPosition = bm.Range.Start;
                    this.RichEdit.ScrollToCaret();
                }
            }
        }

        private void bbiGotoNextSignature_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passes null arguments, which bbiPageUp_ItemClick never reads.
            bbiPageUp_ItemClick(this, null);
        }

        private void CaptureSignaturePoint()
        {
            // With no lines collected, or the index at -1, no bitmap is made.
            if (m_sigBookmarks == null || this.m_bookmarkIdx < 0)
                return;

            WindowsFormsWireless.SigPoint point = m_frmSigCapture.SigPoint;

            int width = m_frmSigCapture.Width;
            int height = m_frmSigCapture.Height;
            // Renders the capture window's mask into a bitmap sized to the whole window, starting
            // from its SigPoint, then hands it on to be placed at the current line.
            System.Drawing.Bitmap sigBmp = this.m_frmSigCapture.MaskSig.MaskToBmp(point.X, point.Y, width, height, new System.Drawing.Drawing2D.SmoothingMode(), true);
            AcceptSignatureAtBookmark(sigBmp);
        }
        
        void t_Tick(object sender, EventArgs e)
        {
            if (m_preparingCapture || m_sigBookmarks == null || m_bookmarkIdx < 0)
                return;
            var bm = m_sigBookmarks[this.m_bookmarkIdx];
            DocumentRange range = this.ActiveDoc.CreateRange(bm.Range.Start, bm.Range.Length);
            bool dirty = this.ActiveDoc.GetText(range) != "";
            if (this.RichEdit.ReadOnly &&
                !dirty)                // once signed, locked for ever
                return;

            CaptureSignaturePoint();
        }
        
        /// <summary>
        /// Called when a signature has been captured. Stores the signature at the
        /// current signature bookmark and moves on to the next one.
        /// </summary>
        private void Sig_OK_Clicked(object sender, EventArgs e)
        {
            if (this.m_sigBookmarks == null)
                return;

            // m_sigBookmarks is only null before the Shown handler has run.
            CaptureSignaturePoint();
        }

        /// <summary>
        /// Works on the line at m_bookmarkIdx. It copies the bookmark's range and name and removes
        /// the bookmark. If a bitmap exists and the line has text, it deletes that text and inserts
        /// the image at the old start. The resulting range (the image, or the untouched line) is
        /// bookmarked again in the same list slot, and the index advances. The finally block clears
        /// the flag even if an insert throws.
        /// </summary>
        private void AcceptSignatureAtBookmark(System.Drawing.Bitmap bmp)
        {
            m_preparingCapture = true;
            try
            {

                var bm = m_sigBookmarks[this.m_bookmarkIdx];
                DocumentRange range = this.ActiveDoc.CreateRange(bm.Range.Start, bm.Range.Length);
                string bookmarkName = bm.Name;
                // The name is kept to build the signed name, so "snLineMarker_2" becomes
                // "snLineMarker_2_Signed".
                this.ActiveDoc.Bookmarks.Remove(bm);

                if (bmp != null && this.ActiveDoc.GetText(range) != "")
                {
                    // Replace the signature line with the captured signature image
                    DocumentPosition insertPos = range.Start;
                    this.ActiveDoc.Delete(range);
                    DocumentImage image = this.ActiveDoc.Images.Insert(insertPos, bmp);
                    range = image.Range;

                    // move cursor back to the bookmark location
                    this.ActiveDoc.CaretPosition = range.End;
                }

                // This also runs when nothing was inserted, so a line with empty text is still
                // renamed as signed. bbiPrint_ItemClick relies on that suffix.
                m_sigBookmarks[this.m_bookmarkIdx] = this.ActiveDoc.Bookmarks.Create(range, bookmarkName + "_Signed");

                // Move down to the next one - regardless of whether the user has even
                // stored a signature here or not.
                bbiPageUp_ItemClick(this, null);
            }
            finally
            {
                m_preparingCapture = false;
            }
        }

        /// <summary>
        /// Tears down the capture window the same way FormClosing does, turns off programmatic lock
        /// codes, restores the ribbon, and reports Cancel.
        /// </summary>
        private void Sig_Cancel_Clicked(object sender, EventArgs e)
        {
            if (m_frmSigCapture != null)
            {
                m_frmSigCapture.OnDoneSignature -= Sig_OK_Clicked;
                m_frmSigCapture.OnSignatureCancelled -= Sig_Cancel_Clicked;

                this.m_frmSigCapture.Close();
                this.m_frmSigCapture.Dispose();
                this.m_frmSigCapture = null;
            }
            // we're done: stop programatic lockcodes signing from anywhere
            PSPen.GenSig.AcceptProgramaticLockCodes = false;
            ribbonControl1.Minimized = false;
            ribbonControl1.Visible = true;

            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void m_frmSigCapture_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_frmSigCapture.HideForm();
            e.Cancel = true;
        }

        /// <summary>
        /// Also called directly from the Shown handler with null arguments when there is nothing to
        /// sign.
        /// </summary>
        private void bbiSaveAndClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void bbiCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Sets Cancel and then closes explicitly.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Programmatic lock codes are off while the print dialog is open. An
        /// ObjectDisposedException from either guarded step closes this form instead. Afterwards,
        /// if the document was not marked as signed and any collected line still lacks "_Signed",
        /// lock codes are turned back on and the capture window is shown again.
        /// </summary>
        private void bbiPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // don't offer to collect signatures while printing.
            try
            {
                PSPen.GenSig.AcceptProgramaticLockCodes = false;
            }
            catch (System.ObjectDisposedException e3)
            {
                this.Close();
                return;
            }

            this.richEditControl1.ShowPrintDialog();

            try
            {
                // If signatures have been required and missing, reshow the signature capture screen.
                if (!m_isSigned && m_sigBookmarks != null && m_sigBookmarks.Any(b => !b.Name.EndsWith("_Signed")))
                {
                    PSPen.GenSig.AcceptProgramaticLockCodes = true;
                    m_frmSigCapture.Show();
                }
            }
            catch (System.ObjectDisposedException e2)
            {
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Only the designer components are disposed here. The capture window is disposed in
        /// FormClosing or in the cancel handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Every button reaches its handler only through the ItemClick hookups below. Ctrl+X is
        /// wired to Cancel and Ctrl+N to Goto Next Signature.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWPSignature));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.zoomTrackBar = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemZoomTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.fileSaveItem1 = new DevExpress.XtraRichEdit.UI.FileSaveItem();
            this.undoItem1 = new DevExpress.XtraRichEdit.UI.UndoItem();
            this.redoItem1 = new DevExpress.XtraRichEdit.UI.RedoItem();
            this.zoomOutItem1 = new DevExpress.XtraRichEdit.UI.ZoomOutItem();
            this.zoomInItem1 = new DevExpress.XtraRichEdit.UI.ZoomInItem();
            this.quickPrintItem1 = new DevExpress.XtraRichEdit.UI.QuickPrintItem();
            this.bbiSaveAndClose = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrint = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCancel = new DevExpress.XtraBars.BarButtonItem();
            this.bbiZoom = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPageDown = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPageUp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGotoNextSignature = new DevExpress.XtraBars.BarButtonItem();
            this.homeRibbonPage1 = new DevExpress.XtraRichEdit.UI.FileRibbonPage();
            this.fileRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup();
            this.viewRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.ZoomRibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.richEditControl1 = new DevExpress.XtraRichEdit.RichEditControl();
            this.richEditBarController1 = new DevExpress.XtraRichEdit.UI.RichEditBarController();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonText = null;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.fileSaveItem1,
            this.undoItem1,
            this.redoItem1,
            this.zoomOutItem1,
            this.zoomInItem1,
            this.quickPrintItem1,
            this.bbiSaveAndClose,
            this.bbiPrint,
            this.bbiCancel,
            this.bbiZoom,
            this.bbiPageDown,
            this.bbiPageUp,
            this.bbiGotoNextSignature,
            this.zoomTrackBar});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 21;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.PageHeaderItemLinks.Add(this.fileSaveItem1);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.undoItem1);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.redoItem1);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.zoomOutItem1);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.zoomInItem1);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.quickPrintItem1);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bbiPrint);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bbiSaveAndClose);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bbiCancel);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bbiZoom);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bbiPageDown);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bbiPageUp);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bbiGotoNextSignature);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.zoomTrackBar);
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homeRibbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemZoomTrackBar1});
            this.ribbonControl1.Size = new System.Drawing.Size(780, 155);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar;
            this.ribbonControl1.TransparentEditors = true;
            // 
            // zoomTrackBar
            // 
            this.zoomTrackBar.Caption = "barEditItem1";
            this.zoomTrackBar.Edit = this.repositoryItemZoomTrackBar1;
            this.zoomTrackBar.Id = 20;
            this.zoomTrackBar.Name = "zoomTrackBar";
            this.zoomTrackBar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.zoomTrackBar.SuperTip = null;
            // 
            // repositoryItemZoomTrackBar1
            // 
            this.repositoryItemZoomTrackBar1.Name = "repositoryItemZoomTrackBar1";
            this.repositoryItemZoomTrackBar1.ShowValueToolTip = true;
            // 
            // fileSaveItem1
            // 
            this.fileSaveItem1.Id = 2;
            this.fileSaveItem1.Name = "fileSaveItem1";
            // 
            // undoItem1
            // 
            this.undoItem1.Id = 3;
            this.undoItem1.Name = "undoItem1";
            // 
            // redoItem1
            // 
            this.redoItem1.Id = 4;
            this.redoItem1.Name = "redoItem1";
            // 
            // zoomOutItem1
            // 
            this.zoomOutItem1.Id = 5;
            this.zoomOutItem1.Name = "zoomOutItem1";
            // 
            // zoomInItem1
            // 
            this.zoomInItem1.Id = 6;
            this.zoomInItem1.Name = "zoomInItem1";
            // 
            // quickPrintItem1
            // 
            this.quickPrintItem1.Id = 7;
            this.quickPrintItem1.Name = "quickPrintItem1";
            // 
            // bbiSaveAndClose
            // 
            this.bbiSaveAndClose.Caption = "Save and Close";
            this.bbiSaveAndClose.Id = 8;
            this.bbiSaveAndClose.ImageOptions.Image = global::ClinicOffice.Properties.Resources.save;
            this.bbiSaveAndClose.Name = "bbiSaveAndClose";
            this.bbiSaveAndClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSaveAndClose_ItemClick);
            // 
            // bbiPrint
            // 
            this.bbiPrint.Caption = "Print";
            this.bbiPrint.Id = 10;
            this.bbiPrint.ImageOptions.Image = global::ClinicOffice.Properties.Resources.print16x161;
            this.bbiPrint.Name = "bbiPrint";
            this.bbiPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrint_ItemClick);
            // 
            // bbiCancel
            // 
            this.bbiCancel.Caption = "Cancel";
            this.bbiCancel.Id = 11;
            this.bbiCancel.ImageOptions.Image = global::ClinicOffice.Properties.Resources.Cancel_16;
            this.bbiCancel.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X))));
            this.bbiCancel.Name = "bbiCancel";
            this.bbiCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCancel_ItemClick);
            // 
            // bbiZoom
            // 
            this.bbiZoom.Caption = "Zoom";
            this.bbiZoom.Id = 12;
            this.bbiZoom.ImageOptions.Image = global::ClinicOffice.Properties.Resources.ZoomIn_16x16;
            this.bbiZoom.Name = "bbiZoom";
            this.bbiZoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiZoom_ItemClick);
            // 
            // bbiPageDown
            // 
            this.bbiPageDown.Caption = "Previous";
            this.bbiPageDown.Id = 13;
            this.bbiPageDown.ImageOptions.Image = global::ClinicOffice.Properties.Resources.Previous_16;
            this.bbiPageDown.Name = "bbiPageDown";
            this.bbiPageDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPageDown_ItemClick);
            // 
            // bbiPageUp
            // 
            this.bbiPageUp.Caption = "Next";
            this.bbiPageUp.Id = 16;
            this.bbiPageUp.ImageOptions.Image = global::ClinicOffice.Properties.Resources.Next_16;
            this.bbiPageUp.Name = "bbiPageUp";
            this.bbiPageUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPageUp_ItemClick);
            // 
            // bbiGotoNextSignature
            // 
            this.bbiGotoNextSignature.Caption = "Goto Next Signature";
            this.bbiGotoNextSignature.Id = 18;
            this.bbiGotoNextSignature.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N))));
            this.bbiGotoNextSignature.Name = "bbiGotoNextSignature";
            this.bbiGotoNextSignature.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiGotoNextSignature_ItemClick);
            // 
            // homeRibbonPage1
            // 
            this.homeRibbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.fileRibbonPageGroup1,
            this.viewRibbonPageGroup1});
            this.homeRibbonPage1.Name = "homeRibbonPage1";
            // 
            // fileRibbonPageGroup1
            // 
            this.fileRibbonPageGroup1.ItemLinks.Add(this.fileSaveItem1);
            this.fileRibbonPageGroup1.ItemLinks.Add(this.undoItem1);
            this.fileRibbonPageGroup1.ItemLinks.Add(this.redoItem1);
            this.fileRibbonPageGroup1.ItemLinks.Add(this.bbiPrint);
            this.fileRibbonPageGroup1.ItemLinks.Add(this.bbiSaveAndClose);
            this.fileRibbonPageGroup1.Name = "fileRibbonPageGroup1";
            // 
            // viewRibbonPageGroup1
            // 
            this.viewRibbonPageGroup1.ItemLinks.Add(this.zoomOutItem1);
            this.viewRibbonPageGroup1.ItemLinks.Add(this.zoomInItem1);
            this.viewRibbonPageGroup1.ItemLinks.Add(this.bbiZoom);
            this.viewRibbonPageGroup1.ItemLinks.Add(this.bbiPageDown);
            this.viewRibbonPageGroup1.ItemLinks.Add(this.bbiPageUp);
            this.viewRibbonPageGroup1.ItemLinks.Add(this.bbiGotoNextSignature);
            this.viewRibbonPageGroup1.ItemLinks.Add(this.zoomTrackBar);
            this.viewRibbonPageGroup1.Name = "viewRibbonPageGroup1";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 486);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar.Size = new System.Drawing.Size(780, 23);
            // 
            // richEditControl1
            // 
            this.richEditControl1.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControl1.Location = new System.Drawing.Point(0, 155);
            this.richEditControl1.Name = "richEditControl1";
            this.richEditControl1.Options.Behavior.Drag = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.richEditControl1.Options.CopyPaste.InsertOptions = DevExpress.XtraRichEdit.API.Native.InsertOptions.KeepSourceFormatting;
            this.richEditControl1.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditControl1.Options.MailMerge.KeepLastParagraph = true;
            this.richEditControl1.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditControl1.Size = new System.Drawing.Size(780, 331);
            this.richEditControl1.TabIndex = 2;
            this.richEditControl1.ZoomChanged += new System.EventHandler(this.richEditControl1_ZoomChanged);
            // 
            // richEditBarController1
            // 
            this.richEditBarController1.BarItems.Add(this.fileSaveItem1);
            this.richEditBarController1.BarItems.Add(this.undoItem1);
            this.richEditBarController1.BarItems.Add(this.redoItem1);
            this.richEditBarController1.BarItems.Add(this.zoomOutItem1);
            this.richEditBarController1.BarItems.Add(this.zoomInItem1);
            this.richEditBarController1.BarItems.Add(this.quickPrintItem1);
            this.richEditBarController1.Control = this.richEditControl1;
            // 
            // frmWPSignature
            // 
            this.ClientSize = new System.Drawing.Size(780, 509);
            this.Controls.Add(this.richEditControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmWPSignature";
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "Rensaren Document Signing";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code
    }

}
