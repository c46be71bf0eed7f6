/*
 * Log-on frame for a PostgreSQL database: InitializeComponent builds and wires the controls, the
 * Layout handler re-places them on every pass, and OnMount fills the database list and hooks the
 * text-change handlers. Logging on looks up the staff row by user name, compares a SHA-256 hex
 * digest of the typed password with the stored value, and on a match sets the current staff,
 * clinic and logged-on flag before the main form mounts the home frame. The Manage Databases link
 * opens the database manager behind an admin password dialog. DoCommand routes backup, restore and
 * check; a backup is a .backup file, optionally zipped, and restore accepts either form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using System.Resources;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using COv4_Skin;
using PleaseWait;
using CO_Plugin;
using ZenleVo;
using System.Text;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace ClinicOffice
{
    public partial class ucLogonFrame_PGSQL : ucFrameBase
    {
        /// <summary>
        /// Disposing the designer container also frees the timers and image lists that
        /// InitializeComponent created with it; the base class is disposed afterwards either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer positions, images and event wiring; most positions are overwritten by
        /// ucLogonFrame_Layout. t is enabled here and starts ticking every 50 ms, while tReconnect
        /// (200 ms) is only configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucLogonFrame_PGSQL));
            this.lbManage = new System.Windows.Forms.LinkLabel();
            this.repositoryImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.DebugPictureBox = new System.Windows.Forms.PictureBox();
            this.tClose = new System.Windows.Forms.Timer(this.components);
            this.SplashScreen = new System.Windows.Forms.PictureBox();
            this.Description = new System.Windows.Forms.Label();
            this.STAFF_USERNAME = new System.Windows.Forms.TextBox();
            this.STAFF_LAST_PASSWORD = new System.Windows.Forms.TextBox();
            this.Logo = new System.Windows.Forms.PictureBox();
            this.btLogon = new COv4_Skin.XPBGButton();
            this.btConnect = new COv4_Skin.XPBGButton();
            this.lbOptions = new System.Windows.Forms.LinkLabel();
            this.DATABASE_NAME = new System.Windows.Forms.ComboBox();
            this.Status = new System.Windows.Forms.Label();
            this.HOST_NAME = new System.Windows.Forms.TextBox();
            this.Version = new System.Windows.Forms.Label();
            this.tReconnect = new System.Windows.Forms.Timer(this.components);
            this.imglstView = new System.Windows.Forms.ImageList(this.components);
            this.PleaseWaitImageList = new System.Windows.Forms.ImageList(this.components);
            this.imgChanger = new System.Windows.Forms.PictureBox();
            this.imgStaff = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.t = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DebugPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplashScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgChanger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgStaff)).BeginInit();
            this.SuspendLayout();
            // 
            // lbManage
            // 
            this.lbManage.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.lbManage.BackColor = System.Drawing.Color.Transparent;
            this.lbManage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbManage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbManage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lbManage.LinkColor = System.Drawing.Color.Blue;
            this.lbManage.Location = new System.Drawing.Point(216, 320);
            this.lbManage.Name = "lbManage";
            this.lbManage.Size = new System.Drawing.Size(144, 24);
            this.lbManage.TabIndex = 151;
            this.lbManage.TabStop = true;
            this.lbManage.Text = "Manage Databases";
            this.lbManage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbManage.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.lbManage.Click += new System.EventHandler(this.lbManage_Click);
            // 
            // repositoryImageComboBox2
            // 
            this.repositoryImageComboBox2.AutoHeight = false;
            this.repositoryImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryImageComboBox2.Name = "repositoryImageComboBox2";
            this.repositoryImageComboBox2.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.repositoryImageComboBox2.SmallImages = this.ImageList;
            // 
            // ImageList
            // 
            this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList.Images.SetKeyName(0, "mlinkbu.bmp");
            this.ImageList.Images.SetKeyName(1, "mreserve.bmp");
            this.ImageList.Images.SetKeyName(2, "mcal.bmp");
            this.ImageList.Images.SetKeyName(3, "mpat.bmp");
            this.ImageList.Images.SetKeyName(4, "mcon.bmp");
            this.ImageList.Images.SetKeyName(5, "mstaff.bmp");
            this.ImageList.Images.SetKeyName(6, "mfinan.bmp");
            this.ImageList.Images.SetKeyName(7, "mcss.bmp");
            this.ImageList.Images.SetKeyName(8, "mrep.bmp");
            this.ImageList.Images.SetKeyName(9, "mopt.bmp");
            this.ImageList.Images.SetKeyName(10, "mhelp.bmp");
            this.ImageList.Images.SetKeyName(11, "minv.bmp");
            this.ImageList.Images.SetKeyName(12, "mpay.bmp");
            this.ImageList.Images.SetKeyName(13, "mcd.bmp");
            this.ImageList.Images.SetKeyName(14, "mrf.bmp");
            this.ImageList.Images.SetKeyName(15, "mlikes.bmp");
            this.ImageList.Images.SetKeyName(16, "mincom.bmp");
            this.ImageList.Images.SetKeyName(17, "mreport.bmp");
            this.ImageList.Images.SetKeyName(18, "minv.bmp");
            this.ImageList.Images.SetKeyName(19, "mrf.bmp");
            this.ImageList.Images.SetKeyName(20, "minv.bmp");
            this.ImageList.Images.SetKeyName(21, "mpat.bmp");
            this.ImageList.Images.SetKeyName(22, "mcon.bmp");
            this.ImageList.Images.SetKeyName(23, "mstaff.bmp");
            this.ImageList.Images.SetKeyName(24, "mincom.bmp");
            this.ImageList.Images.SetKeyName(25, "mfinan.bmp");
            this.ImageList.Images.SetKeyName(26, "mcss.bmp");
            this.ImageList.Images.SetKeyName(27, "mcss.bmp");
            this.ImageList.Images.SetKeyName(28, "mok.bmp");
            this.ImageList.Images.SetKeyName(29, "merror.bmp");
            this.ImageList.Images.SetKeyName(30, "mwarn.bmp");
            this.ImageList.Images.SetKeyName(31, "mexp.bmp");
            this.ImageList.Images.SetKeyName(32, "mpin.bmp");
            this.ImageList.Images.SetKeyName(33, "mpin_s.bmp");
            this.ImageList.Images.SetKeyName(34, "mpay.bmp");
            this.ImageList.Images.SetKeyName(35, "mcal.bmp");
            this.ImageList.Images.SetKeyName(36, "misdn.bmp");
            this.ImageList.Images.SetKeyName(37, "opengreenbook");
            // 
            // DebugPictureBox
            // 
            this.DebugPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("DebugPictureBox.Image")));
            this.DebugPictureBox.Location = new System.Drawing.Point(368, 88);
            this.DebugPictureBox.Name = "DebugPictureBox";
            this.DebugPictureBox.Size = new System.Drawing.Size(16, 16);
            this.DebugPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DebugPictureBox.TabIndex = 149;
            this.DebugPictureBox.TabStop = false;
            this.DebugPictureBox.Visible = false;
            this.DebugPictureBox.DoubleClick += new System.EventHandler(this.DebugPictureBox_DoubleClick);
            // 
            // tClose
            // 
            this.tClose.Interval = 10;
            // 
            // SplashScreen
            // 
            this.SplashScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.SplashScreen.Location = new System.Drawing.Point(112, 16);
            this.SplashScreen.Name = "SplashScreen";
            this.SplashScreen.Size = new System.Drawing.Size(312, 208);
            this.SplashScreen.TabIndex = 141;
            this.SplashScreen.TabStop = false;
            // 
            // Description
            // 
            this.Description.AutoSize = true;
            this.Description.BackColor = System.Drawing.Color.Transparent;
            this.Description.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Description.ForeColor = System.Drawing.Color.Black;
            this.Description.Location = new System.Drawing.Point(24, 240);
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(152, 16);
            this.Description.TabIndex = 140;
            this.Description.Text = "Your Preferred Staff Initials:";
            this.Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // STAFF_USERNAME
            // 
            this.STAFF_USERNAME.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.STAFF_USERNAME.Location = new System.Drawing.Point(232, 240);
            this.STAFF_USERNAME.MaxLength = 3;
            this.STAFF_USERNAME.Name = "STAFF_USERNAME";
            this.STAFF_USERNAME.Size = new System.Drawing.Size(160, 21);
            this.STAFF_USERNAME.TabIndex = 133;
            this.STAFF_USERNAME.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.STAFF_USERNAME.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.STAFF_USERNAME_KeyPress);
            // 
            // STAFF_LAST_PASSWORD
            // 
            this.STAFF_LAST_PASSWORD.Location = new System.Drawing.Point(232, 264);
            this.STAFF_LAST_PASSWORD.Name = "STAFF_LAST_PASSWORD";
            this.STAFF_LAST_PASSWORD.PasswordChar = '*';
            this.STAFF_LAST_PASSWORD.Size = new System.Drawing.Size(160, 21);
            this.STAFF_LAST_PASSWORD.TabIndex = 133;
            this.STAFF_LAST_PASSWORD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.STAFF_LAST_PASSWORD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.STAFF_LAST_PASSWORD_KeyPress);
            // 
            // Logo
            // 
            this.Logo.Image = ((System.Drawing.Image)(resources.GetObject("Logo.Image")));
            this.Logo.Location = new System.Drawing.Point(32, 88);
            this.Logo.Name = "Logo";
            this.Logo.Size = new System.Drawing.Size(320, 64);
            this.Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Logo.TabIndex = 11;
            this.Logo.TabStop = false;
            // 
            // btLogon
            // 
            this.btLogon.BackEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(175)))), ((int)(((byte)(244)))));
            this.btLogon.BackStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(103)))), ((int)(((byte)(215)))));
            this.btLogon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(101)))), ((int)(((byte)(170)))));
            this.btLogon.ForeColor = System.Drawing.Color.Black;
            this.btLogon.GlyphColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.btLogon.Location = new System.Drawing.Point(232, 296);
            this.btLogon.MouseOverBackEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(190)))), ((int)(((byte)(249)))));
            this.btLogon.MouseOverBackStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.btLogon.Name = "btLogon";
            this.btLogon.Size = new System.Drawing.Size(160, 24);
            this.btLogon.TabIndex = 142;
            this.btLogon.Text = "Logon";
            this.btLogon.Click += new System.EventHandler(this.btLogon_Click);
            // 
            // btConnect
            // 
            this.btConnect.BackEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(175)))), ((int)(((byte)(244)))));
            this.btConnect.BackStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(103)))), ((int)(((byte)(215)))));
            this.btConnect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(101)))), ((int)(((byte)(170)))));
            this.btConnect.ForeColor = System.Drawing.Color.Black;
            this.btConnect.GlyphColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btConnect.Location = new System.Drawing.Point(232, 168);
            this.btConnect.MouseOverBackEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(190)))), ((int)(((byte)(249)))));
            this.btConnect.MouseOverBackStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.btConnect.Name = "btConnect";
            this.btConnect.Size = new System.Drawing.Size(160, 24);
            this.btConnect.TabIndex = 143;
            this.btConnect.Text = "Connect";
            this.btConnect.Click += new System.EventHandler(this.btConnect_Click);
            // 
            // lbOptions
            // 
            this.lbOptions.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.lbOptions.BackColor = System.Drawing.Color.Transparent;
            this.lbOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOptions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lbOptions.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.lbOptions.Location = new System.Drawing.Point(232, 296);
            this.lbOptions.Name = "lbOptions";
            this.lbOptions.Size = new System.Drawing.Size(152, 24);
            this.lbOptions.TabIndex = 150;
            this.lbOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbOptions.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.lbOptions.Visible = false;
            this.lbOptions.Click += new System.EventHandler(this.lbOptions_Click);
            // 
            // DATABASE_NAME
            // 
            this.DATABASE_NAME.BackColor = System.Drawing.SystemColors.Window;
            this.DATABASE_NAME.Location = new System.Drawing.Point(232, 112);
            this.DATABASE_NAME.Name = "DATABASE_NAME";
            this.DATABASE_NAME.Size = new System.Drawing.Size(160, 21);
            this.DATABASE_NAME.TabIndex = 133;
            this.DATABASE_NAME.Text = "Unspecified";
            // 
            // Status
            // 
            this.Status.BackColor = System.Drawing.Color.Transparent;
            this.Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Status.ForeColor = System.Drawing.Color.Black;
            this.Status.Location = new System.Drawing.Point(24, 298);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(176, 16);
            this.Status.TabIndex = 141;
            this.Status.Text = "Status: None";
            this.Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Status.Visible = false;
            // 
            // HOST_NAME
            // 
            this.HOST_NAME.Location = new System.Drawing.Point(232, 88);
            this.HOST_NAME.Name = "HOST_NAME";
            this.HOST_NAME.Size = new System.Drawing.Size(160, 21);
            this.HOST_NAME.TabIndex = 135;
            this.HOST_NAME.Text = "localhost";
            // 
            // Version
            // 
            this.Version.AutoSize = true;
            this.Version.BackColor = System.Drawing.Color.Transparent;
            this.Version.ForeColor = System.Drawing.Color.Black;
            this.Version.Location = new System.Drawing.Point(232, 312);
            this.Version.Name = "Version";
            this.Version.Size = new System.Drawing.Size(55, 13);
            this.Version.TabIndex = 145;
            this.Version.Text = "Version: #";
            this.Version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Version.Visible = false;
            // 
            // tReconnect
            // 
            this.tReconnect.Interval = 200;
            this.tReconnect.Tick += new System.EventHandler(this.tReconnect_Tick);
            // 
            // imglstView
            // 
            this.imglstView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imglstView.ImageSize = new System.Drawing.Size(32, 32);
            this.imglstView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstView.ImageStream")));
            this.imglstView.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstView.Images.SetKeyName(0, "mcal.bmp");
            this.imglstView.Images.SetKeyName(1, "minv.bmp");
            this.imglstView.Images.SetKeyName(2, "mpat.bmp");
            this.imglstView.Images.SetKeyName(3, "mlikes.bmp");
            this.imglstView.Images.SetKeyName(4, "mcon.bmp");
            this.imglstView.Images.SetKeyName(5, "mpay.bmp");
            this.imglstView.Images.SetKeyName(6, "mstaff.bmp");
            this.imglstView.Images.SetKeyName(7, "mrf.bmp");
            this.imglstView.Images.SetKeyName(8, "mfinan.bmp");
            this.imglstView.Images.SetKeyName(9, "mincom.bmp");
            this.imglstView.Images.SetKeyName(10, "mcss.bmp");
            this.imglstView.Images.SetKeyName(11, "mreport.bmp");
            this.imglstView.Images.SetKeyName(12, "mset.bmp");
            this.imglstView.Images.SetKeyName(13, "misdn.bmp");
            this.imglstView.Images.SetKeyName(14, "mhelp.bmp");
            this.imglstView.Images.SetKeyName(15, "mdsk.bmp");
            // 
            // PleaseWaitImageList
            // 
            this.PleaseWaitImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PleaseWaitImageList.ImageStream")));
            this.PleaseWaitImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PleaseWaitImageList.Images.SetKeyName(0, "0.ico");
            this.PleaseWaitImageList.Images.SetKeyName(1, "1.ico");
            this.PleaseWaitImageList.Images.SetKeyName(2, "2.ico");
            this.PleaseWaitImageList.Images.SetKeyName(3, "3.ico");
            this.PleaseWaitImageList.Images.SetKeyName(4, "4.ico");
            this.PleaseWaitImageList.Images.SetKeyName(5, "5.ico");
            this.PleaseWaitImageList.Images.SetKeyName(6, "6.ico");
            this.PleaseWaitImageList.Images.SetKeyName(7, "7.ico");
            this.PleaseWaitImageList.Images.SetKeyName(8, "8.ico");
            this.PleaseWaitImageList.Images.SetKeyName(9, "9.ico");
            this.PleaseWaitImageList.Images.SetKeyName(10, "10.ico");
            this.PleaseWaitImageList.Images.SetKeyName(11, "11.ico");
            this.PleaseWaitImageList.Images.SetKeyName(12, "12.ico");
            this.PleaseWaitImageList.Images.SetKeyName(13, "13.ico");
            this.PleaseWaitImageList.Images.SetKeyName(14, "14.ico");
            this.PleaseWaitImageList.Images.SetKeyName(15, "15.ico");
            this.PleaseWaitImageList.Images.SetKeyName(16, "16.ico");
            this.PleaseWaitImageList.Images.SetKeyName(17, "17.ico");
            this.PleaseWaitImageList.Images.SetKeyName(18, "18.ico");
            this.PleaseWaitImageList.Images.SetKeyName(19, "19.ico");
            this.PleaseWaitImageList.Images.SetKeyName(20, "20.ico");
            this.PleaseWaitImageList.Images.SetKeyName(21, "21.ico");
            this.PleaseWaitImageList.Images.SetKeyName(22, "22.ico");
            this.PleaseWaitImageList.Images.SetKeyName(23, "23.ico");
            this.PleaseWaitImageList.Images.SetKeyName(24, "24.ico");
            this.PleaseWaitImageList.Images.SetKeyName(25, "25.ico");
            this.PleaseWaitImageList.Images.SetKeyName(26, "26.ico");
            this.PleaseWaitImageList.Images.SetKeyName(27, "27.ico");
            this.PleaseWaitImageList.Images.SetKeyName(28, "28.ico");
            this.PleaseWaitImageList.Images.SetKeyName(29, "29.ico");
            this.PleaseWaitImageList.Images.SetKeyName(30, "30.ico");
            this.PleaseWaitImageList.Images.SetKeyName(31, "31.ico");
            this.PleaseWaitImageList.Images.SetKeyName(32, "32.ico");
            this.PleaseWaitImageList.Images.SetKeyName(33, "33.ico");
            this.PleaseWaitImageList.Images.SetKeyName(34, "34.ico");
            this.PleaseWaitImageList.Images.SetKeyName(35, "35.ico");
            this.PleaseWaitImageList.Images.SetKeyName(36, "36.ico");
            this.PleaseWaitImageList.Images.SetKeyName(37, "37.ico");
            this.PleaseWaitImageList.Images.SetKeyName(38, "38.ico");
            this.PleaseWaitImageList.Images.SetKeyName(39, "39.ico");
            this.PleaseWaitImageList.Images.SetKeyName(40, "40.ico");
            this.PleaseWaitImageList.Images.SetKeyName(41, "41.ico");
            this.PleaseWaitImageList.Images.SetKeyName(42, "42.ico");
            this.PleaseWaitImageList.Images.SetKeyName(43, "43.ico");
            this.PleaseWaitImageList.Images.SetKeyName(44, "44.ico");
            this.PleaseWaitImageList.Images.SetKeyName(45, "45.ico");
            this.PleaseWaitImageList.Images.SetKeyName(46, "46.ico");
            this.PleaseWaitImageList.Images.SetKeyName(47, "47.ico");
            // 
            // imgChanger
            // 
            this.imgChanger.BackColor = System.Drawing.Color.Transparent;
            this.imgChanger.Image = global::ClinicOffice.Properties.Resources.layout;
            this.imgChanger.Location = new System.Drawing.Point(176, 168);
            this.imgChanger.Name = "imgChanger";
            this.imgChanger.Size = new System.Drawing.Size(32, 32);
            this.imgChanger.TabIndex = 152;
            this.imgChanger.TabStop = false;
            this.imgChanger.Visible = false;
            // 
            // imgStaff
            // 
            this.imgStaff.BackColor = System.Drawing.Color.Transparent;
            this.toolTip1.SetToolTip(this.imgStaff, "Staff \'Locked\' Login");
            this.imgStaff.Visible = false;
            this.imgStaff.DoubleClick += new System.EventHandler(this.imgStaff_DoubleClick);
            // 
            // t
            // 
            this.t.Enabled = true;
            this.t.Interval = 50;
            this.t.Tick += new System.EventHandler(this.t_Tick);
            // 
            // ucLogonFrame_PGSQL
            // 
            this.Controls.Add(this.imgStaff);
            this.Controls.Add(this.imgChanger);
            this.Controls.Add(this.lbManage);
            this.Controls.Add(this.DebugPictureBox);
            this.Controls.Add(this.Description);
            this.Controls.Add(this.lbOptions);
            this.Controls.Add(this.Status);
            this.Controls.Add(this.btConnect);
            this.Controls.Add(this.btLogon);
            this.Controls.Add(this.DATABASE_NAME);
            this.Controls.Add(this.STAFF_USERNAME);
            this.Controls.Add(this.STAFF_LAST_PASSWORD);
            this.Controls.Add(this.Version);
            this.Controls.Add(this.HOST_NAME);
            this.Controls.Add(this.Logo);
            this.Controls.Add(this.SplashScreen);
            this.Name = "ucLogonFrame_PGSQL";
            this.Size = new System.Drawing.Size(374, 342);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ucLogonFrame_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DebugPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplashScreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgChanger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgStaff)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Static, so one value is shared by every instance of the frame.
        /// </summary>
        private static bool FirstTime = true;


        /// <summary>
        /// Layout fires repeatedly, so every position is reset on each pass; values here override
        /// the designer ones, for example lbManage moves from 320 down to 136 and imgStaff gets its
        /// only position.
        /// </summary>
        private void ucLogonFrame_Layout(object sender, LayoutEventArgs e)
        {
            // Reset each pass so the shifted position below applies only when neither server nor
            // database is fixed.
            DATABASE_NAME.Location = new Point(232, 112);

            // Only when neither the server nor the database is fixed does the database box move
            // right from 232 to 288 with width 160; otherwise it keeps the position reset just
            // above.
            if (!IsFixedServer && !IsFixedDatabase)
            {
                DATABASE_NAME.Width = 160;
                DATABASE_NAME.Location = new Point(288, 112);
            }
            // IsFixedServer always returns true, so the host box is always hidden.
            if (IsFixedServer)
            {
                HOST_NAME.Visible = false;
            }

            STAFF_USERNAME.Location = new Point(231, 240);
            STAFF_LAST_PASSWORD.Location = new Point(232, 264);
            btLogon.Location = new Point(232, 296);
            lbOptions.Location = new Point(232, 296);
            btConnect.Location = new Point(232, 168);
            Logo.Location = new Point(32, 88);
            Status.Location = new Point(24, 298);
            Version.Location = new Point(232, 312);
            // Rewritten on each pass, so the label always shows the current version.
            Version.Text = "Version: " + Globals.AccessAndOtherAssemblesVersion;
            Description.Location = new Point(24,240);
            SplashScreen.Location = new Point(112, 16);
            SplashScreen.Size = new Size(312, 208);
            lbManage.Location = new Point(232, 136);
            imgStaff.Location = new Point(316, 274);
            imgChanger.Location = new Point(320, 56);
            // Removing before adding keeps exactly one handler; without it every layout pass would
            // stack another double-click handler. Removing one not yet attached does nothing.
            imgChanger.DoubleClick -= new EventHandler(COv4_Skin.IconColourChanger.imgChanger_DoubleClick);
            imgChanger.DoubleClick += new EventHandler(COv4_Skin.IconColourChanger.imgChanger_DoubleClick);
            // Moves the hidden debug picture from its designer place (368, 88) to (280, 192).
            DebugPictureBox.Location = new Point(280, 192);
        }

        /// <summary>
        /// Runs whenever the frame is given a parent.
        /// </summary>
        protected override void OnMount()
        {
            // Runs before the list is filled so the locked-staff picture reflects the current
            // protected staff id.
            SelectImage();
            SplashScreen.BackColor = Color.Transparent;

            // Fills the database list once when the frame is mounted, passing true as the timer
            // refresh does.
            ToggleConnection(true);

    #region get preferred allocation
            // Skipped under unit tests and version checks, so no saved allocation is applied
            // there.
            if(!cMisc.IsUnitTesting && !cMisc.IsVersionChecking)
            {
                //
                // restore last allocation
                //
                if (IsFixedServer)
                {
                    HOST_NAME.Visible = false;
                    // With a fixed server the database box shows the program's own database name.
                    DATABASE_NAME.Text = PASSWORD_PROTECTED_ID;
                }
            }

            //
            // remember selections
            //
            STAFF_USERNAME.TextChanged += new EventHandler(STAFF_TextChanged);
            // Both fields share STAFF_TextChanged, so typing in either re-evaluates which controls
            // are enabled.
            STAFF_LAST_PASSWORD.TextChanged += new EventHandler(STAFF_TextChanged);
    #endregion

            Program_Settings_v4.Loc.l(this);
        }

        System.Timers.Timer animationTimer = null;
        /// <summary>
        /// One-shot: t is enabled from construction at 50 ms, stops any animation timer on its
        /// first tick, then detaches itself so later ticks do nothing.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            if (animationTimer != null)
            {
                animationTimer.Close();
                animationTimer.Enabled = false;
            }

            t.Tick -= t_Tick;
        }

        /// <summary>
        /// Called from Dispose, so the animation timer stops when the frame goes away.
        /// </summary>
        protected override void OnUnMount()
        {
            if (animationTimer != null)
            {
                animationTimer.Close();
                animationTimer.Enabled=false;
            }
        }

        private void btConnect_Click(object sender, EventArgs e)
        {
            // A click on Connect passes false, unlike the mount and the timer refresh.
            ToggleConnection(false);
        }

        /// <summary>
        /// Called on mount, on Connect and before and after database management, so the list
        /// follows any database changes.
        /// </summary>
        private void ToggleConnection(bool SuppressErrors)
        {
            // The selection is cleared before the list is refilled, so no earlier database name is
            // left showing.
            DATABASE_NAME.Text = null;
            DATABASE_NAME.Fill(null, false, true);
        }

        private void RefreshDatabaseList()
        {
            RefreshDatabaseList(null);
        }

        private void RefreshDatabaseList(string SelectDB)
        {
        }

        /// <summary>
        /// A wrong user name or password is told to the user and the frame stays for another try.
        /// </summary>
        private void btLogon_Click(object sender, EventArgs e)
        {
            // Only the two failure results get a message; on Success LogOn has already mounted the
            // home frame, and any other result does nothing here.
            switch (LogOn())
            {
                case eLogonResult.BadUsername:
                    MessageBox.Show(this, Program_Settings_v4.Loc.s("Logon_BadUsername"), btLogon.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    STAFF_USERNAME.Focus();
                    break;
                case eLogonResult.BadPassword:
                    MessageBox.Show(this, Program_Settings_v4.Loc.s("Logon_BadPassword"), btLogon.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Selecting the whole password lets the next keystrokes replace it.
                    STAFF_LAST_PASSWORD.SelectAll();
                    STAFF_LAST_PASSWORD.Focus();
                    break;
            }
        }

        /// <summary>
        /// Checks the user name and password against the staff table. On success the staff member and
        /// the clinic are logged on, and the main form shows them in its status bar and mounts the home frame.
        /// </summary>
        private eLogonResult LogOn()
        {
            // id stays 0 and stored stays null unless a row is read, so a null stored value means
            // the user name was not found.
            long id = 0;
            string stored = null;
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand("SELECT id, last_password FROM staff WHERE upper(username) = upper(@username)", conn))
            {
                // The name is trimmed and sent as a parameter; with upper() on both sides the
                // match ignores case, so " abc" finds "ABC".
                cmd.Parameters.AddWithValue("@username", STAFF_USERNAME.Text.Trim());
                conn.Open();
                using (var rdr = cmd.ExecuteReader())
                {
                    // Only the first row returned is read.
                    if (rdr.Read())
                    {
                        id = rdr.GetInt64(0);
                        stored = rdr.GetString(1);
                    }
                }
            }
            if (stored == null)
                return eLogonResult.BadUsername;

            string hash;
            // BitConverter gives "AB-CD-..." for the 32-byte digest; removing the dashes and
            // lowering yields 64 lower-case hex characters. An empty password is hashed and
            // compared like any other.
            using (SHA256 sha = SHA256.Create())
                hash = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(STAFF_LAST_PASSWORD.Text))).Replace("-", "").ToLowerInvariant();
            // Ordinal, case-sensitive comparison: the stored value must be the lower-case hex form
            // to match.
            if (hash != stored)
                return eLogonResult.BadPassword;

            COLib.Staff staff = new COLib.Staff();
            staff.Load(id);
            // The clinic record is loaded only for its name in the status bar.
            CO_DB.cDBBaseRec clinic = new CO_DB.cDBBaseRec("clinic");
            clinic.Load(staff.ClinicID);
            // Global state is set before the main form is told, so OnLogOn and the home frame see
            // the new staff member and clinic.
            COLib.Staff.Current = staff;
            COLib.CO.ClinicID = staff.ClinicID;
            COLib.CO.LoggedOn = true;
            cMisc.LastLoggedOnStaffID = id;

            // Status text takes the form "staff name - clinic name".
            cGlobals.MainForm.SetClinicStatusBarLabel(staff.Name + " - " + clinic["name"]);
            cGlobals.MainForm.OnLogOn();
            cGlobals.MainForm.MountFrame(eFrameType.Home);
            return eLogonResult.Success;
        }

        /// <summary>
        /// The typed password is not kept in the frame after a log-on attempt.
        /// </summary>
        private void LegaliseRememberedPassword()
        {
            STAFF_LAST_PASSWORD.Text = string.Empty;
        }

        /// <summary>
        /// The admin password that opens the database manager: the AdminPassword option.
        /// </summary>
        private string PASSWORD
        {
            // Each read of this property calls the stored procedure again with a varchar(100)
            // output value.
            get { return COLib.CO.RunStoredProc("CO_GetOption", "@ReturnValue('varchar(100)') output", COLib.CO.GetOptionsID("AdminPassword")); }
        }

        /// <summary>
        /// The fixed database the frame logs on to.
        /// </summary>
        private string PASSWORD_PROTECTED_ID
        {
            get { return cGlobals.DBName; }
        }

        /// <summary>
        /// Shows the locked staff log-on picture when a password-protected staff member is set.
        /// </summary>
        private void SelectImage()
        {
            // A protected staff id of 0 means none, which hides the picture.
            imgStaff.Visible = cMisc.PasswordProtectedStaff != 0;
        }

        private void STAFF_TextChanged(object sender, EventArgs e)
        {
            UpdateEnabledControls();
        }

        private void STAFF_USERNAME_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking the key handled keeps Enter out of the text box; focus moves on to the
                // password.
                e.Handled = true;
                STAFF_LAST_PASSWORD.Focus();
            }
        }

        private void STAFF_LAST_PASSWORD_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                // Enter in the password box acts as a click on Logon.
                btLogon_Click(sender, e);
            }
        }

        private void lbOptions_Click(object sender, EventArgs e)
        {
            COLib.CO.LoadDialogOnce("sys_options");
        }

        private void DebugPictureBox_DoubleClick(object sender, EventArgs e)
        {
            // Each double-click flips debug mode; DoBackup reads it to choose its proposed folder.
            cMisc.IsDebugMode = !cMisc.IsDebugMode;
        }

        private void tReconnect_Tick(object sender, EventArgs e)
        {
            // Disabling first makes each enabling give one reconnect, 200 ms later.
            tReconnect.Enabled = false;
            ToggleConnection(true);
        }

        private string Str(int ID)
        {
            return Program_Settings_v4.Loc.s(ID);
        }

        private void ShowComponentDialog(bool Sizable, bool CenterParent, bool Modal, Form Dialog, object Arg1, object Arg2)
        {
            // Arg1 and Arg2 are not read in this method.
            Dialog.FormBorderStyle = Sizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
            Dialog.StartPosition = CenterParent ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            // The frame is the owner in both cases; ShowDialog blocks until the dialog closes,
            // Show returns at once.
            if (Modal)
                Dialog.ShowDialog(this);
            else
                Dialog.Show(this);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The manager opens only if the admin password dialog ends with OK or Yes.
        /// </summary>
        private void lbManage_Click(object sender, EventArgs e)
        {
            // The list is refreshed before the password is asked for.
            ToggleConnection(false);

            // The current admin password is read from the options and handed to the dialog.
            PasswordForm f = new PasswordForm("Manage Databases", "Enter the Admin Password:", PASSWORD, true);
            ShowComponentDialog(false, true, true, f, null, null);
            // The dialog is shown modally above, so its result is already final here.
            if ((f.DialogResult == DialogResult.OK) || (f.DialogResult == DialogResult.Yes))
            {
                // The list is refreshed after the manager returns, whatever result it gives.
                DialogResult res = cMisc.ShowComponentEDBManager();
                
                // User may have done something...
				ToggleConnection(false);
            }
        }

        /// <summary>
        /// Base handling runs first; only backup, restore and check are handled here, and other
        /// commands are left to the base.
        /// </summary>
        public override void DoCommand(string CommandStr)
        {
            // Base handling always runs, even for the three commands handled below.
            base.DoCommand(CommandStr);
            switch (CommandStr)
            {
                case cMenuFileAdmin.Cmd.Backup:
                    DoBackup(this, null);
                    break;

                case cMenuFileAdmin.Cmd.Restore:
                    DoRestore(this, null);
                    break;

                case cMenuFileAdmin.Cmd.Check:
                    DoCheck(this, null);
                    break;

                default:
                    break;
            }
        }

        private void DoBackup(object sender, EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
            f.Description = "Browse for folder to backup to";

            // In debug mode the proposed folder is the v4 subfolder of the backup folder.
            if(cMisc.IsDebugMode)
            {
                f.SelectedPath = Path.Combine(Globals.VCBackupFolderPgsql, "v4");
            }
            else
            {
                f.SelectedPath = Globals.VCBackupFolderPgsql;
            }

            // The picker starts at the proposed path with the frame as owner; only OK goes on.
            DialogResult res = Program_Settings_v4.Defaults.RunDirectoryPicker("Backup to this folder",
                "Please select a folder for the backup file\r\nSelect this folder?", f.SelectedPath,
                true, this);

            // Nothing happens unless the folder picker returns OK.
            if (res == DialogResult.OK)
            {
                string ExtraErrorMsg = string.Empty;
                string ZipFile;
                // When compression is chosen, an existing file at ZipFile stops the backup after a
                // notice instead of being overwritten.
                if (SuppressionDialog.OpenQuestion("Bac1",
                    "Do you want to compress the backup?", false, true, ref ExtraErrorMsg, out ZipFile,
                    eSAOOptions.None))
                {
                    // ZipFiles will create a new zip to contain all files
                    if (File.Exists(ZipFile))
                    {
                        SuppressionDialog.ShowFileAlreadyExists(ZipFile);
                        return;
                    }
                }

                SuppressionDialog.ShowGeneralInformation(
                                        //BackupStarted_InformationIcon_Header
                                        "BU_Bac1_Hea",
                                        //BackupStarted_InformationIcon_Main
                                        "BU_Bac1_Mai");

                // The backup is named after the database: a database named clinic gives
                // clinic.backup in the folder.
                string BackupFile = Path.Combine(f.SelectedPath, cGlobals.DBName + ".backup");
                cPgBackup.Backup(BackupFile);
                // When a zip path is set, the .backup goes into a new archive under its own file
                // name and is then deleted, leaving only the zip.
                if (ZipFile != null)
                {
                    // Create mode refuses an existing file, which is why its presence is checked
                    // before the backup starts.
                    using (var zip = System.IO.Compression.ZipFile.Open(ZipFile, System.IO.Compression.ZipArchiveMode.Create))
                        System.IO.Compression.ZipFileExtensions.CreateEntryFromFile(zip, BackupFile, Path.GetFileName(BackupFile));
                    File.Delete(BackupFile);
                }
            }
        }

        /// <summary>
        /// Replaces the database's data with a backup that DoBackup wrote (a .backup file, or a zip holding one).
        /// </summary>
        public void DoRestore(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "Backups (*.backup;*.zip)|*.backup;*.zip";
            f.InitialDirectory = Globals.VCBackupFolderPgsql;
            // Cancelling either dialog returns before anything is changed.
            if (f.ShowDialog(this) != DialogResult.OK)
                return;
            if (MessageBox.Show(this, "Replace the data in " + cGlobals.DBName + " with this backup?", "Restore", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            string BackupFile = f.FileName;
            // The extension is lowered first, so ".ZIP" counts as a zip too.
            if (Path.GetExtension(BackupFile).ToLowerInvariant() == ".zip")
            {
                // A GUID name in the temp folder keeps the extracted file from colliding; only the
                // first entry is extracted, the one DoBackup writes, and an empty archive throws
                // on Entries[0].
                BackupFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".backup");
                using (var zip = System.IO.Compression.ZipFile.OpenRead(f.FileName))
                    System.IO.Compression.ZipFileExtensions.ExtractToFile(zip.Entries[0], BackupFile);
            }
            cPgBackup.Restore(BackupFile);
            MessageBox.Show(this, "The backup has been restored.", "Restore", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Switches to the password-protected staff member: both fields are unlocked and emptied
        /// before LogOn runs, and the remembered password is handled only after it.
        /// </summary>
        private void imgStaff_DoubleClick(object sender, EventArgs e)
        {
            {
                // The protected staff id becomes the last logged-on id before the fields are
                // cleared.
                cMisc.LastLoggedOnStaffID = cMisc.PasswordProtectedStaff;

                STAFF_USERNAME.ReadOnly = false;
                STAFF_LAST_PASSWORD.ReadOnly = false;
                STAFF_USERNAME.Text = STAFF_LAST_PASSWORD.Text = string.Empty;
                LogOn();
                LegaliseRememberedPassword();
            }
        }

        /// <summary>
        /// Sets only the application folder, to the directory of the entry assembly.
        /// </summary>
        private void Convert_COv4_to_COv5()
        {
            // Assembly.Location is the full path of the entry assembly, file name included.
            cMisc.AppFolder= Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
        }
    }
}
