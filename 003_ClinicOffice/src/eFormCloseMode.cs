namespace ClinicOffice
{
	/// <summary>
	/// The mode used by the form when closing.
	/// </summary>
	public enum eFormCloseMode { AskToSave, AlwaysSave, AlwaysCancel,
		/// <summary>Why a mini editor closed: its OK, Cancel or Delete button.</summary>
		fmOK, fmCancel, fmDelete }
}
