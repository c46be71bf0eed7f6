namespace ClinicOffice
{
    /// <summary>
    /// The system's file-type icons for a list of files. The documents page (ucDocsAndFiles) keeps one; its list
    /// shows no icons here (the system image list is Windows'), so it has no members.
    /// </summary>
    public class SysImageListHelper { }
}
