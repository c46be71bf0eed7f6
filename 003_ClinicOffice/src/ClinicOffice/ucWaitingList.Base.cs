namespace ClinicOffice
{
	/// <summary>
	/// The waiting list's declaration, so that the diary frame, which holds one, compiles while
	/// ucWaitingList.cs and its designer are out of the build. Those files are the rest of this
	/// partial class.
	/// </summary>
	public partial class ucWaitingList : DevExpress.XtraEditors.XtraUserControl
	{
	}
}
