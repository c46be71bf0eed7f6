namespace ObvaNex
{
	/// <summary>
	/// The recalls panel's declaration, so that the diary frame, which holds one, compiles while
	/// ObvaNex/ucRecalls.cs is out of the build.
	/// </summary>
	public partial class ucRecalls : DevExpress.XtraEditors.XtraUserControl
	{
	}
}
