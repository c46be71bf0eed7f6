using ZenleVo;

namespace CO_DB
{
    /// <summary>
    /// A person's name as the person editors read and write it (columns of per), with the address
    /// (Addr). The company name is the linked company's.
    /// </summary>
    public class cPerName
    {
        private readonly cPer m_per;
        public cPerName(cPer Per) { m_per = Per; }

        public string Title { get { return m_per.Str("title"); } set { m_per.SetField("title", value); } }
        public string FirstName { get { return m_per.Str("firstname"); } set { m_per.SetField("firstname", value); } }
        public string InitialMiddleName { get { return m_per.Str("middlename"); } set { m_per.SetField("middlename", value); } }
        public string LastName { get { return m_per.Str("lastname"); } set { m_per.SetField("lastname", value); } }
        public string KnownAs { get { return m_per.Str("knownas"); } set { m_per.SetField("knownas", value); } }

        /// <summary>The linked company's name; the link itself is the person's CompanyID.</summary>
        public string CompanyName
        {
            get { return m_per.CompanyID == 0 ? "" : SQL.Str("SELECT name FROM company WHERE id = {0}", CommandFlags.Parameters, m_per.CompanyID); }
            set { }
        }

        public cPerAddr Addr { get { return new cPerAddr(m_per); } }

        /// <summary>A person known by no other name is known by the first name.</summary>
        public void SetKnownAsFromParts()
        {
            if (KnownAs == "") KnownAs = FirstName;
        }

        /// <summary>Name and address, one a line, as a letter is addressed.</summary>
        public string GetStandardAddress()
        {
            cPerAddr a = Addr;
            return string.Join("\r\n", new[] { cString.ConcatNames(Title, FirstName, LastName), CompanyName, a.Address1, a.Address2, a.Address3,
                a.TownCity, a.County, a.Postcode, a.Country }).Replace("\r\n\r\n", "\r\n").Trim();
        }
    }
}
