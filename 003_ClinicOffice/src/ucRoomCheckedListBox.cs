/*
 * A checked list of rooms from the room service, with select all, unselect and invert helpers and
 * an All Clinics toggle. It raises OnRoomSelChanged when checks change and OnClosePopup on a
 * double click or Enter. RefreshData fetches rooms for the current mode and Clinic_ID, sorts them
 * by name ignoring case, stores them in the cache when one is set, and refills the list. Bulk
 * changes go through BeginUpdate and EndUpdate, a nesting counter that raises OnRoomSelChanged
 * once, at the outermost EndUpdate. Names assigned before any rooms are listed are kept in
 * InvalidNames.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;

using CyreVel.Controls;

// The room service's types are the program's CO_DB classes: a namespace CO would hide COLib.CO from its callers.
using ms_Room = CO_DB.ms_Room;
using ms_RoomInquiry = CO_DB.ms_RoomInquiry;
using DevExpress.XtraEditors;

namespace ClinicOffice {
    public partial class ucRoomCheckedListBox : DevExpress.XtraEditors.XtraUserControl {
        /// <summary>
        /// ShowAll lets the caller pick a clinic and offers All Clinics; CurrentClinic always uses
        /// the office settings' clinic.
        /// </summary>
        public enum eRoomMode {
            ShowAll,
            CurrentClinic
        }
        /// <summary>
        /// Every access uses ?., so when this is null the rooms are fetched from the server on each
        /// refresh.
        /// </summary>
        private cCachedItem m_roomCache = null;
        /// <summary>
        /// Depth of nested BeginUpdate calls; only the outermost EndUpdate can raise
        /// OnRoomSelChanged.
        /// </summary>
        private int m_updateCount = 0;
        private bool m_initialized = false;
        public event EventHandler OnRoomSelChanged;
        public event EventHandler OnClosePopup;

        private eRoomMode m_roomMode = eRoomMode.ShowAll;
        private bool m_showAllClinicsOption = true;
        private long m_clinic_id = 0;
        /// <summary>
        /// Raw pieces of a name list assigned while the list was empty; cleared by the next
        /// assignment made after rooms are listed.
        /// </summary>
        private List<string> m_invalidNames;

        #region Properties
        public eRoomMode RoomMode { get { return m_roomMode; } set { m_roomMode = value; } }
        /// <summary>
        /// True only when the flag is set and the mode is ShowAll.
        /// </summary>
        public bool ShowAllClinicsOption { get { return m_showAllClinicsOption && (m_roomMode == eRoomMode.ShowAll); } set { m_showAllClinicsOption = value; } }
        public long Clinic_ID {
            get {
                // Priority order: All Clinics ticked (when the option applies) returns 0, then
                // CurrentClinic mode returns the office clinic, otherwise the stored id.
                if (ShowAllClinicsOption && cbAllClinics.Checked) {
                    return 0;
                }
                if (m_roomMode == eRoomMode.CurrentClinic) {
                    return cOfficeSettings.OfficeSettings.Clinic_id;
                }
                return m_clinic_id;
            } 
            set {
                if (value == 0) {
                    if (ShowAllClinicsOption) {
                        cbAllClinics.Checked = true;
                    }
                    m_clinic_id = value;
                } else {
                    cbAllClinics.Checked = false;
                    m_clinic_id = value;
                }
                RefreshData();
            }
        }
        #endregion

        #region Public members
        public ucRoomCheckedListBox() {
            InitializeComponent();
        }

        /// <summary>
        /// The cached list is reused only when it exists and the All Clinics tick agrees with
        /// Clinic_ID being 0. Otherwise, in ShowAll mode, id 0 fetches rooms filtered as active
        /// from every clinic and a nonzero id fetches that clinic. CurrentClinic mode fetches the
        /// office clinic. Refilling the list drops every check.
        /// </summary>
        void RefreshData() {
            BeginUpdate();
            try {
                List<ms_Room> roomList = m_roomCache?.GetItem() as List<ms_Room>;
                if ((roomList == null) || (cbAllClinics.Checked != (Clinic_ID == 0))) {
                    List<ms_Room> rooms;

                    // Fetch from the server
                    if (RoomMode == eRoomMode.ShowAll) {
                        if (Clinic_ID == 0) {
                            ms_RoomInquiry inq = new ms_RoomInquiry();
                            inq.ADD_Filter_active(true);
                            rooms = ms_Room.Fetch(inq);
                        } else {
                            rooms = ms_Room.Fetch(new ms_RoomInquiry(Clinic_ID, null, null));
                        }
                    } else {
                        rooms = ms_Room.Fetch(new ms_RoomInquiry(cOfficeSettings.OfficeSettings.Clinic_id, true, null));
                    }
                    rooms.Sort(delegate(ms_Room s1, ms_Room s2) { return string.Compare(s1.Name, s2.Name, true); });

                    m_roomCache?.SetItem(rooms);
                    roomList = rooms;
                }
                clbRoom.Items.Clear();
                foreach (ms_Room r in roomList) {
                    clbRoom.Items.Add(r, r.Name);
                }
            } finally {
                // Suppresses OnRoomSelChanged when the All Clinics option is unavailable, so a
                // reload in CurrentClinic mode raises no event.
                EndUpdate(!ShowAllClinicsOption);
            }
        }

        public int SelectedCount {
            get {
                return clbRoom.CheckedItems.Count;
            }
        }
        /// <summary>
        /// The getter returns IDs in list order. The setter sets each listed room's check to
        /// whether its ID is in value, so unknown IDs are ignored and rooms not in value are
        /// unchecked.
        /// </summary>
        public List<long> SelectedIDs {
            get {
                List<long> list = new List<long>();
                foreach (object obj in clbRoom.CheckedIndices) {
                    list.Add(((ms_Room)(clbRoom.Items[(int)obj].Value)).ID);
                }
                return list;
            }
            set {
                for (int i = 0; i < clbRoom.Items.Count; i++) {
                    ms_Room r = (ms_Room)clbRoom.Items[i].Value;
                    clbRoom.SetItemChecked(i, value.Contains((long)r.ID));
                }

            }
        }

        /// <summary>
        /// Checks only the first room with this id and leaves the other checks as they are; an
        /// unknown id does nothing.
        /// </summary>
        public void SelectRoom(long id) {
            for (int i = 0; i < clbRoom.Items.Count; i++) {
                if (((ms_Room)clbRoom.Items[i].Value).ID == id) {
                    clbRoom.SetItemChecked(i, true);
                    break;
                }
            }
        }
        public void SelectRooms(List<long> ids) {
            foreach (long id in ids) {
                SelectRoom(id);
            }
        }

        public List<string> InvalidNames {
            get { return m_invalidNames; }
        }
        public void ClearInvalidNames() {
            m_invalidNames = null;
        }

        /// <summary>
        /// Joins checked names with ", " and trims the trailing separator, so "A, B, " becomes "A,
        /// B"; with nothing checked it returns "".
        /// </summary>
        public string SelectedRoomNames {
            get {
                string sNames = "";
                foreach (object obj in clbRoom.CheckedIndices) {
                    sNames += ((ms_Room)(clbRoom.Items[(int)obj].Value)).Name + ", ";
                }
                if (sNames.Length >= 2) {
                    return sNames.Substring(0, sNames.Length - 2);
                }
                return sNames;
            }
            // With no rooms listed yet the names are only kept in InvalidNames and the list is left as it is.
            set {
                if (clbRoom.Items.Count == 0) {
                    m_invalidNames = value.Split(new char[] { ',' }).ToList<string>();
                    return;
                } else
                    m_invalidNames = null;

                BeginUpdate();
                try {
                    clbRoom.UnCheckAll();
                    // Matching trims and lowercases each piece, so "Room 1, room 2" checks rooms
                    // named "ROOM 1" and "Room 2"; room names are lowercased but not trimmed.
                    string[] sNames = value.Split(new char[] { ',' });
                    for (int i = 0; i < sNames.Length; i++) {
                        sNames[i] = sNames[i].ToLower().Trim();
                    }
                    for (int i = 0; i < clbRoom.Items.Count; i++) {
                        ms_Room r = (ms_Room)clbRoom.Items[i].Value;
                        foreach (string str in sNames) {
                            if (r.Name.ToLower() == str) {
                                clbRoom.SetItemChecked(i, true);
                                break;
                            }
                        }
                    }

                } finally {
                    EndUpdate();
                }
            }
        }

        private void miSelectAll_Click(object sender, EventArgs e) {
            SelectAll();
        }
        public void SelectAll() {
            BeginUpdate();
            try {
                clbRoom.CheckAll();
            } finally {
                EndUpdate();
            }
        }
        private void miSelectNone_Click(object sender, EventArgs e) {
            SelectNone();
        }
        public void SelectNone() {
            BeginUpdate();
            try {
                clbRoom.UnCheckAll();
            } finally {
                EndUpdate();
            }
        }
        /// <summary>
        /// ItemCheck is detached so neither its All Clinics reset nor its event runs per item.
        /// Checked items are collected, everything is checked, then the collected items are
        /// unchecked, and EndUpdate raises one event. The handler is reattached in finally.
        /// </summary>
        private void miInvertSelection_Click(object sender, EventArgs e) {
            clbRoom.ItemCheck -= new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(clbRoom_ItemCheck);
            try {
                List<DevExpress.XtraEditors.Controls.CheckedListBoxItem> items = new List<DevExpress.XtraEditors.Controls.CheckedListBoxItem>();
                int iCount = 0;
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem checkItem in clbRoom.Items) {
                    if (checkItem.CheckState == CheckState.Checked) {
                        iCount++;
                        items.Add(checkItem);
                    }
                }
                BeginUpdate();
                try {
                    clbRoom.CheckAll();
                    for (int i = 0; i < iCount; i++) {
                        items[i].CheckState = CheckState.Unchecked;
                    }
                } finally {
                    EndUpdate();
                }
            } finally {
                clbRoom.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(clbRoom_ItemCheck);
            }
        }
        #endregion

        #region Private members
        void BeginUpdate() {
            m_updateCount++;
        }

        void EndUpdate() {
            EndUpdate(false);
        }

        /// <summary>
        /// The counter is clamped at 0. The event fires only at the outermost level and when not
        /// suppressed, so Begin, Begin, End, End raises it once.
        /// </summary>
        void EndUpdate(bool SuppressOnChange) {
            m_updateCount--;
            if (m_updateCount < 1) {
                m_updateCount = 0;
                if (OnRoomSelChanged != null && !SuppressOnChange) {
                    OnRoomSelChanged(null, null);
                }
            }
        }
        #endregion

        /// <summary>
        /// A direct check change unticks All Clinics with its handler detached, so the list is not
        /// reloaded. OnRoomSelChanged is then raised at once, whatever the update depth.
        /// </summary>
        private void clbRoom_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
            cbAllClinics.CheckedChanged -= new EventHandler(cbAllClinics_CheckedChanged);
            cbAllClinics.Checked = false;
            cbAllClinics.CheckedChanged += new EventHandler(cbAllClinics_CheckedChanged);

            if (OnRoomSelChanged != null)
                OnRoomSelChanged(null, null);
        }

        private void cbAllClinics_CheckedChanged(object sender, EventArgs e) {
            RefreshData();
        }

        /// <summary>
        /// Double clicks are detected here from shared Singleton state. A click counts as double
        /// when it lands on the same index as the last click and the elapsed time, built from
        /// hours, minutes, seconds and milliseconds, is at most DoubleClickTime; for example, 300
        /// ms against a 500 ms setting. A click off every item resets the stored index to -1.
        /// </summary>
        private void clbRoom_Click(object sender, EventArgs e) {
            DevExpress.XtraEditors.CheckedListBoxControl ctl = (DevExpress.XtraEditors.CheckedListBoxControl)sender;

            decimal constDoubleClickTime = SystemInformation.DoubleClickTime;
            // get the current time
            DateTime evenTime = DateTime.Now;
            int index = ctl.IndexFromPoint(ctl.PointToClient(Control.MousePosition));
            // now see how much time elapsed since the last event
            bool isDoubleClick = false;
            // check for a valid click on an item: MouseMove has some bugs, so check
            if (index >= 0) {
                ctl.SelectedIndex = index;
                if (Singleton.PreviousClickPosition == index) {
                    // it takes two clicks to generate a double click, so we handle the
                    // double-click on even numbered clicks...
                    TimeSpan ts = evenTime - Singleton.LastClickTime;
                    decimal ms = (decimal)ts.Milliseconds +
                            ((decimal)1000 * ((decimal)ts.Seconds +
                            ((decimal)60 * ((decimal)ts.Minutes +
                            ((decimal)60 * ((decimal)ts.Hours))))));
                    isDoubleClick = (ms <= constDoubleClickTime);
                }
                Singleton.LastClickTime = evenTime;
                Singleton.PreviousClickPosition = index;
            } else {
                // we clicked off of an entry... that means no
                // double-clicking...
                Singleton.PreviousClickPosition = -1;
            }
            if (isDoubleClick) {
                if (OnClosePopup is EventHandler) {
                    OnClosePopup(this, e);
                }
            }
        }

        /// <summary>
        /// Enter raises OnClosePopup with the key event arguments.
        /// </summary>
        private void clbRoom_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                if (OnClosePopup is EventHandler) {
                    OnClosePopup(this, e);
                }
            }
        }
    }
}
