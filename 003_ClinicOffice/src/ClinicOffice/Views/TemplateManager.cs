namespace ClinicOffice.Views.Tertiary
{
    /// <summary>The message templates' callbacks that an editor (ucSMSEditor2) raises to its host.</summary>
    public static class TemplateManager
    {
        /// <summary>A template was chosen; its text.</summary>
        public delegate void del_OnLoadTemplate(string Template);
        /// <summary>Save the editor's text as a template: whether it was saved, and under what name.</summary>
        public delegate (bool success, string newtemplatename) del_OnSaveTemplate();
        /// <summary>Delete the template (null when none is selected).</summary>
        public delegate void del_OnDeleteTemplate(string Template);
    }
}
