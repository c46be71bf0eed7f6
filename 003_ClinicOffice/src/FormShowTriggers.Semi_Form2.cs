using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenleVo;
using ClinicOffice.Base;
using CO_DLL.Contracts;
using PARENT.TRIGGERS;

using fdapmDAL;
using DevExpress.Utils.Serializing;

namespace ClinicOffice
{
    /// <summary>
    /// Connects the generic category manager form to staff team storage: create, rename, delete and
    /// membership.
    /// </summary>
    public static class cMembership_StaffTeams
    {
        #region Operations

        #region ShowForm
        /// <summary>
        /// The handlers are attached before ShowDialog so every action goes through them. The form
        /// is disposed even if a handler throws.
        /// </summary>
        public static void ShowForm(Form Parent)
        {
            frmManageCategories_generic frm = new frmManageCategories_generic(LocalLookups.PERS_MANAGE_TEAMS);

            frm.OnNewCategory += frm_OnNewGroup;
            frm.OnRenameCategory += frm_OnRenameGroup;
            frm.OnDeleteCategory += frm_OnDeleteGroup;
            frm.OnLoadCategoryMembership += frm_OnLoadGroupMembership;
            frm.OnSaveCategoryMembership += frm_OnSaveGroupMembership;

            try
            {
                frm.ShowDialog(Parent);
            }
            finally
            {
                frm.Dispose();
            }
        }
        #endregion

        #region frm_OnNewGroup
        /// <summary>
        /// The id returned by Insert is passed back so the form can track the new team.
        /// </summary>
        private static void frm_OnNewGroup(object sender, string NewGroupName, out long NewID)
        {
            // add a new team with the provided name
            var retval = cIocContainers.CollectionContainer.GetInstance<IDAPM_PeopleContainer>().teams.Insert(NewGroupName);

            // set the new ID
            NewID = retval;
        }
        #endregion

        #region frm_OnRenameGroup
        private static void frm_OnRenameGroup(object sender, long GroupID, string NewGroupName)
        {
            // rename the team
            cIocContainers.CollectionContainer.GetInstance<IDAPM_PeopleContainer>().teams.Update(GroupID, NewGroupName);
        }
        #endregion

        #region frm_OnDeleteGroup
        private static void frm_OnDeleteGroup(object sender, long GroupID)
        {
            // remove the team
            cIocContainers.CollectionContainer.GetInstance<IDAPM_PeopleContainer>().teams.Delete(GroupID);
        }
        #endregion

        #region frm_OnLoadGroupMembership
        /// <summary>
        /// Clearing first stops ticks from the previously viewed team from carrying over.
        /// </summary>
        private static void frm_OnLoadGroupMembership(object sender, long GroupID)
        {
            // retrieve the selected team's view (list of person ids)
            var members = cIocContainers.CollectionContainer.GetInstance<IDAPM_PeopleContainer>().teams[GroupID].Members_vw;
            
            // clear the current selections on the form
            ((frmManageCategories_generic)sender).ClearSelection();

            // for each participant passed back to us, set them as selected on the form
            foreach (LabelledItem<long> userNv in members)
            {
                ((frmManageCategories_generic)sender).SetSelectedID(userNv.id);
            }
        }
        #endregion

        #region frm_OnSaveGroupMembership
        /// <summary>
        /// Syncs the team with the form by diff, leaving unchanged members untouched. For example,
        /// stored {1,2,3} and selected {2,3,4} adds 4 and removes 1.
        /// </summary>
        private static void frm_OnSaveGroupMembership(object sender, long GroupID, string GroupName)
        {
            // given a team id, determine the current participants from the db
            List<long> persistedMembers = cIocContainers.CollectionContainer.GetInstance<IDAPM_PeopleContainer>().teams[GroupID].Members_LIST;

            // obtain the ids of the people selected in the form
            List<long> thickMembers = ((frmManageCategories_generic)sender).CollectSelectedIDs();

            // create a new list of items that need to be added to the team - in the form they are selected, but are not participants
            var newMembers = thickMembers.Except(persistedMembers).ToList();

            // keep only the participants that are no longer selected in the form
            persistedMembers.RemoveAll(ID => thickMembers.Contains(ID));

            // remove association from those people that are in the DB but not selected in the form
            foreach (long ID in persistedMembers)
            {
                cIocContainers.CollectionContainer.GetInstance<IDAPM_PeopleContainer>().teams[GroupID][ID].Delete();
            }

            // add people that are selected in the form but don't currently have membership
            foreach (long ID in newMembers)
            {
                cIocContainers.CollectionContainer.GetInstance<IDAPM_PeopleContainer>().teams[GroupID].Members.Insert(ID);
            }
        }
        #endregion

        #endregion
    }
}
