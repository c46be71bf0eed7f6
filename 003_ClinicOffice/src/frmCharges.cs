/*
 * A DevExpress form that holds a ucCharges control above a status strip, with one set-up call
 * taking a person id and a flag, and another taking an appointment id, a person id and optional
 * staff and clinic ids.
 */
namespace ClinicOffice
{
	using System;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;

	// Class declarations

	public class frmCharges : DevExpress.XtraEditors.XtraForm
	{
		// Fields and constants
		private System.ComponentModel.IContainer components;
		private ucCharges ucCharges1;
		private System.Windows.Forms.StatusStrip statusStrip1;

		// Methods

		public frmCharges()
		{
		}
		
		private void frmCharges_Shown(object sender, System.EventArgs e)
		{
		}

		private void frmCharges_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}

		public void SetupForAccount(long per_id, bool AllowChangeAccount)
		{
		}

		public void SetupForApp(long app_id, long per_id, long? staff_id, long? clinic_id)
		{
		}
		
		/// <summary>
		/// Disposes the designer container only on an explicit dispose, not from the finalizer;
		/// base.Dispose runs on both paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer Auto-gen

		private void InitializeComponent()
		{
		}

		#endregion
	}
}
