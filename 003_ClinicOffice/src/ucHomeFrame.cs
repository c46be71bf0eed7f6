/*
 * Hosts the home page: an HR_Panel (pnlTop) of widgets whose arrangement is kept per staff member
 * as XML in the homepage_layout user setting, plus a ribbon and popup menus for the design
 * commands. LoadHomePageLayout clears the panel and rebuilds it through
 * Palette.DeserializeAllTypes and LoadPalette. SaveHomePageLayout serializes the panel with
 * SavePalLayout and writes the setting only when the text has changed. Design mode is marked by
 * highlighting on pnlTop; leaving it disposes widget groups that hold no controls and then, unless
 * told not to, saves. Commands that change the stored layout from outside the panel (the widget
 * library, undo) reload from the setting afterwards so the panel matches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Serialization;


using DevExpress;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraScheduler;
using DevExpress.XtraLayout;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Core.Model;

using COLib;
using CO = COLib.CO;
using ClinicOffice.Plugin;

using ZenleVo;

namespace ClinicOffice
{
    public partial class ucHomeFrame : ucFrameBase
    {
        #region Construction

        public ucHomeFrame()
        {
            // Builds the bar manager, ribbon and menus; pnlTop comes from its field initializer,
            // so it already exists when the handler below is attached.
            InitializeComponent();

            // Each resize of the top panel re-runs logo positioning.
            pnlTop.SizeChanged += pnlTop_SizeChanged;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The frame lifecycle overrides only write a log entry naming the event.
        /// </summary>
        public override void OnInitialize()
        {
            CO.Log("ucHomeFrame.OnInitialize");
        }
        public override void OnDestroy()
        {
            CO.Log("ucHomeFrame.OnDestroy");
        }
        public override void OnActivated()
        {
            CO.Log("ucHomeFrame.OnActivated");
        }
        public override void OnDeactivated()
        {
            CO.Log("ucHomeFrame.OnDeactivated");
        }
        private void UpdateLogos()
        {
        }
        private void PositionLogos()
        {
        }
        private void pnlTop_SizeChanged(object sender, EventArgs e)
        {
            // Position the logos, if any.
            PositionLogos();
        }
        /// <summary>
        /// The panel is cleared before loading, so a layout that fails to parse leaves it empty
        /// rather than mixed with the old widgets. With null xml, as OnUndoChanges passes, the
        /// StringReader constructor throws ArgumentNullException, the catch swallows it and the
        /// panel stays empty.
        /// </summary>
        private void LoadHomePageLayout(string xml)
        {
            // Load the layout from the given xml.
            pnlTop.Controls.Clear();
            colPin.Columns.Clear();

            // Deserialize and Load
            try
            {
                using (StringReader sr = new StringReader(xml))
                {
                    Palette pal = Palette.DeserializeAllTypes(sr);
                    pal.LoadPalette(pnlTop);
                }
            } catch {
                // Just ignore errors.
            }

            // Update the logos
            UpdateLogos();
        }
        /// <summary>
        /// Serializes the current panel and compares the text with the stored setting; the setting
        /// is written only when they differ, so leaving design mode without moving anything causes
        /// no write.
        /// </summary>
        private void SaveHomePageLayout()
        {
            string xml_before = HomeLayoutXml;

            Palette pal = new Palette();
            StringWriter writer = new StringWriter();
            pal.SavePalLayout(pnlTop, writer);
            string new_xml = writer.ToString();

            if (xml_before != new_xml)
            {
                HomeLayoutXml = new_xml;
            }
        }
        /// <summary>
        /// Wired to the dark, light and general popup menus in InitializeComponent; cancels each of
        /// them while no one is logged on.
        /// </summary>
        private void popup_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CO.LoggedOn)
                e.Cancel = true;
        }
        private void OnEnterDesignMode(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnterDesignMode();
        }
        /// <summary>
        /// Highlighting on pnlTop doubles as the design-mode flag: pnlTop_MouseUp checks it before
        /// creating panels.
        /// </summary>
        private void EnterDesignMode()
        {
            pnlTop.DoEnableHighlighting = true;
            // Sending pnlDesign behind the other controls here is undone by BringToFront in
            // ExitDesignMode.
            pnlDesign.SendToBack();
        }
        private void OnExitDesignMode(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExitDesignMode();
        }
        /// <summary>
        /// SaveLayout false is used by OnUndoChanges, which has just cleared the stored layout and
        /// must not have it overwritten with the panel's current state.
        /// </summary>
        private void ExitDesignMode(bool SaveLayout = true)
        {
            pnlTop.DoEnableHighlighting = false;

            // Empty groups are removed before saving so they are not written into the stored
            // layout.
            DeleteEmptyGroups(pnlTop);

            if (SaveLayout)
                SaveHomePageLayout();

            pnlDesign.BringToFront();
        }
        private void OnSelectWidgets(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Display Widget Library form.
            WidgetLibraryForm frm = new WidgetLibraryForm();
            // Modal; the layout is re-read from the homepage_layout setting only after the dialog
            // closes.
            frm.ShowDialog(this);

            // Load the one with the most current layout.
            LoadHomePageLayout(HomeLayoutXml);
        }
        private void OnNewDashboardWidget(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Open Dashboard Designer.
            try
            {
                // The handler is attached only for the life of the modal designer; the finally
                // detaches it even if the dialog throws, so repeated clicks never stack handlers.
                CO.OnInitializeFacilities += new CO.cInitializeFacilities(OnInitializeFacilities_Dashboard);
                FormCustomizeDashboard frm = new FormCustomizeDashboard();
                frm.ShowDialog();
            }
            finally
            {
                CO.OnInitializeFacilities -= OnInitializeFacilities_Dashboard;
            }
        }
        private void OnCopyHomePageToStaff(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            COLib.Staff.CopyHomePageToStaff();
        }
        private void OnUndoChanges(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormDialog dlg = new FormDialog();
            // Only a Yes answer clears the setting; any other answer leaves layout and design mode
            // unchanged.
            if (DialogResult.Yes == dlg.ShowDialog(this, "Are you sure you want to undo changes to your modified widgets?", "Yes", "No", null))
            {
                // Clear the design setup and close design mode (without saving changes).
                COLib.Staff.Current.SetUserSetting("homepage_layout", null, COLib.eSettingType.ST_STRING);
                // Design mode is left without saving first, then the reload with null leaves the
                // panel empty.
                ExitDesignMode(false);
                LoadHomePageLayout(null);
            }
        }

        private void OnMinimizeLogo(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RibbonGalleryBarItem rgbi = ribbon1.Items["bbMinimizeLogo"] as RibbonGalleryBarItem;
            // The gallery item's checked state is stored in the setting, then the logos are
            // repositioned at once.
            HomeMinimizeLogo = rgbi.ItemChecked;
            PositionLogos();
        }
        private void pnlTop_MouseUp(object sender, MouseEventArgs e)
        {
            // Acts only in design mode and only for the right mouse button.
            if( (!pnlTop.DoEnableHighlighting) || (e.Button != MouseButtons.Right) )
            {
                return;
            }

            // Hit-tests the click point in pnlTop's coordinates; on a hit, the dashboard form is
            // asked for a new panel at that control's row.
            HR_Control ctl = (HR_Control)pnlTop.GetHeaderReaderFromPoint(new System.Drawing.Point(e.X, e.Y));
            if( ctl != null )
            {
                FormCustomizeDashboard.CreateNewPanel(ctl.RowIndex);
            }
        }
        /// <summary>
        /// The staff member's home page layout, kept as the homepage_layout user setting.
        /// </summary>
        private string HomeLayoutXml
        {
            get { return COLib.Staff.Current.GetUserSetting("homepage_layout"); }
            set { COLib.Staff.Current.SetUserSetting("homepage_layout", value, COLib.eSettingType.ST_STRING); }
        }
        private bool HomeMinimizeLogo
        {
            // bool.ToString writes "True" or "False"; any other stored value, including a missing
            // one, reads back as false.
            get { return COLib.Staff.Current.GetUserSetting("homepage_minimize_logo") == bool.TrueString; }
            set { COLib.Staff.Current.SetUserSetting("homepage_minimize_logo", value.ToString(), COLib.eSettingType.ST_STRING); }
        }
        private void DeleteEmptyGroups(HR_Panel Panel)
        {
            // ToList copies the matches first, since disposing a control removes it from
            // Panel.Controls and would otherwise change the collection during the loop. Only
            // direct HR_Control children with zero child controls are removed; nested groups are
            // not visited.
            foreach (HR_Control ctl in Panel.Controls.OfType<HR_Control>().Where(c => c.Controls.Count == 0).ToList())
                ctl.Dispose();
        }
        private void OnInitializeFacilities_Dashboard()
        {
            CO.Log("ucHomeFrame.OnInitializeFacilities_Dashboard");
        }
        #endregion

        #region Designer
        /// <summary>
        /// Designer setup: a hidden main bar, a ribbon holding the Minimize Logo gallery item,
        /// three popup menus gated by popup_BeforePopup, and a refresh timer with a 60000 ms (one
        /// minute) interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bbRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bbEnterDesignMode = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.bbExitDesignMode = new DevExpress.XtraBars.BarButtonItem();
            this.cmsDarkDesignMode = new DevExpress.XtraBars.PopupMenu(this.components);
            this.cmsLightDesignMode = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbSelectWidgets = new DevExpress.XtraBars.BarButtonItem();
            this.bbNewDashboardWidget = new DevExpress.XtraBars.BarButtonItem();
            this.bbHelpUrl = new DevExpress.XtraBars.BarButtonItem();
            this.bbCopyToStaff = new DevExpress.XtraBars.BarButtonItem();
            this.bbUndoChanges = new DevExpress.XtraBars.BarButtonItem();
            this.ribbon1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbMinimizeLogo = new DevExpress.XtraBars.Ribbon.RibbonGalleryBarItem();
            this.superToolTip2 = new DevExpress.Utils.SuperToolTip();
            this.toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.barMdiChildrenListItem1 = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmsDarkDesignMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmsLightDesignMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbRefresh,
            this.barStaticItem2,
            this.bbEnterDesignMode,
            this.barStaticItem1,
            this.barStaticItem3,
            this.bbExitDesignMode,
            this.bbSelectWidgets,
            this.bbNewDashboardWidget,
            this.bbHelpUrl,
            this.bbCopyToStaff,
            this.bbUndoChanges,
            this.bbMinimizeLogo,
            this.barMdiChildrenListItem1});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 32;
            this.barManager1.StatusBar = this.bar1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Main menu";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.PaintStyleKind = ((DevExpress.XtraBars.BarPaintStyleKind)((DevExpress.XtraBars.BarPaintStyleKind.Standard | DevExpress.XtraBars.BarPaintStyleKind.Caption)));
            this.bar1.Visible = false;
            // 
            // bbRefresh
            // 
            this.bbRefresh.Caption = "Refresh";
            this.bbRefresh.Description = null;
            this.bbRefresh.Hint = null;
            this.bbRefresh.Id = 0;
            this.bbRefresh.ImageUri.Uri = "Refresh";
            this.bbRefresh.Name = "bbRefresh";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItem2.Id = 2;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(866, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 556);
            this.barDockControlBottom.Size = new System.Drawing.Size(866, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 556);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(866, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 556);
            // 
            // bbEnterDesignMode
            // 
            this.bbEnterDesignMode.Caption = "Design Mode";
            this.bbEnterDesignMode.Description = null;
            this.bbEnterDesignMode.Hint = null;
            this.bbEnterDesignMode.Id = 5;
            this.bbEnterDesignMode.ImageUri.Uri = "ScrollUp";
            this.bbEnterDesignMode.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
            this.bbEnterDesignMode.ItemShortcutDisplayText = "Ctrl+D";
            this.bbEnterDesignMode.Name = "bbEnterDesignMode";
            superToolTip1.Items.AddRange(new DevExpress.Utils.ToolTipItem[] {
            toolTipItem1});
            this.bbEnterDesignMode.SuperTip = superToolTip1;
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItem1.Id = 6;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItem3.Caption = "Enabled";
            this.barStaticItem3.Id = 7;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // bbExitDesignMode
            // 
            this.bbExitDesignMode.Caption = "Exit Design Mode";
            this.bbExitDesignMode.Description = null;
            this.bbExitDesignMode.Hint = null;
            this.bbExitDesignMode.Id = 8;
            this.bbExitDesignMode.ImageUri.Uri = "Redo";
            this.bbExitDesignMode.Name = "bbExitDesignMode";
            // 
            // cmsDarkDesignMode
            // 
            this.cmsDarkDesignMode.Appearance.BackColor = System.Drawing.Color.Gainsboro;
            this.cmsDarkDesignMode.Appearance.Options.UseBackColor = true;
            this.cmsDarkDesignMode.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popup_BeforePopup);
            // 
            // cmsLightDesignMode
            // 
            this.cmsLightDesignMode.Appearance.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.cmsLightDesignMode.Appearance.Options.UseBackColor = true;
            this.cmsLightDesignMode.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popup_BeforePopup);
            // 
            // bbSelectWidgets
            // 
            this.bbSelectWidgets.Caption = "Select Widgets...";
            this.bbSelectWidgets.Description = null;
            this.bbSelectWidgets.Hint = null;
            this.bbSelectWidgets.Id = 10;
            this.bbSelectWidgets.ImageUri.Uri = "AddFile";
            this.bbSelectWidgets.Name = "bbSelectWidgets";
            // 
            // bbNewDashboardWidget
            // 
            this.bbNewDashboardWidget.Caption = "New Dashboard Widget...";
            this.bbNewDashboardWidget.Description = null;
            this.bbNewDashboardWidget.Hint = null;
            this.bbNewDashboardWidget.Id = 11;
            this.bbNewDashboardWidget.ImageUri.Uri = "Add";
            this.bbNewDashboardWidget.Name = "bbNewDashboardWidget";
            this.bbNewDashboardWidget.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewDashboardWidget);
            // 
            // bbHelpUrl
            // 
            this.bbHelpUrl.Caption = "Help";
            this.bbHelpUrl.Description = null;
            this.bbHelpUrl.Hint = null;
            this.bbHelpUrl.Id = 12;
            this.bbHelpUrl.ImageUri.Uri = "Help";
            this.bbHelpUrl.Name = "bbHelpUrl";
            // 
            // bbCopyToStaff
            // 
            this.bbCopyToStaff.Caption = "Copy to Staff";
            this.bbCopyToStaff.Description = null;
            this.bbCopyToStaff.Hint = null;
            this.bbCopyToStaff.Id = 13;
            this.bbCopyToStaff.ImageUri.Uri = "Copy2";
            this.bbCopyToStaff.Name = "bbCopyToStaff";
            // 
            // bbUndoChanges
            // 
            this.bbUndoChanges.Caption = "Undo Changes";
            this.bbUndoChanges.Description = null;
            this.bbUndoChanges.Hint = null;
            this.bbUndoChanges.Id = 14;
            this.bbUndoChanges.ImageUri.Uri = "Undo";
            this.bbUndoChanges.Name = "bbUndoChanges";
            // 
            // ribbon1
            // 
            this.ribbon1.Alignment = DevExpress.XtraEditors.TextAlignment.TopLeft;
            this.ribbon1.ApplicationButtonText = null;
            this.ribbon1.AutoHideEmptyItems = false;
            this.ribbon1.AutoSize = false;
            this.ribbon1.ExpandCollapseItem.Id = 0;
            this.ribbon1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon1.ExpandCollapseItem,
            this.bbMinimizeLogo});
            this.ribbon1.Location = new System.Drawing.Point(0, 0);
            this.ribbon1.MaxItemId = 32;
            this.ribbon1.OptionsFormCaption.DisplayMode = DevExpress.XtraBars.Ribbon.RibbonFormCaptionDisplayMode.IconAndCaption;
            this.ribbon1.OptionsMenuMinWidth = 206;
            this.ribbon1.ShowItemCaptionsLikeOffice2007 = true;
            this.ribbon1.ShowToolbarCustomizeItem = false;
            this.ribbon1.Size = new System.Drawing.Size(866, 325);
            this.ribbon1.SuperTip = this.superToolTip2;
            // 
            // bbMinimizeLogo
            // 
            this.bbMinimizeLogo.Caption = "Minimize Logo";
            this.bbMinimizeLogo.Description = null;
            this.bbMinimizeLogo.Hint = null;
            this.bbMinimizeLogo.Id = 31;
            this.bbMinimizeLogo.Name = "bbMinimizeLogo";
            this.bbMinimizeLogo.Tag = "Main";
            // 
            // barMdiChildrenListItem1
            // 
            this.barMdiChildrenListItem1.Caption = "&Windows";
            this.barMdiChildrenListItem1.Description = null;
            this.barMdiChildrenListItem1.Hint = null;
            this.barMdiChildrenListItem1.Id = 23;
            this.barMdiChildrenListItem1.MdiDocumentMenuMode = DevExpress.XtraBars.MdiDocumentMenuMode.FormStateBasedCheckAndCaption;
            this.barMdiChildrenListItem1.Name = "barMdiChildrenListItem1";
            // 
            // popupMenu1
            // 
            this.popupMenu1.Appearance.BackColor = System.Drawing.Color.Gainsboro;
            this.popupMenu1.Appearance.Options.UseBackColor = true;
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popup_BeforePopup);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 60000;
            // 
            // ucHomeFrame
            // 
            this.Controls.Add(this.ribbon1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.CurrentHelpURL = "https://www.vendor-site.example";
            this.Name = "ucHomeFrame";
            this.Size = new System.Drawing.Size(866, 556);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmsDarkDesignMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmsLightDesignMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

        }
        protected override void Dispose(bool disposing)
        {
            // Gallery groups are emptied only on an explicit dispose; base.Dispose runs in both
            // cases.
            if (disposing && (components != null)) {
                RibbonGalleryBarItem rgbi = ribbon1.Items["bbMinimizeLogo"] as RibbonGalleryBarItem;
                // The Minimize Logo gallery's items are cleared before the components are disposed.
                foreach (GalleryItemGroup group in rgbi.Gallery.Groups)
                    group.Items.Clear();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem bbRefresh;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bbEnterDesignMode;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarButtonItem bbExitDesignMode;
        private DevExpress.XtraBars.PopupMenu cmsDarkDesignMode;
        private DevExpress.XtraBars.PopupMenu cmsLightDesignMode;
        private DevExpress.XtraBars.BarButtonItem bbSelectWidgets;
        private DevExpress.XtraBars.BarButtonItem bbNewDashboardWidget;
        private DevExpress.XtraBars.BarButtonItem bbHelpUrl;
        private DevExpress.XtraBars.BarButtonItem bbCopyToStaff;
        private DevExpress.XtraBars.BarButtonItem bbUndoChanges;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon1;
        private DevExpress.XtraBars.Ribbon.RibbonGalleryBarItem bbMinimizeLogo;
        private DevExpress.Utils.SuperToolTip superToolTip2;
        private DevExpress.Utils.ToolTipItem toolTipItem2;
        private DevExpress.XtraBars.BarMdiChildrenListItem barMdiChildrenListItem1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private System.Windows.Forms.Timer refreshTimer;
        // The designer code never creates the panels below; the constructor needs the top panel.
        private HR_Panel pnlTop = new HR_Panel();
        private System.Windows.Forms.ListView colPin;
        private System.Windows.Forms.Panel pnlDesign;
        private System.Windows.Forms.Timer AfterMountTimer;
        private System.Windows.Forms.Timer NavTimer;
        private System.Windows.Forms.WebBrowser webBrowser1;
        #endregion
    }
}
