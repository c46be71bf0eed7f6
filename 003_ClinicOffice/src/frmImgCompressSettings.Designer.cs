using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ZenleVo;

namespace ClinicOffice
{
	public partial class frmImgCompressSettings : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImgCompressSettings));
            this.panel3 = new System.Windows.Forms.Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.rangeTrackBarControl1 = new DevExpress.XtraEditors.RangeTrackBarControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lbSmall = new DevExpress.XtraEditors.LabelControl();
            this.lbMedium = new DevExpress.XtraEditors.LabelControl();
            this.lbLarge = new DevExpress.XtraEditors.LabelControl();
            this.lbResetToDefault = new DraraTix.TransLinkLabel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.edMinJPEGQuality = new DevExpress.XtraEditors.SpinEdit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edMinJPEGQuality.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel3.Controls.Add(this.btOK);
            this.panel3.Controls.Add(this.btCancel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 214);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(595, 34);
            this.panel3.TabIndex = 7;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(321, 3);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(82, 28);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(409, 3);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(82, 28);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "Cancel";
            // 
            // rangeTrackBarControl1
            // 
            this.rangeTrackBarControl1.EditValue = new DevExpress.XtraEditors.Repository.TrackBarRange(500, 2000);
            this.rangeTrackBarControl1.Location = new System.Drawing.Point(12, 84);
            this.rangeTrackBarControl1.Name = "rangeTrackBarControl1";
            this.rangeTrackBarControl1.Properties.Maximum = 6000;
            this.rangeTrackBarControl1.Properties.Middle = 2000;
            this.rangeTrackBarControl1.Properties.Minimum = 10;
            this.rangeTrackBarControl1.Properties.SelectionMinimum = 500;
            this.rangeTrackBarControl1.Properties.ShowLabels = true;
            this.rangeTrackBarControl1.Properties.ShowLargeTicks = true;
            this.rangeTrackBarControl1.Properties.ShowSmallTicks = true;
            this.rangeTrackBarControl1.Size = new System.Drawing.Size(539, 45);
            this.rangeTrackBarControl1.TabIndex = 8;
            this.rangeTrackBarControl1.EditValueChanged += new System.EventHandler(this.rangeTrackBarControl1_EditValueChanged);
            // 
            // label3
            // 
            this.label3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(490, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "2000K";
            // 
            // label2
            // 
            this.label2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(252, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "500K";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 32);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(539, 28);
            this.labelControl4.TabIndex = 15;
            this.labelControl4.Text = resources.GetString("labelControl4.Text");
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 167);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(152, 13);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "Minimum JPEG quality setting:";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Location = new System.Drawing.Point(71, 133);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(35, 13);
            this.labelControl2.TabIndex = 18;
            this.labelControl2.Text = "SMALL";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl3.Location = new System.Drawing.Point(302, 133);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(47, 13);
            this.labelControl3.TabIndex = 19;
            this.labelControl3.Text = "MEDIUM";
            // 
            // lbSmall
            // 
            this.lbSmall.Appearance.ForeColor = System.Drawing.Color.Wheat;
            this.lbSmall.Location = new System.Drawing.Point(71, 147);
            this.lbSmall.Name = "lbSmall";
            this.lbSmall.Size = new System.Drawing.Size(20, 13);
            this.lbSmall.TabIndex = 22;
            this.lbSmall.Text = "(0K)";
            // 
            // lbMedium
            // 
            this.lbMedium.Appearance.ForeColor = System.Drawing.Color.Wheat;
            this.lbMedium.Location = new System.Drawing.Point(302, 147);
            this.lbMedium.Name = "lbMedium";
            this.lbMedium.Size = new System.Drawing.Size(20, 13);
            this.lbMedium.TabIndex = 24;
            this.lbMedium.Text = "(0K)";
            // 
            // lbLarge
            // 
            this.lbLarge.Appearance.ForeColor = System.Drawing.Color.Wheat;
            this.lbLarge.Location = new System.Drawing.Point(479, 147);
            this.lbLarge.Name = "lbLarge";
            this.lbLarge.Size = new System.Drawing.Size(43, 13);
            this.lbLarge.TabIndex = 26;
            this.lbLarge.Text = "anything";
            // 
            // lbResetToDefault
            // 
            this.lbResetToDefault.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
            this.lbResetToDefault.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lbResetToDefault.Appearance.Options.UseFont = true;
            this.lbResetToDefault.Appearance.Options.UseForeColor = true;
            this.lbResetToDefault.Location = new System.Drawing.Point(6, 190);
            this.lbResetToDefault.Name = "lbResetToDefault";
            this.lbResetToDefault.Size = new System.Drawing.Size(87, 15);
            this.lbResetToDefault.TabIndex = 27;
            this.lbResetToDefault.TabStop = true;
            this.lbResetToDefault.Text = "Reset to default";
            this.lbResetToDefault.Click += new System.EventHandler(this.lbResetToDefault_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(7, 9);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(145, 13);
            this.labelControl5.TabIndex = 28;
            this.labelControl5.Text = "Images compression settings:";
            // 
            // edMinJPEGQuality
            // 
            this.edMinJPEGQuality.EditValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.edMinJPEGQuality.Location = new System.Drawing.Point(172, 165);
            this.edMinJPEGQuality.Name = "edMinJPEGQuality";
            this.edMinJPEGQuality.Properties.IsFloatValue = false;
            this.edMinJPEGQuality.Properties.Mask.EditMask = "n0";
            this.edMinJPEGQuality.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.edMinJPEGQuality.Properties.MinValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.edMinJPEGQuality.Size = new System.Drawing.Size(51, 20);
            this.edMinJPEGQuality.TabIndex = 29;
            // 
            // frmImgCompressSettings
            // 
            this.ClientSize = new System.Drawing.Size(595, 248);
            this.Controls.Add(this.edMinJPEGQuality);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.lbResetToDefault);
            this.Controls.Add(this.lbLarge);
            this.Controls.Add(this.lbMedium);
            this.Controls.Add(this.lbSmall);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rangeTrackBarControl1);
            this.Controls.Add(this.panel3);
            this.LookAndFeel.SkinName = "Caramel";
            this.Text = "Image Compression Settings";
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edMinJPEGQuality.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

		private System.Windows.Forms.Panel panel3;
		private DevExpress.XtraEditors.SimpleButton btOK;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private DevExpress.XtraEditors.RangeTrackBarControl rangeTrackBarControl1;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl lbSmall;
		private DevExpress.XtraEditors.LabelControl lbMedium;
		private DevExpress.XtraEditors.LabelControl lbLarge;
		private DraraTix.TransLinkLabel lbResetToDefault;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.SpinEdit edMinJPEGQuality;
	}
}
