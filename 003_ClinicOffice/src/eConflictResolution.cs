/*
 * proceed shares 0 with None; conflict, saveViewChanged and MinstrelChanged continue at 4 after
 * Cancel.
 */
namespace ClinicOffice
{
	public enum eConflictResolution { None = 0, Overwrite, AbandonMyChanges, Cancel,
		proceed = None, conflict = 4, saveViewChanged = 5, MinstrelChanged = 6 }
}
