/*
 * The contract a record editor exposes: what it edits, whether it has unsaved changes, and its
 * new, load, save and close operations.
 */
namespace ClinicOffice
{
	public interface IEditorBase
	{
		eEditorType EditorType { get; }
		bool DataChanged { get; }
		long id { get; }
		eRecordType RecordType { get; }
		string CurrentRecordDesc { get; }
		/// <summary>
		/// aFormCloseMode says whether to ask, save or discard before closing.
		/// </summary>
		void MyClose(eFormCloseMode aFormCloseMode);
		void NewRecord();
		void LoadRecord(long id);
		void SaveRecord();
		void ExecuteCommand(object CommandObj);
		void SetupValuesFromString(string Values);
	}
}
