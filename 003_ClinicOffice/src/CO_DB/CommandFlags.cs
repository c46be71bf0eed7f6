namespace CO_DB
{
    /// <summary>How SQL runs a command: Parameters turns {0}, {1}... into parameters holding the values.</summary>
    public enum CommandFlags { None, Parameters, SP }
}
