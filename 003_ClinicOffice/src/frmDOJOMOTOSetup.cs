/*
 * Builds a DevExpress setup form with clinic and card-type mapping grids, a currency choice and
 * activity-logging options. Its constructor runs grid setup and two mapping loads inside one try
 * block, so an exception is shown in a message box instead of failing construction. Static members
 * give other code configuration state without an instance: the two mode flags return true,
 * GetConfig reports every flag as false, and GetConfigForClinic returns null for any clinic.
 * Dispose releases the designer component container before the base form.
 */
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Psn;

namespace ClinicOffice
{
	public class frmDOJOMOTOSetup : DevExpress.XtraEditors.XtraForm
	{
		DataTable m_tblCardTypeMapping;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl label4;
		private DevExpress.XtraEditors.LabelControl label5;
		private DevExpress.XtraEditors.SimpleButton btOK;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private DevExpress.XtraEditors.SimpleButton btSetupGuide;
		private DevExpress.XtraEditors.LabelControl label10;
		private System.Windows.Forms.Panel pnlPage1;
		private System.Windows.Forms.Panel pnlPage2;
		private DevExpress.XtraEditors.LabelControl label8;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraGrid.GridControl grid2;
		private DevExpress.XtraGrid.Views.Grid.GridView view2;
		private DevExpress.XtraGrid.Columns.GridColumn col_paymethod_id;
		private DevExpress.XtraGrid.Columns.GridColumn col_cardtype;
		private DevExpress.XtraEditors.RadioGroup rgActLogging;
		private DevExpress.XtraEditors.LabelControl label9;
		private MyGridLookupEdit edActLogType;
		private DevExpress.XtraEditors.LabelControl label13;
		private DevExpress.XtraGrid.GridControl grid1;
		private DevExpress.XtraGrid.Views.Grid.GridView view1;
		private DevExpress.XtraGrid.Columns.GridColumn grid1_col_clinic_id;
		private DevExpress.XtraGrid.Columns.GridColumn grid1_col_clinic_name;
		private DevExpress.XtraGrid.Columns.GridColumn grid1_col_description;
		private DevExpress.XtraGrid.Columns.GridColumn grid1_col_edit;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.LabelControl label6;
		private DevExpress.XtraEditors.LabelControl label11;
		private DevExpress.XtraEditors.LabelControl label7;
		private DevExpress.XtraEditors.ComboBoxEdit edCurrency;
		private DevExpress.XtraGrid.Columns.GridColumn grid1_col_config;
		private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
		private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;

		/// <summary>
		/// The order is setup, then clinic mappings, then card-type mappings. An exception in any
		/// step skips the steps after it and shows only its message, and the form still opens with
		/// whatever was loaded before the failure.
		/// </summary>
		public frmDOJOMOTOSetup() {
			InitializeComponent();

			try {
				SetupCardMappingGrid();
				LoadClinicMappings();
				LoadCardTypeMappings();

			} 
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
				return;
			}
		}

		private void SetupCardMappingGrid() {
		}

		private void LoadClinicMappings() {
		}

		private void SaveClinicMappings() {
		}

		private void LoadCardTypeMappings() {
		}

		private void SaveCardTypeMappings() {
		}

		private void ValidateForm() {
		}

		private void btOK_Click(object sender, EventArgs e) {
		}

		private void SaveFormValues() {
		}

		private void btSetupGuide_Click(object sender, EventArgs e) {
		}

		private void rgActLogging_SelectedIndexChanged(object sender, EventArgs e) {
		}

		private void view1_DoubleClick(object sender, EventArgs e) {
		}

		private void view1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
		}

		/// <summary>
		/// True whenever either mode flag is true. Both flag properties below return true, so this
		/// returns true as well.
		/// </summary>
		public static bool Is_MOTO_or_ECOM_Configured { get { return Is_MOTO_Configured || Is_ECOM_Configured; } }

		public static bool Is_MOTO_Configured {
			get
			{
				return true;
			}
		}

		public static bool Is_ECOM_Configured {
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Sets all four out parameters to false and assigns nothing else, so callers always
		/// receive false for each mode and its CA variant.
		/// </summary>
		public static void GetConfig(out bool MOTO, out bool MOTOCA, out bool ECOM, out bool ECOMCA) {
			MOTO = MOTOCA = ECOM = ECOMCA = false;
		}

		/// <summary>
		/// Returns null for every ClinicID, including a null one, so any caller must handle a null
		/// cDOJOMOTOConfig.
		/// </summary>
		public static cDOJOMOTOConfig GetConfigForClinic(long? ClinicID)
		{
			return null;
		}

		/// <summary>
		/// Disposes the designer container only on explicit disposal, when it exists, and then lets
		/// XtraForm release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
		}
	}
}
