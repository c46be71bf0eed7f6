/*
 * Declares saving, checking and removing pins, each keyed by record type and record ID.
 */
namespace CO_Plugin
{
    public interface IPinManager
    {
        void SavePin(short RecordType, long Record_ID, string Description);
        bool IsPinned(short RecordType, long Record_ID);
        void RemovePin(short RecordType, long Record_ID);
    }
}
