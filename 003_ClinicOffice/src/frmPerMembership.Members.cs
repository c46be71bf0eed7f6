using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    // Members frmPerMembership calls and the first commit does not hold.
    public partial class frmPerMembership
    {
        /// <summary>Set while a group's members load: every control is disabled.</summary>
        private bool m_updating;
        private string m_loadedGroupName;
        private long m_loadedGroupID = -1;

        /// <summary>The groups listed, for the copy dialog.</summary>
        internal IEnumerable<ImageListBoxItem> Groups { get { return lbxGroups.Items; } }

        private void MarkAsModified()
        {
            m_isModified = true;
            UpdateControls();
        }

        /// <summary>The group picked in the list: the changed members of the group shown before are saved, then the new group's are loaded.</summary>
        private void ChooseNewGroup()
        {
            int ret;
            if (m_isModified && m_loadedGroupID != -1 && m_onSaveGroupMembership != null)
            {
                ret = m_onSaveGroupMembership(m_loadedGroupName, m_loadedGroupID);
                if (ret != 0)
                    MessageBox.Show(this, cErrorRes.ErrorCodeString(ret));
            }
            ImageListBoxItem itm = (ImageListBoxItem)lbxGroups.SelectedItem;
            m_updating = true;
            UpdateControls();
            try
            {
                ret = m_onLoadGroupMembership == null ? 0 : m_onLoadGroupMembership(itm.Description, (Int64)itm.Tag);
            }
            finally
            {
                m_updating = false;
            }
            m_isModified = false;
            m_loadedGroupName = itm.Description;
            m_loadedGroupID = (Int64)itm.Tag;
            UpdateControls();
            if (ret != 0)
                MessageBox.Show(this, cErrorRes.ErrorCodeString(ret));
        }
    }
}
