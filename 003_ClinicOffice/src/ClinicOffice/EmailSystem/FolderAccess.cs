using System.Linq;

namespace ClinicOffice.EmailSystem
{
    /// <summary>
    /// How access chosen in a folder-access dialog is given: to the chosen staff (explicit) or to
    /// the members of the chosen groups; granted in place of the folder's, added to it, or taken from it.
    /// </summary>
    public enum GroupSecurity
    {
        GrantExplicitAccessTo,
        AddExplicitAccessTo,
        RevokeExplicitAccessFrom,
        GrantAccessToMembers,
        AddAccessToMembers,
        RevokeAccessFromMembers
    }

    /// <summary>The staff a folder-access change names, and how it is given.</summary>
    public class FolderAccess
    {
        public FolderAccess(long[] StaffIDs, GroupSecurity Mode)
        {
            this.StaffIDs = StaffIDs;
            this.Mode = Mode;
        }

        public long[] StaffIDs { get; }
        public GroupSecurity Mode { get; }

        /// <summary>The folder's staff after this change.</summary>
        public long[] ApplyTo(long[] Current)
        {
            switch (Mode)
            {
                case GroupSecurity.AddExplicitAccessTo:
                case GroupSecurity.AddAccessToMembers:
                    return Current.Union(StaffIDs).ToArray();
                case GroupSecurity.RevokeExplicitAccessFrom:
                case GroupSecurity.RevokeAccessFromMembers:
                    return Current.Except(StaffIDs).ToArray();
                default:
                    return StaffIDs.Distinct().ToArray();
            }
        }
    }
}
