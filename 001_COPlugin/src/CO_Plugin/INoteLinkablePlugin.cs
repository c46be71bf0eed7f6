using System.Drawing;

namespace CO_Plugin
{
    /// <summary>
    /// A plug-in that opens what a note or message links to: shown as a link (its name and icon, in a
    /// span of the given size) under the message; clicking it runs ExecuteNoteLink with the link's key.
    /// </summary>
    public interface INoteLinkablePlugin
    {
        string Name { get; }
        Image LinkIcon { get; }
        int LinkWidth { get; }
        int LinkHeight { get; }
        object Tag { get; set; }
        bool SupportsLink(string TypeName, int ContactType);
        void ExecuteNoteLink(string Key);
    }
}
