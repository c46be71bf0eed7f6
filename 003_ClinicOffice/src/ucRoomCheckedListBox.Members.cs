using System;
using System.Collections.Generic;
using System.Linq;

namespace ClinicOffice
{
    /// <summary>The room list's members under the names the block copy (frmBlockCopyAppt) calls them by.</summary>
    public partial class ucRoomCheckedListBox
    {
        public List<long> GetCheckedIDList() { return SelectedIDs; }

        /// <summary>Every listed room's id, in the list's order.</summary>
        public List<long> GetAllIDList()
        {
            return clbRoom.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().Select(i => ((CO_DB.ms_Room)i.Value).ID).ToList();
        }

        public List<long> CheckedIDList { get { return SelectedIDs; } set { SelectedIDs = value; } }

        /// <summary>Hands the checks on to the list's owner, as a change of them does.</summary>
        public void CommitSelection()
        {
            if (OnRoomSelChanged != null)
                OnRoomSelChanged(this, EventArgs.Empty);
        }
    }
}
