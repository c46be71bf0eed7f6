using System;

namespace CO_DB
{
    /// <summary>Who made and last changed a record, and when (the mini editors stamp them on saving).</summary>
    public class cRecAttributes
    {
        public DateTime DateCreated;
        public DateTime DateModified;
        public long CreatedUserId;
        public long ModifiedUserId;
    }

    /// <summary>The record members the mini editors (frmMiniEditorBase) call.</summary>
    public partial class cDBBaseRec
    {
        public long Id { get { return ID; } set { ID = value; } }

        public cRecAttributes CurAttributes { get; } = new cRecAttributes();

        /// <summary>Reads the record of its id again.</summary>
        public bool Load() { return Load(ID); }

        /// <summary>The record holds no unsaved changes.</summary>
        public void ClearDBChangedFlag() { Modified = false; }

        /// <summary>True when the record has changes to save.</summary>
        public bool IsSetToSave() { return Modified; }

        /// <summary>Stores the record as a new one (it gets its id).</summary>
        public bool Add()
        {
            ID = 0;
            return SaveRecord();
        }
    }
}
