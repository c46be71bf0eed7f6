/*
 * Shows a signature pad and hands back the captured image. The capture control is created and
 * initialized only in Shown, so ResetForInput does nothing before the form appears. When the pad's
 * OK is clicked with a blank signature, the user is prompted and the pad is cleared. Otherwise the
 * image is kept in SignatureImage, the pad is reset, DialogResult is set to OK and OnOKClicked is
 * raised. Cancel sets DialogResult to Cancel, raises OnCancelClicked and, when RegistryName is
 * set, stores the form's bounds in the registry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DraraTix;

using TalleZa;

namespace ClinicOffice
{
	/// <summary>
	/// Summary description for frmSignatureCapture.
	/// </summary>
	public partial class frmSignatureCapture : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private ucCaptureSignature wacomSignature;
		private Bitmap signature;

		public string RegistryName { get; set; }

		public frmSignatureCapture()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public Bitmap SignatureImage
		{
			get
			{
				return signature;
			}
		}


		public void ResetForInput()
		{
			if ( wacomSignature != null )
			{
				wacomSignature.ResetForInput();
			}
			return;
		}
		
		private void frmSignatureCapture_Shown(object sender, System.EventArgs e)
		{
			wacomSignature = new ucCaptureSignature();
			wacomSignature.OnOKClicked += OK_Clicked;
			wacomSignature.OnCancelClicked += Cancel_Clicked;
			this.Controls.Add(wacomSignature);
			wacomSignature.Initialize();
			return;
		}

		public System.EventHandler OnOKClicked;
		
		private void OK_Clicked(object sender, System.EventArgs e)
		{
			wacomSignature.ClearScreen();

			if ( wacomSignature.IsBlank )
			{
				PSRes.mboxprompt(this, PSRes.SYS_OOPSCLICKDONEBEFORESIGNING, PSRes.GUI_SIGN);
				wacomSignature.ResetForInput();
				return;
			}

			// The image is taken before the pad is reset for the next signature.
			signature = wacomSignature.SignatureImage;
			wacomSignature.ResetForInput();

			this.DialogResult = DialogResult.OK;
			if ( OnOKClicked != null )
				OnOKClicked(this,new EventArgs());
			return;
		}
		
		public System.EventHandler OnCancelClicked;
		
		private void Cancel_Clicked(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			if ( OnCancelClicked  != null )
				OnCancelClicked(this,new EventArgs());
			if ( RegistryName != null )
			{
				SaveFrmBounds(this.Bounds);
			}
			return;
		}

		/// <summary>
		/// Writes "X,Y,Width,Height" under HKCU\Software\&lt;product&gt;\&lt;RegistryName&gt;,
		/// creating the subkey if it is missing; for example, bounds (10, 20, 500, 250) become
		/// "10,20,500,250".
		/// </summary>
		private void SaveFrmBounds(Rectangle bounds)
		{
			using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\" + Application.ProductName + @"\" + RegistryName))
				key.SetValue("Bounds", bounds.X + "," + bounds.Y + "," + bounds.Width + "," + bounds.Height);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// frmSignatureCapture
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(500, 250);
			this.Name = "frmSignatureCapture";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Signature";
			this.Shown += new System.EventHandler(this.frmSignatureCapture_Shown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
