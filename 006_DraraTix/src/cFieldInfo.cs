namespace DraraTix
{
    /// <summary>A field as a screen names it: its caption and its column.</summary>
    public class cFieldInfo
    {
        public string Caption;
        public string FieldName;

        public cFieldInfo(string Caption, string FieldName)
        {
            this.Caption = Caption;
            this.FieldName = FieldName;
        }
    }
}
