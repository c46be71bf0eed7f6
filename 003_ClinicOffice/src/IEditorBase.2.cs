/*
 * Record editors report their editor type, record type and unsaved state, and they create, load or
 * save records keyed by a long id.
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
        bool ForceClose { get; set; }

        void NewRecord();
        void LoadRecord(long id);
        void SaveRecord();
        void ExecuteCommand(object CommandObj);
        void SetupValuesFromString(string Values);
    }
}
