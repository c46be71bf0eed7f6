/*
 * Shows a checked list of rooms loaded from the database through a room cache, for one clinic or
 * for all clinics. Callers read and set the checked rooms either by ID or as comma-separated
 * names. m_updateCount batches changes, and BeginUpdate/EndUpdate pairs can nest. RefreshData does
 * nothing while the count is above zero, or before the constructor's first EndUpdate sets
 * m_initialized. OnRoomSelChanged is raised when the outermost EndUpdate closes, unless that close
 * suppresses it. Names that cannot all be ticked in one clinic's list make the control switch to
 * all clinics and retry once; names still unmatched are kept in InvalidNames.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using CDBN;
using CDBNETCL;
using DevExpress.XtraEditors.Controls;

namespace ClinicOffice
{
    public partial class ucRoomCheckedListBox : DevExpress.XtraEditors.XtraUserControl
    {

        /// <summary>
        /// Holds the room rows; RefreshData gives it a new connection and new SQL each time before
        /// updating it.
        /// </summary>
        cCachedItem m_roomCache;

        public enum eRoomMode
        {
            ShowAll,
            CurrentClinic
        }

        public ucRoomCheckedListBox()
        {
            InitializeComponent();
            m_roomMode = eRoomMode.ShowAll;
            m_showAllClinicsOption = false;
            // This empty Begin/End pair brings the count back to zero and sets m_initialized
            // without raising OnRoomSelChanged. Until it runs, RefreshData exits at once.
            BeginUpdate();


            EndUpdate(true);
        }

        int m_updateCount;
        bool m_initialized;
        /// <summary>
        /// Rebuilds the list from the database. Items are added unchecked, so all earlier checks
        /// are lost.
        /// </summary>
        private void RefreshData()
        {
            if (m_updateCount == 0 && m_initialized)
            {
                long clinic_id = 0;

                // CurrentClinic always uses m_clinic_id. ShowAll passes 0 when All Clinics is
                // ticked and m_clinic_id otherwise. Example: in ShowAll with clinic 4, unticked
                // gives 4 and ticked gives 0.
                if (m_roomMode == eRoomMode.CurrentClinic) clinic_id = m_clinic_id;
                else if (m_roomMode == eRoomMode.ShowAll)
                {
                    if (cbAllClinics.Checked) clinic_id = 0;
                    else clinic_id = m_clinic_id;

                }

                cDBConnection conn = new cDBConnection(PortableDatabase.GetInstance());

                m_roomCache.SetDB(conn);
                m_roomCache.SetSQL(cRoom.GetRoomListCBSQL(clinic_id, CDL.CDL_ClinicOffice));
                m_roomCache.Update(true);

                // The rebuild is closed with the event suppressed, so reloading the list never
                // raises OnRoomSelChanged.
                BeginUpdate();

                clbRoom.Items.Clear();
                clbRoom.ValueMember = "room_id";
                clbRoom.DisplayMember = "room_name";

                foreach (cRoomListItem item in m_roomCache)
                {
                    CheckedListBoxItem clbitem = clbRoom.Items.Add();
                    clbitem.Description = item.Name;
                    // Value holds the room ID; the ID lookups below read it back by parsing
                    // Value.ToString().
                    clbitem.Value = item.ID;
                }
                EndUpdate(true);
            }
        }

        private void cbAllClinics_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void clbRoom_Click(object sender, EventArgs e)
        {
            // A click in this handler only checks the selected item; it never unchecks it.
            if (clbRoom.SelectedItem != null)
            {
                CheckedListBoxItem item = clbRoom.SelectedItem as CheckedListBoxItem;
                item.CheckState = CheckState.Checked;
            }
        }

        private void clbRoom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && clbRoom.SelectedItem != null)
            {
                CheckedListBoxItem item = clbRoom.SelectedItem as CheckedListBoxItem;
                // Space toggles the item; an indeterminate item becomes checked.
                item.CheckState = (item.CheckState == CheckState.Unchecked) ? CheckState.Checked : CheckState.Unchecked;
            }
            // Every key is marked handled, not only Space.
            e.Handled = true;
        }

        eRoomMode m_roomMode;
        bool m_showAllClinicsOption;
        long m_clinic_id;

        public eRoomMode RoomMode
        {
            set
            {
                if (m_roomMode != value)
                {
                    m_roomMode = value;
                    // A new mode hides the All Clinics option and reloads the list; assigning the
                    // current mode does nothing.
                    ShowAllClinicsOption = false;
                    RefreshData();
                }
            }
            get
            {
                return m_roomMode;
            }
        }

        public bool ShowAllClinicsOption
        {
            // Only visibility follows the flag. The box keeps its ticked state, so a hidden but
            // ticked box still makes ShowAll load all clinics.
            set { cbAllClinics.Visible = m_showAllClinicsOption = value; }
            get { return m_showAllClinicsOption; }
        }

        public long Clinic_ID
        {
            set {
                if (m_clinic_id != value)
                {
                    m_clinic_id = value;
                    // In ShowAll mode with all clinics shown, a new clinic does not change the list.
                    if (m_roomMode == eRoomMode.CurrentClinic || !cbAllClinics.Checked)
                        RefreshData();
                }
            }
            get { return m_clinic_id; }
        }

        public int SelectedCount
        {
           get
            {
                // Counts only Checked items; indeterminate ones are not counted.
                int ret = 0;
                for (int i=0; i<clbRoom.ItemCount; i++)
                {
                    if (clbRoom.Items[i].CheckState == CheckState.Checked) ret++;
                }
                return ret;
            }
        }

        public List<long> SelectedIDs
        {
            get
            {
                List<long> ret = new List<long>();
                for (int i = 0; i < clbRoom.ItemCount; i++)
                {
                    if (clbRoom.Items[i].CheckState == CheckState.Checked) ret.Add(long.Parse(clbRoom.Items[i].Value.ToString()));
                }
                return ret;
            }
            set
            {
                // The setter only adds checks. Rooms already checked stay checked, unknown IDs are
                // skipped, and the event is raised once at the end when this is the outermost
                // update.
                BeginUpdate();
                foreach (long ID in value)
                {
                    foreach (CheckedListBoxItem item in clbRoom.Items)
                    {
                        if (ID == long.Parse(item.Value.ToString()))
                        {
                            item.CheckState = CheckState.Checked;
                            break;
                        }
                    }
                }
                EndUpdate();
            }
        }

        public void SelectRoom(long id)
        {
            // An empty list is loaded first. RefreshData does nothing inside an update or before
            // initialization, so the list can stay empty and no room gets ticked.
            if (clbRoom.ItemCount == 0)
            {
                RefreshData();
            }
            foreach (CheckedListBoxItem item in clbRoom.Items)
            {
                if (id == long.Parse(item.Value.ToString()))
                {
                    item.CheckState = CheckState.Checked;
                    break;
                }
            }
        }

        public void SelectRooms(List<long> ids)
        {
            if (clbRoom.ItemCount == 0)
            {
                RefreshData();
            }
            BeginUpdate();


            // Unlike SelectRoom, there is no break, so every item with a matching ID is checked.
            foreach (long ID in ids)
            {
                foreach (CheckedListBoxItem item in clbRoom.Items)
                {
                    if (ID == long.Parse(item.Value.ToString()))
                    {
                        item.CheckState = CheckState.Checked;
                    }
                }
            }
            EndUpdate();
        }

        /// <summary>
        /// The names from the last assignment to SelectedRoomNames that could not all be ticked. It
        /// is null until the first such case, is not reset by a later successful assignment, and is
        /// emptied only by ClearInvalidNames.
        /// </summary>
        List<string> m_invalidNames;

        public List<string> InvalidNames { get {return m_invalidNames; } }

        public void ClearInvalidNames()
        {
            if (m_invalidNames != null) InvalidNames.Clear();
        }

        /// <summary>
        /// Returns true when a name in the list matches no checked item, either because it matches
        /// no item at all or only an unchecked one.
        /// </summary>
        private bool NamesContainInvalid_OrUnselectd(List<string> names)
        {
            // Names are compared ignoring case under the current culture; an empty list gives
            // false. Example: with only "Room A" checked, ["room a"] gives false and ["Room A",
            // "Room B"] gives true.
            bool bAnyInvalid = false;
            foreach (string name in names)
            {
                bool bFound = false;
                for (int i = 0; i < clbRoom.ItemCount; i++)
                {
                    if (clbRoom.Items[i].CheckState == CheckState.Checked &&
                        String.Compare(clbRoom.Items[i].Description, name, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    bAnyInvalid = true;
                    break;
                }
            }
            return bAnyInvalid;
        }

        public string SelectedRoomNames
        {
            get
            {
                // Joins the checked descriptions in list order with ", ", for example "Room 1,
                // Room 3". With nothing checked it returns "".
                StringBuilder sb = new StringBuilder();
                bool bComma = false;
                for (int i = 0; i < clbRoom.ItemCount; i++)
                {
                    if (clbRoom.Items[i].CheckState == CheckState.Checked)
                    {
                        if (bComma)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(clbRoom.Items[i].Description);
                        bComma = true;
                    }
                }
                return sb.ToString();
            }
            set
            {
                // A null or empty value leaves the checks as they are; this setter never unchecks
                // anything.
                if (value == null) return;
                if (value.Length == 0) return;
             
                // first make a list with trimmed names
                List<string> names = value.Split(',').Select(p => p.Trim()).ToList();

                BeginUpdate();

                // remove the garbage from the header
                if (names[0].ToUpper().StartsWith("RO:"))
                {
                        // Example: "RO: Room 1, Room 2" splits into ["RO: Room 1", "Room 2"] and
                        // becomes ["Room 1", "Room 2"]. A first entry that is "RO:" alone is
                        // dropped.
                        string new_ns = names[0].Remove(0, 3).Trim();
                        if (new_ns != "")  // if there are also room names
                            names[0] = new_ns;
                        else
                            names.RemoveAt(0);
                }

                // Each name ticks the first item whose description matches it, ignoring case.
                // Names that match nothing are skipped here and caught by the check below.
                foreach (string name in names)
                {
                    foreach (CheckedListBoxItem item in clbRoom.Items)
                    {
                        if (String.Compare(item.Description, name, StringComparison.CurrentCultureIgnoreCase) == 0)
                        {
                            item.CheckState = CheckState.Checked;
                            break;
                        }
                    }
                }

                // True when any name is missing from the list or matches only an unchecked item.
                if (NamesContainInvalid_OrUnselectd(names))
                {
                    // check if we are in showall already
                    if (m_roomMode == eRoomMode.ShowAll)
                    {
                        if (!cbAllClinics.Checked)
                        {
                            // Ticking the checkbox raises CheckedChanged, which calls RefreshData.
                            // This update is closed first so that refresh loads all clinics, and
                            // the names are then applied again to the new list.
                            EndUpdate(true);
                            cbAllClinics.Checked = true;
                            // On this second call the box is already ticked, so the setter cannot
                            // recurse again. Checks made by the first pass were lost in the
                            // rebuild and are applied again here.
                            SelectedRoomNames = value;
                            return;
                        }
                    }

                    // check if still not all there
                    if (NamesContainInvalid_OrUnselectd(names))
                    {
                        // Stores the whole name list, including the names that did match.
                        m_invalidNames = names;
                    }
                }
            
                EndUpdate();
            }
        }

        private void miSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        public void SelectAll()
        {
            BeginUpdate();
            for (int i = 0; i < clbRoom.ItemCount; i++)
            {
                    clbRoom.Items[i].CheckState = CheckState.Checked;
            }
            EndUpdate();
        }


        private void miSelectNone_Click(object sender, EventArgs e)
        {
            SelectNone();
        }

        public void SelectNone()
        {
            BeginUpdate();
            for (int i = 0; i < clbRoom.ItemCount; i++)
            {
                clbRoom.Items[i].CheckState = CheckState.Unchecked;
            }
            EndUpdate();

        }

        private void miInvertSelection_Click(object sender, EventArgs e)
        {
            BeginUpdate();
            for (int i = 0; i < clbRoom.ItemCount; i++)
            {
                // Indeterminate items are left as they are.
                switch (clbRoom.Items[i].CheckState)
                {
                    case CheckState.Checked:
                        clbRoom.Items[i].CheckState = CheckState.Unchecked;
                        break;
                    case CheckState.Unchecked:
                        clbRoom.Items[i].CheckState = CheckState.Checked;
                        break;
                }
            }
            EndUpdate();
        }

        private void BeginUpdate()
        {
            m_updateCount++;
        }

        private void EndUpdate()
        {
            EndUpdate(false);
        }

        private void EndUpdate(bool SuppressOnChange)
        {
            // The count never drops below zero. Example: two BeginUpdate calls then one EndUpdate
            // leaves 1 and raises nothing; the next EndUpdate reaches 0 and raises the event.
            if (m_updateCount > 0) m_updateCount--;

            if (m_updateCount == 0)
            {
                // Reaching zero marks the control initialized; from then on, RefreshData can load
                // the list.
                m_initialized = true;
                if (OnRoomSelChanged != null)
                {
                    if (!SuppressOnChange) OnRoomSelChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler OnRoomSelChanged;
        public event EventHandler OnClosePopup;

        private void clbRoom_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Raised for each item change without checking m_updateCount, so a batch such as
            // SelectAll can raise it per item as well as once at EndUpdate. Indeterminate states
            // are ignored.
            if (OnRoomSelChanged != null && e.State != CheckState.Indeterminate)
            {
                OnRoomSelChanged(this, new EventArgs());
            }
        }

    }
}
