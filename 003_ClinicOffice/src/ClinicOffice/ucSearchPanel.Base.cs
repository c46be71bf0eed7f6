namespace ClinicOffice
{
	/// <summary>
	/// The search panel's declaration, so that frmMain, which holds one, compiles while
	/// ucSearchPanel.cs and ucSearchPanel.Designer.cs are out of the build. Those files are the
	/// rest of this partial class.
	/// </summary>
	public partial class ucSearchPanel : DevExpress.XtraEditors.XtraUserControl
	{
	}
}
