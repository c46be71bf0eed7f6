namespace CO_DB
{
    /// <summary>
    /// A patient's password record (table perpasswd).
    /// </summary>
    public class cPerpasswd : cDBBaseRec
    {
        public cPerpasswd() : base("perpasswd") { }
    }
}
