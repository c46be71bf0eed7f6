namespace CO_DB
{
    /// <summary>A person's address and telephone numbers (columns of per).</summary>
    public class cPerAddr
    {
        /// <summary>
        /// Reads and writes go straight to the person's row. Saving the person stores them.
        /// </summary>
        private readonly cPer m_per;
        public cPerAddr(cPer Per) { m_per = Per; }

        /// <summary>
        /// This calls SetField, not cPer's Set, so no row is made for a person who has none yet.
        /// </summary>
        public string Address1 { get { return m_per.Str("address1"); } set { m_per.SetField("address1", value); } }
        public string Address2 { get { return m_per.Str("address2"); } set { m_per.SetField("address2", value); } }
        public string Address3 { get { return m_per.Str("address3"); } set { m_per.SetField("address3", value); } }
        public string TownCity { get { return m_per.Str("towncity"); } set { m_per.SetField("towncity", value); } }
        public string County { get { return m_per.Str("county"); } set { m_per.SetField("county", value); } }
        public string Postcode { get { return m_per.Str("postcode"); } set { m_per.SetField("postcode", value); } }
        public string Country { get { return m_per.Str("country"); } set { m_per.SetField("country", value); } }
        public string Telephone { get { return m_per.Str("telephone"); } set { m_per.SetField("telephone", value); } }
        public string WorkTel { get { return m_per.Str("worktel"); } set { m_per.SetField("worktel", value); } }
        public string Mobile { get { return m_per.Str("mobile"); } set { m_per.SetField("mobile", value); } }
        public string Fax { get { return m_per.Str("fax"); } set { m_per.SetField("fax", value); } }
        public string Email { get { return m_per.Str("email"); } set { m_per.SetField("email", value); } }
    }
}
