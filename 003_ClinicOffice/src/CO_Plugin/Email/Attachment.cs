namespace CO_Plugin.Email
{
    /// <summary>A file attached to a message: where it is and the name it goes under.</summary>
    public class Attachment
    {
        public Attachment(string FileName, string Name)
        {
            this.FileName = FileName;
            this.Name = Name;
        }

        public string FileName { get; }
        public string Name { get; }
    }
}
