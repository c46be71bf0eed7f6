namespace ClinicOffice
{
	/// <summary>The diary's search window, as the diary frame names it. Nothing opens it yet.</summary>
	public class frmDiarySearch : DevExpress.XtraEditors.XtraForm
	{
	}
}
