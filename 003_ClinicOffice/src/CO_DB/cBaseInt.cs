namespace CO_DB
{
    /// <summary>Counts over a connection: the rows of a table that meet a condition.</summary>
    public class cBaseInt
    {
        public cBaseInt(string ConnectionString) { }

        public long GetCountInt64(string Table, string Where)
        {
            return System.Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM " + Table + " WHERE " + Where));
        }
    }
}
