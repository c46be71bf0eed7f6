namespace ClinicOffice
{
	/// <summary>
	/// The diary frame's declaration, so that frmMain, which finds and returns the diary frame,
	/// compiles while ucDiaryFrame.cs and ucDiaryFrame.Designer.cs are out of the build. Those
	/// files are the rest of this partial class.
	/// </summary>
	public partial class ucDiaryFrame : ucFrameBase, IScriptable
	{
	}
}
