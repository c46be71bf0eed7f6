namespace ClinicOffice 
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Forms;

    using CO_DB;
    using CO4_Skin;
    using ClinicOffice;

    using DevExpress.Data.Filtering;
    using DevExpress.Printing;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraScheduler;
    using DevExpress.XtraScheduler.Drawing;
    using DevExpress.XtraScheduler.Drawing.Commands;
    using DevExpress.XtraScheduler.Exchange;
    using DevExpress.XtraScheduler.UI;
    using DevExpress.XtraScheduler.Services;
	
    //
    // ucDiaryFrame
    //
    public partial class ucDiaryFrame: 
        global::ClinicOffice.ucFrameBase,
        IScriptable
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) 
		{
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

		    base.Dispose(disposing);
        }

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() 
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDiaryFrame));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.schedulerStorage1 = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            this.mAppointments = new DevExpress.XtraScheduler.AppointmentMappings();
            this.mResources = new DevExpress.XtraScheduler.ResourceMappings();
            this.schedulerControl1 = new DevExpress.XtraScheduler.SchedulerControl();
            this.tvwStaff = new DevExpress.XtraTreeList.TreeList();
            this.tlvc_owner = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlvc_colour = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_imageCollection16x16 = new DevExpress.Utils.ImageCollection(this.components);
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.cbViewType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lbGotoDate = new System.Windows.Forms.LinkLabel();
            this.lbGotoToday = new System.Windows.Forms.LinkLabel();
            this.imgToday = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btSearch = new DevExpress.XtraEditors.SimpleButton();
            this.pnlLeftPane = new System.Windows.Forms.Panel();
            this.dateNavigator1 = new DevExpress.XtraScheduler.DateNavigator();
            this.pcPreset = new DevExpress.XtraEditors.PanelControl();
            this.chkShowAll = new System.Windows.Forms.CheckBox();
            this.chkShowPrivate = new System.Windows.Forms.CheckBox();
            this.chkDblClickSelectsOne = new System.Windows.Forms.CheckBox();
            this.edResourceSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.btDiaryOptions = new DevExpress.XtraEditors.SimpleButton();
            this.clbResources1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lbSelectMenu = new System.Windows.Forms.LinkLabel();
            this.clbResources = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.cmsWeekView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miHideTimeline = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTimelineView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miShowSearchBox = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.miGotoDate = new System.Windows.Forms.ToolStripMenuItem();
            this.edHideCancelled = new System.Windows.Forms.CheckBox();
            this.cmsResourceSel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miLoadPreset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectInvert = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectThisOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.miEditTeams = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectTeam = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectWorkingStaffToday = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectWorkingStaffSelectedDate = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectWorkingStaffNow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miAutoSelectWorkingStaff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.miEditStaff = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditRoomList = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvwStaff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageCollection16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbViewType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgToday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlLeftPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcPreset)).BeginInit();
            this.pcPreset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edResourceSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbResources1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbResources)).BeginInit();
            this.cmsWeekView.SuspendLayout();
            this.cmsTimelineView.SuspendLayout();
            this.cmsResourceSel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            // 
            // mAppointments
            // 
            this.mAppointments.AllDay = "AllDay";
            this.mAppointments.Description = "Description";
            this.mAppointments.End = "EndTime";
            this.mAppointments.Label = "Label";
            this.mAppointments.Location = "Location";
            this.mAppointments.RecurrenceInfo = "RecurrenceInfo";
            this.mAppointments.ReminderInfo = "ReminderInfo";
            this.mAppointments.Start = "StartTime";
            this.mAppointments.Status = "Status";
            this.mAppointments.Subject = "Subject";
            this.mAppointments.Type = "EventType";
            // 
            // mResources
            // 
            this.mResources.Caption = "Caption";
            this.mResources.Color = "Colour";
            this.mResources.Id = "Id";
            this.mResources.Image = "Image";
            this.mResources.ParentId = "ParentID";
            // 
            // schedulerControl1
            // 
            this.schedulerControl1.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Timeline;
            this.schedulerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schedulerControl1.GroupType = DevExpress.XtraScheduler.SchedulerGroupType.Resource;
            this.schedulerControl1.Location = new System.Drawing.Point(7, 7);
            this.schedulerControl1.MenuManager = this.barManager;
            this.schedulerControl1.Name = "schedulerControl1";
            this.schedulerControl1.OptionsCustomization.AllowAppointmentConflicts = DevExpress.XtraScheduler.AppointmentConflictsMode.Allowed;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentCopy = DevExpress.XtraScheduler.UsedAppointmentType.All;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentCreate = DevExpress.XtraScheduler.UsedAppointmentType.All;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentMultiSelect = true;
            this.schedulerControl1.OptionsCustomization.AllowAppointmentResize = DevExpress.XtraScheduler.UsedAppointmentType.All;
            this.schedulerControl1.OptionsCustomization.AllowInplaceEditor = DevExpress.XtraScheduler.UsedAppointmentType.None;
            this.schedulerControl1.Size = new System.Drawing.Size(1331, 742);
            this.schedulerControl1.Start = new System.DateTime(2007, 7, 18, 0, 0, 0, 0);
            this.schedulerControl1.Storage = this.schedulerStorage1;
            this.schedulerControl1.TabIndex = 1;
            this.schedulerControl1.Text = "schedulerControl1";
            this.schedulerControl1.ToolTipController = this.NewToolTipController;
            this.schedulerControl1.Views.DayView.ResourcesPerPage = 80;
            this.schedulerControl1.Views.DayView.TimeScale = System.TimeSpan.Parse("00:15:00");
            this.schedulerControl1.CustomDrawAppointmentBackground += new DevExpress.XtraScheduler.CustomDrawObjectEventHandler(this.schedulerControl1_CustomDrawAppointmentBackground);
            this.schedulerControl1.ActiveViewChanging += new DevExpress.XtraScheduler.ActiveViewChangingEventHandler(this.schedulerControl1_ActiveViewChanging);
            this.schedulerControl1.PopupMenuShowing += new DevExpress.XtraScheduler.PopupMenuShowingEventHandler(this.schedulerControl1_PopupMenuShowing);
            this.schedulerControl1.CustomDrawDayHeader += new DevExpress.XtraScheduler.CustomDrawObjectEventHandler(this.schedulerControl1_CustomDrawDayHeader);
            this.schedulerControl1.SelectionChanged += new System.EventHandler(this.schedulerControl1_SelectionChanged);
            this.schedulerControl1.AllowAppointmentDrag += new DevExpress.XtraScheduler.AppointmentOperationEventHandler(this.schedulerControl1_AllowAppointmentDrag);
            this.schedulerControl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.schedulerControl1_KeyPress);
            this.schedulerControl1.CustomDrawTimeCell += new DevExpress.XtraScheduler.CustomDrawObjectEventHandler(this.schedulerControl1_CustomDrawTimeCell);
            this.schedulerControl1.AppointmentViewInfoCustomizing += new DevExpress.XtraScheduler.AppointmentViewInfoCustomizingEventHandler(this.schedulerControl1_AppointmentViewInfoCustomizing);
            this.schedulerControl1.AllowAppointmentResize += new DevExpress.XtraScheduler.AppointmentOperationEventHandler(this.schedulerControl1_AllowAppointmentResize);
            this.schedulerControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.schedulerControl1_MouseDown);
            this.schedulerControl1.InitAppointmentImages += new DevExpress.XtraScheduler.AppointmentImagesEventHandler(this.schedulerControl1_InitAppointmentImages);
            this.schedulerControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.schedulerControl1_KeyDown);
            this.schedulerControl1.VisibleIntervalChanged += new System.EventHandler(this.schedulerControl1_VisibleIntervalChanged);
            this.schedulerControl1.EditAppointmentFormShowing += new DevExpress.XtraScheduler.AppointmentFormEventHandler(this.schedulerControl1_EditAppointmentFormShowing);
            this.schedulerControl1.AllowAppointmentDragBetweenResources += new DevExpress.XtraScheduler.AppointmentOperationEventHandler(this.schedulerControl1_AllowAppointmentDragBetweenResources);
            this.schedulerControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.schedulerControl1_DragEnter);
            // 
            // tvwStaff
            // 
            this.tvwStaff.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(201)))), ((int)(((byte)(226)))));
            this.tvwStaff.Appearance.FocusedCell.Options.UseBackColor = true;
            this.tvwStaff.Appearance.FocusedCell.Options.UseTextOptions = true;
            this.tvwStaff.Appearance.FocusedCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tvwStaff.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(201)))), ((int)(((byte)(226)))));
            this.tvwStaff.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tvwStaff.Appearance.FocusedRow.Options.UseTextOptions = true;
            this.tvwStaff.Appearance.FocusedRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tvwStaff.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(185)))), ((int)(((byte)(209)))));
            this.tvwStaff.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.tvwStaff.Appearance.HideSelectionRow.Options.UseTextOptions = true;
            this.tvwStaff.Appearance.HideSelectionRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tvwStaff.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tvwStaff.Appearance.HorzLine.Options.UseBackColor = true;
            this.tvwStaff.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(201)))), ((int)(((byte)(226)))));
            this.tvwStaff.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tvwStaff.Appearance.SelectedRow.Options.UseTextOptions = true;
            this.tvwStaff.Appearance.SelectedRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tvwStaff.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tvwStaff.Appearance.TreeLine.Options.UseBackColor = true;
            this.tvwStaff.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tvwStaff.Appearance.VertLine.Options.UseBackColor = true;
            this.tvwStaff.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlvc_owner,
            this.tlvc_colour});
            this.tvwStaff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwStaff.Location = new System.Drawing.Point(7, 7);
            this.tvwStaff.Name = "tvwStaff";
            this.tvwStaff.OptionsBehavior.Editable = false;
            this.tvwStaff.OptionsMenu.EnableColumnMenu = false;
            this.tvwStaff.OptionsMenu.EnableFooterMenu = false;
            this.tvwStaff.OptionsView.AutoWidth = false;
            this.tvwStaff.OptionsView.ShowCheckBoxes = true;
            this.tvwStaff.OptionsView.ShowColumns = false;
            this.tvwStaff.OptionsView.ShowFocusedFrame = false;
            this.tvwStaff.OptionsView.ShowHorzLines = false;
            this.tvwStaff.OptionsView.ShowIndicator = false;
            this.tvwStaff.OptionsView.ShowVertLines = false;
            this.tvwStaff.ParentFieldName = "ParentID";
            this.tvwStaff.RootValue = null;
            this.tvwStaff.SelectImageList = this.m_imageCollection16x16;
            this.tvwStaff.Size = new System.Drawing.Size(365, 256);
            this.tvwStaff.TabIndex = 0;
            this.tvwStaff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edResourceSearch_KeyUp);
            // 
            // tlvc_owner
            // 
            this.tlvc_owner.ColumnEdit = this.repositoryItemButtonEdit1;
            this.tlvc_owner.FieldName = "Owner";
            this.tlvc_owner.Name = "tlvc_owner";
            this.tlvc_owner.OptionsColumn.AllowEdit = false;
            this.tlvc_owner.OptionsColumn.AllowMove = false;
            this.tlvc_owner.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlvc_owner.OptionsColumn.AllowSize = false;
            this.tlvc_owner.OptionsColumn.AllowSort = false;
            this.tlvc_owner.OptionsColumn.ShowInCustomizationForm = false;
            this.tlvc_owner.VisibleIndex = 0;
            this.tlvc_owner.Width = 85;
            // 
            // tlvc_colour
            // 
            this.tlvc_colour.Caption = "";
            this.tlvc_colour.FieldName = "Colour";
            this.tlvc_colour.MinWidth = 22;
            this.tlvc_colour.Name = "tlvc_colour";
            this.tlvc_colour.OptionsColumn.AllowEdit = false;
            this.tlvc_colour.OptionsColumn.ReadOnly = true;
            this.tlvc_colour.OptionsColumn.ShowInCustomizationForm = false;
            this.tlvc_colour.VisibleIndex = 1;
            this.tlvc_colour.Width = 22;
            // 
            // m_imageCollection16x16
            // 
            this.m_imageCollection16x16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("m_imageCollection16x16.ImageStream")));
            this.m_imageCollection16x16.Images.SetKeyName(0, "staffnameplate.ico");
            this.m_imageCollection16x16.Images.SetKeyName(1, "Cardiff.ico");
            this.m_imageCollection16x16.Images.SetKeyName(2, "Caerphilly.ico");
            this.m_imageCollection16x16.Images.SetKeyName(3, "Staff_Hygenist.gif");
            this.m_imageCollection16x16.Images.SetKeyName(4, "Staff_Nurse.gif");
            this.m_imageCollection16x16.Images.SetKeyName(5, "Staff_Therapist.gif");
            this.m_imageCollection16x16.Images.SetKeyName(6, "Staff_SurgeryAssistant.gif");
            this.m_imageCollection16x16.Images.SetKeyName(7, "btSettings.png");
            // 
            // btRefresh
            // 
            this.btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRefresh.ImageIndex = 0;
            this.btRefresh.ImageList = this.m_imageCollection16x16;
            this.btRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btRefresh.Location = new System.Drawing.Point(7, 712);
            this.btRefresh.LookAndFeel.SkinName = "McSkin";
            this.btRefresh.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(24, 24);
            this.btRefresh.TabIndex = 26;
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // cbViewType
            // 
            this.cbViewType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbViewType.Location = new System.Drawing.Point(16, 715);
            this.cbViewType.Name = "cbViewType";
            this.cbViewType.Properties.AutoHeight = false;
            this.cbViewType.Properties.Items.AddRange(new object[] {
            "Day",
            "Work Week",
            "Week",
            "Timeline"});
            this.cbViewType.Properties.PopupSizeable = false;
            this.cbViewType.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.cbViewType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbViewType.Size = new System.Drawing.Size(95, 21);
            this.cbViewType.TabIndex = 27;
            this.cbViewType.SelectedIndexChanged += new System.EventHandler(this.rgViewType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(53)))), ((int)(((byte)(149)))));
            this.label1.Location = new System.Drawing.Point(123, 724);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "Go to:";
            // 
            // lbGotoDate
            // 
            this.lbGotoDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbGotoDate.AutoSize = true;
            this.lbGotoDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(53)))), ((int)(((byte)(149)))));
            this.lbGotoDate.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(53)))), ((int)(((byte)(149)))));
            this.lbGotoDate.LinkVisited = true;
            this.lbGotoDate.Location = new System.Drawing.Point(188, 724);
            this.lbGotoDate.Name = "lbGotoDate";
            this.lbGotoDate.Size = new System.Drawing.Size(31, 13);
            this.lbGotoDate.TabIndex = 29;
            this.lbGotoDate.TabStop = true;
            this.lbGotoDate.Text = "date";
            this.lbGotoDate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbGotoDate_LinkClicked);
            this.lbGotoDate.Click += new System.EventHandler(this.lbGotoDate_Click);
            // 
            // lbGotoToday
            // 
            this.lbGotoToday.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbGotoToday.AutoSize = true;
            this.lbGotoToday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(53)))), ((int)(((byte)(149)))));
            this.lbGotoToday.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(53)))), ((int)(((byte)(149)))));
            this.lbGotoToday.LinkVisited = true;
            this.lbGotoToday.Location = new System.Drawing.Point(279, 724);
            this.lbGotoToday.Name = "lbGotoToday";
            this.lbGotoToday.Size = new System.Drawing.Size(37, 13);
            this.lbGotoToday.TabIndex = 30;
            this.lbGotoToday.TabStop = true;
            this.lbGotoToday.Text = "Today";
            this.lbGotoToday.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbGotoToday_LinkClicked);
            // 
            // imgToday
            // 
            this.imgToday.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.imgToday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgToday.Image = ((System.Drawing.Image)(resources.GetObject("imgToday.Image")));
            this.imgToday.Location = new System.Drawing.Point(261, 720);
            this.imgToday.Name = "imgToday";
            this.imgToday.Size = new System.Drawing.Size(16, 18);
            this.imgToday.TabIndex = 31;
            this.imgToday.TabStop = false;
            this.imgToday.Click += new System.EventHandler(this.imgToday_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(7, 711);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            // 
            // btSearch
            // 
            this.btSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSearch.ImageIndex = 1;
            this.btSearch.ImageList = this.m_imageCollection16x16;
            this.btSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btSearch.Location = new System.Drawing.Point(321, 712);
            this.btSearch.LookAndFeel.SkinName = "McSkin";
            this.btSearch.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(24, 24);
            this.btSearch.TabIndex = 33;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // pnlLeftPane
            // 
            this.pnlLeftPane.Controls.Add(this.dateNavigator1);
            this.pnlLeftPane.Controls.Add(this.pcPreset);
            this.pnlLeftPane.Controls.Add(this.edResourceSearch);
            this.pnlLeftPane.Controls.Add(this.tvwStaff);
            this.pnlLeftPane.Controls.Add(this.btDiaryOptions);
            this.pnlLeftPane.Controls.Add(this.clbResources1);
            this.pnlLeftPane.Controls.Add(this.lbSelectMenu);
            this.pnlLeftPane.Controls.Add(this.clbResources);
            this.pnlLeftPane.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftPane.Location = new System.Drawing.Point(7, 7);
            this.pnlLeftPane.Name = "pnlLeftPane";
            this.pnlLeftPane.Padding = new System.Windows.Forms.Padding(5);
            this.pnlLeftPane.Size = new System.Drawing.Size(232, 742);
            this.pnlLeftPane.TabIndex = 5;
            // 
            // dateNavigator1
            // 
            this.dateNavigator1.Location = new System.Drawing.Point(8, 532);
            this.dateNavigator1.Margin = new System.Windows.Forms.Padding(2);
            this.dateNavigator1.Name = "dateNavigator1";
            this.dateNavigator1.ReadOnly = true;
            this.dateNavigator1.ShowClearButton = false;
            this.dateNavigator1.ShowTodayButton = false;
            this.dateNavigator1.ShowWeekNumbers = false;
            this.dateNavigator1.Size = new System.Drawing.Size(222, 190);
            this.dateNavigator1.TabIndex = 5;
            this.dateNavigator1.EditDateModified += new System.EventHandler(this.dateNavigator1_EditDateModified);
            this.dateNavigator1.SizeChanged += new System.EventHandler(this.dateNavigator1_SizeChanged);
            // 
            // pcPreset
            // 
            this.pcPreset.Controls.Add(this.chkShowAll);
            this.pcPreset.Controls.Add(this.chkShowPrivate);
            this.pcPreset.Controls.Add(this.chkDblClickSelectsOne);
            this.pcPreset.Location = new System.Drawing.Point(7, 419);
            this.pcPreset.Name = "pcPreset";
            this.pcPreset.Size = new System.Drawing.Size(217, 96);
            this.pcPreset.TabIndex = 7;
            this.pcPreset.Visible = false;
            // 
            // chkShowAll
            // 
            this.chkShowAll.Location = new System.Drawing.Point(9, 69);
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.Size = new System.Drawing.Size(206, 24);
            this.chkShowAll.TabIndex = 0;
            this.chkShowAll.Text = "Show Cancelled";
            // 
            // chkShowPrivate
            // 
            this.chkShowPrivate.Location = new System.Drawing.Point(9, 37);
            this.chkShowPrivate.Name = "chkShowPrivate";
            this.chkShowPrivate.Size = new System.Drawing.Size(206, 24);
            this.chkShowPrivate.TabIndex = 0;
            this.chkShowPrivate.Text = "Show Private Appointments";
            // 
            // chkDblClickSelectsOne
            // 
            this.chkDblClickSelectsOne.Location = new System.Drawing.Point(9, 5);
            this.chkDblClickSelectsOne.Name = "chkDblClickSelectsOne";
            this.chkDblClickSelectsOne.Size = new System.Drawing.Size(206, 24);
            this.chkDblClickSelectsOne.TabIndex = 1;
            this.chkDblClickSelectsOne.Text = "Double click selects staff member";
            // 
            // edResourceSearch
            // 
            this.edResourceSearch.Location = new System.Drawing.Point(7, 296);
            this.edResourceSearch.Margin = new System.Windows.Forms.Padding(0);
            this.edResourceSearch.Name = "edResourceSearch";
            this.edResourceSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edResourceSearch.Properties.Appearance.Options.UseFont = true;
            this.edResourceSearch.Properties.Appearance.Options.UseTextOptions = true;
            this.edResourceSearch.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.edResourceSearch.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.edResourceSearch.Properties.AutoHeight = false;
            this.edResourceSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "Click to clear the filter text", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Clear", null, null, true)});
            this.edResourceSearch.Properties.ValidateOnEnterKey = true;
            this.edResourceSearch.Size = new System.Drawing.Size(222, 20);
            this.edResourceSearch.TabIndex = 4;
            this.edResourceSearch.Visible = false;
            this.edResourceSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.edResourceSearch_KeyUp);
            this.edResourceSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edResourceSearch_ButtonClick);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.MaxLength = 200;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.NullValuePrompt = "Search Text";
            this.repositoryItemTextEdit1.NullValuePromptShowForEmptyValue = true;
            this.repositoryItemTextEdit1.ShowNullValuePromptWhenFocused = true;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.repositoryItemButtonEdit1.Appearance.Options.UseFont = true;
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::CO4_Skin.clsSkin.GetImage16x16("Tick"), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), null)});
            this.repositoryItemButtonEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.NullText = "New Staff Name";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // btDiaryOptions
            // 
            this.btDiaryOptions.Image = global::CO4_Skin.clsSkin.GetImage16x16("Settings");
            this.btDiaryOptions.Location = new System.Drawing.Point(8, 8);
            this.btDiaryOptions.Name = "btDiaryOptions";
            this.btDiaryOptions.Size = new System.Drawing.Size(36, 23);
            this.btDiaryOptions.TabIndex = 6;
            this.btDiaryOptions.Text = "Staff";
            this.btDiaryOptions.Click += new System.EventHandler(this.btDiaryOptions_Click);
            // 
            // clbResources1
            // 
            this.clbResources1.Dock = System.Windows.Forms.DockStyle.Right;
            this.clbResources1.Location = new System.Drawing.Point(8, 275);
            this.clbResources1.Name = "clbResources1";
            this.clbResources1.Padding = new System.Windows.Forms.Padding(1);
            this.clbResources1.Size = new System.Drawing.Size(214, 138);
            this.clbResources1.TabIndex = 2;
            this.clbResources1.Visible = false;
            this.clbResources1.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbResources1_ItemCheck);
            this.clbResources1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.clbResources1_MouseDown);
            // 
            // lbSelectMenu
            // 
            this.lbSelectMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSelectMenu.Location = new System.Drawing.Point(8, 7);
            this.lbSelectMenu.Name = "lbSelectMenu";
            this.lbSelectMenu.Size = new System.Drawing.Size(217, 242);
            this.lbSelectMenu.TabIndex = 3;
            this.lbSelectMenu.Text = "Select...";
            this.lbSelectMenu.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSelectMenu_LinkClicked);
            // 
            // clbResources
            // 
            this.clbResources.AllowDrop = true;
            this.clbResources.CheckOnClick = true;
            this.clbResources.Dock = System.Windows.Forms.DockStyle.Right;
            this.clbResources.HotTrackItems = true;
            this.clbResources.Location = new System.Drawing.Point(8, 107);
            this.clbResources.Name = "clbResources";
            this.clbResources.Padding = new System.Windows.Forms.Padding(1);
            this.clbResources.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.clbResources.Size = new System.Drawing.Size(214, 137);
            this.clbResources.TabIndex = 2;
            this.clbResources.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbResources1_ItemCheck);
            this.clbResources.MouseDown += new System.Windows.Forms.MouseEventHandler(this.clbResources1_MouseDown);
            // 
            // cmsWeekView
            // 
            this.cmsWeekView.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.cmsWeekView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHideTimeline});
            this.cmsWeekView.Name = "contextMenuStrip1";
            this.cmsWeekView.Size = new System.Drawing.Size(144, 26);
            // 
            // miHideTimeline
            // 
            this.miHideTimeline.Image = global::CO4_Skin.clsSkin.GetImage16x16("Cross");
            this.miHideTimeline.Name = "miHideTimeline";
            this.miHideTimeline.Size = new System.Drawing.Size(143, 22);
            this.miHideTimeline.Text = "Switch To Day";
            this.miHideTimeline.Click += new System.EventHandler(this.miHideTimeline_Click);
            // 
            // cmsTimelineView
            // 
            this.cmsTimelineView.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.cmsTimelineView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShowSearchBox,
            this.miZoomIn,
            this.miZoomOut,
            this.miGotoDate});
            this.cmsTimelineView.Name = "contextMenuStrip1";
            this.cmsTimelineView.Size = new System.Drawing.Size(146, 92);
            // 
            // miShowSearchBox
            // 
            this.miShowSearchBox.Image = global::CO4_Skin.clsSkin.GetImage16x16("Show");
            this.miShowSearchBox.Name = "miShowSearchBox";
            this.miShowSearchBox.Size = new System.Drawing.Size(145, 22);
            this.miShowSearchBox.Text = "Show Searchbox";
            this.miShowSearchBox.Click += new System.EventHandler(this.miShowSearchBox_Click);
            // 
            // miZoomIn
            // 
            this.miZoomIn.Image = global::CO4_Skin.clsSkin.GetImage16x16("ZoomIn");
            this.miZoomIn.Name = "miZoomIn";
            this.miZoomIn.Size = new System.Drawing.Size(145, 22);
            this.miZoomIn.Text = "Enlarge";
            this.miZoomIn.Click += new System.EventHandler(this.miZoomIn_Click);
            // 
            // miZoomOut
            // 
            this.miZoomOut.Image = global::CO4_Skin.clsSkin.GetImage16x16("ZoomOut");
            this.miZoomOut.Name = "miZoomOut";
            this.miZoomOut.Size = new System.Drawing.Size(145, 22);
            this.miZoomOut.Text = "Shrink";
            this.miZoomOut.Click += new System.EventHandler(this.miZoomOut_Click);
            // 
            // miGotoDate
            // 
            this.miGotoDate.Image = global::CO4_Skin.clsSkin.GetImage16x16("CrossHair");
            this.miGotoDate.Name = "miGotoDate";
            this.miGotoDate.Size = new System.Drawing.Size(145, 22);
            this.miGotoDate.Text = "Goto Date";
            this.miGotoDate.Click += new System.EventHandler(this.miGotoDate_Click);
            // 
            // edHideCancelled
            // 
            this.edHideCancelled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.edHideCancelled.Location = new System.Drawing.Point(1080, 717);
            this.edHideCancelled.Name = "edHideCancelled";
            this.edHideCancelled.Size = new System.Drawing.Size(136, 20);
            this.edHideCancelled.TabIndex = 35;
            this.edHideCancelled.Text = "Hide Cancelled";
            this.edHideCancelled.CheckedChanged += new System.EventHandler(this.edHideCancelled_CheckedChanged);
            // 
            // cmsResourceSel
            // 
            this.cmsResourceSel.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.cmsResourceSel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLoadPreset,
            this.toolStripMenuItem8,
            this.miSelectAll,
            this.miSelectNone,
            this.miSelectInvert,
            this.miSelectThisOnly,
            this.toolStripMenuItem7,
            this.miEditTeams,
            this.miSelectTeam,
            this.miSelectWorkingStaffToday,
            this.miSelectWorkingStaffSelectedDate,
            this.miSelectWorkingStaffNow,
            this.toolStripMenuItem1,
            this.miAutoSelectWorkingStaff,
            this.toolStripMenuItem9,
            this.miEditStaff,
            this.miEditRoomList});
            this.cmsResourceSel.Name = "cmsResourceSel";
            this.cmsResourceSel.Size = new System.Drawing.Size(261, 226);
            this.cmsResourceSel.Opening += new System.ComponentModel.CancelEventHandler(this.cmsResourceSel_Opening);
            // 
            // miLoadPreset
            // 
            this.miLoadPreset.Name = "miLoadPreset";
            this.miLoadPreset.Size = new System.Drawing.Size(260, 22);
            this.miLoadPreset.Text = "Load Preset";
            this.miLoadPreset.Click += new System.EventHandler(this.LoadPreset_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(257, 6);
            // 
            // miSelectAll
            // 
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.Size = new System.Drawing.Size(260, 22);
            this.miSelectAll.Text = "Select All";
            this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
            // 
            // miSelectNone
            // 
            this.miSelectNone.Name = "miSelectNone";
            this.miSelectNone.Size = new System.Drawing.Size(260, 22);
            this.miSelectNone.Text = "Clear";
            this.miSelectNone.Click += new System.EventHandler(this.miSelectNone_Click);
            // 
            // miSelectInvert
            // 
            this.miSelectInvert.Name = "miSelectInvert";
            this.miSelectInvert.Size = new System.Drawing.Size(260, 22);
            this.miSelectInvert.Text = "Invert selection";
            this.miSelectInvert.Click += new System.EventHandler(this.miSelectInvert_Click);
            // 
            // miSelectThisOnly
            // 
            this.miSelectThisOnly.Name = "miSelectThisOnly";
            this.miSelectThisOnly.Size = new System.Drawing.Size(260, 22);
            this.miSelectThisOnly.Text = "Show Only This";
            this.miSelectThisOnly.Click += new System.EventHandler(this.miSelectThisOnly_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(257, 6);
            // 
            // miEditTeams
            // 
            this.miEditTeams.Image = global::CO4_Skin.clsSkin.GetImage16x16("staff");
            this.miEditTeams.Name = "miEditTeams";
            this.miEditTeams.Size = new System.Drawing.Size(260, 22);
            this.miEditTeams.Text = "Teams...";
            this.miEditTeams.Click += new System.EventHandler(this.miEditTeams_Click);
            // 
            // miSelectTeam
            // 
            this.miSelectTeam.Name = "miSelectTeam";
            this.miSelectTeam.Size = new System.Drawing.Size(260, 22);
            this.miSelectTeam.Text = "Select Team...";
            this.miSelectTeam.Click += new System.EventHandler(this.miSelectTeam_Click);
            // 
            // miSelectWorkingStaffToday
            // 
            this.miSelectWorkingStaffToday.Name = "miSelectWorkingStaffToday";
            this.miSelectWorkingStaffToday.Size = new System.Drawing.Size(260, 22);
            this.miSelectWorkingStaffToday.Text = "Show Staff working today";
            this.miSelectWorkingStaffToday.Click += new System.EventHandler(this.miSelectWorkingStaffToday_Click);
            // 
            // miSelectWorkingStaffSelectedDate
            // 
            this.miSelectWorkingStaffSelectedDate.Name = "miSelectWorkingStaffSelectedDate";
            this.miSelectWorkingStaffSelectedDate.Size = new System.Drawing.Size(260, 22);
            this.miSelectWorkingStaffSelectedDate.Text = "Show Staff working on selected date";
            this.miSelectWorkingStaffSelectedDate.Click += new System.EventHandler(this.miSelectWorkingStaffSelectedDate_Click);
            // 
            // miSelectWorkingStaffNow
            // 
            this.miSelectWorkingStaffNow.Name = "miSelectWorkingStaffNow";
            this.miSelectWorkingStaffNow.Size = new System.Drawing.Size(260, 22);
            this.miSelectWorkingStaffNow.Text = "Show Staff working now";
            this.miSelectWorkingStaffNow.Click += new System.EventHandler(this.miSelectWorkingStaffNow_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(257, 6);
            // 
            // miAutoSelectWorkingStaff
            // 
            this.miAutoSelectWorkingStaff.Name = "miAutoSelectWorkingStaff";
            this.miAutoSelectWorkingStaff.Size = new System.Drawing.Size(260, 22);
            this.miAutoSelectWorkingStaff.Text = "Auto Select Staff Working";
            this.miAutoSelectWorkingStaff.Click += new System.EventHandler(this.miAutoSelectWorkingStaff_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(257, 6);
            // 
            // miEditStaff
            // 
            this.miEditStaff.Image = global::CO4_Skin.clsSkin.GetImage16x16("Staff");
            this.miEditStaff.Name = "miEditStaff";
            this.miEditStaff.Size = new System.Drawing.Size(260, 22);
            this.miEditStaff.Text = "Edit Staff...";
            this.miEditStaff.Click += new System.EventHandler(this.miEditStaff_Click);
            // 
            // miEditRoomList
            // 
            this.miEditRoomList.Image = global::CO4_Skin.clsSkin.GetImage16x16("Rooms");
            this.miEditRoomList.Name = "miEditRoomList";
            this.miEditRoomList.Size = new System.Drawing.Size(260, 22);
            this.miEditRoomList.Text = "Edit Room List...";
            this.miEditRoomList.Click += new System.EventHandler(this.miEditRoomList_Click);
            // 
            // ucDiaryFrame
            // 
            this.Controls.Add(this.edHideCancelled);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.imgToday);
            this.Controls.Add(this.lbGotoToday);
            this.Controls.Add(this.lbGotoDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbViewType);
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.pnlLeftPane);
            this.Controls.Add(this.schedulerControl1);
            this.Name = "ucDiaryFrame";
            this.Padding = new System.Windows.Forms.Padding(7);
            this.Size = new System.Drawing.Size(1345, 756);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvwStaff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageCollection16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbViewType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgToday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlLeftPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcPreset)).EndInit();
            this.pcPreset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edResourceSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbResources1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbResources)).EndInit();
            this.cmsWeekView.ResumeLayout(false);
            this.cmsTimelineView.ResumeLayout(false);
            this.cmsResourceSel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private DevExpress.XtraBars.BarManager barManager = new DevExpress.XtraBars.BarManager();
        private DevExpress.Utils.ToolTipController NewToolTipController = new DevExpress.Utils.ToolTipController();
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraScheduler.SchedulerStorage schedulerStorage1;
        private DevExpress.XtraScheduler.AppointmentMappings mAppointments;
        private DevExpress.XtraScheduler.ResourceMappings mResources;
        private DevExpress.XtraScheduler.SchedulerControl schedulerControl1;
        private DevExpress.XtraTreeList.TreeList tvwStaff;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlvc_owner;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlvc_colour;
        private DevExpress.Utils.ImageCollection m_imageCollection16x16;
        private DevExpress.XtraEditors.SimpleButton btRefresh;
        private DevExpress.XtraEditors.ComboBoxEdit cbViewType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lbGotoDate;
        private System.Windows.Forms.LinkLabel lbGotoToday;
        private System.Windows.Forms.PictureBox imgToday;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.SimpleButton btSearch;
        private System.Windows.Forms.Panel pnlLeftPane;
        private DevExpress.XtraScheduler.DateNavigator dateNavigator1;
        private DevExpress.XtraEditors.PanelControl pcPreset;
        private System.Windows.Forms.CheckBox chkShowAll;
        private System.Windows.Forms.CheckBox chkShowPrivate;
        private System.Windows.Forms.CheckBox chkDblClickSelectsOne;
        private DevExpress.XtraEditors.ButtonEdit edResourceSearch;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.SimpleButton btDiaryOptions;
        private DevExpress.XtraEditors.CheckedListBoxControl clbResources1;
        private System.Windows.Forms.LinkLabel lbSelectMenu;
        private DevExpress.XtraEditors.CheckedListBoxControl clbResources;
        private System.Windows.Forms.ContextMenuStrip cmsWeekView;
        private System.Windows.Forms.ToolStripMenuItem miHideTimeline;
        private System.Windows.Forms.ContextMenuStrip cmsTimelineView;
        private System.Windows.Forms.ToolStripMenuItem miShowSearchBox;
        private System.Windows.Forms.ToolStripMenuItem miZoomIn;
        private System.Windows.Forms.ToolStripMenuItem miZoomOut;
        private System.Windows.Forms.ToolStripMenuItem miGotoDate;
        private System.Windows.Forms.CheckBox edHideCancelled;
        private System.Windows.Forms.ContextMenuStrip cmsResourceSel;
        private System.Windows.Forms.ToolStripMenuItem miLoadPreset;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem miSelectAll;
        private System.Windows.Forms.ToolStripMenuItem miSelectNone;
        private System.Windows.Forms.ToolStripMenuItem miSelectInvert;
        private System.Windows.Forms.ToolStripMenuItem miSelectThisOnly;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem miEditTeams;
        private System.Windows.Forms.ToolStripMenuItem miSelectTeam;
        private System.Windows.Forms.ToolStripMenuItem miSelectWorkingStaffToday;
        private System.Windows.Forms.ToolStripMenuItem miSelectWorkingStaffSelectedDate;
        private System.Windows.Forms.ToolStripMenuItem miSelectWorkingStaffNow;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miAutoSelectWorkingStaff;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem miEditStaff;
        private System.Windows.Forms.ToolStripMenuItem miEditRoomList;
    }
}
