namespace EDocs
{
    /// <summary>Whether an exported form field must be filled in.</summary>
    public enum eValidation { None, Required }
}
