namespace ClinicOffice
{
	/// <summary>The diary's options window, as the diary frame names it. Nothing opens it yet.</summary>
	public class frmDiaryOptions : DevExpress.XtraEditors.XtraForm
	{
	}
}
