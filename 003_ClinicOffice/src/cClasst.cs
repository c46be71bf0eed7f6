/*
 * A database record class, created empty or from a DataRow through cDBBaseRec, which adds a name
 * property backed by m_name.
 */
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    #region cClasst
    public class cClasst : cDBBaseRec
    {
        string m_name;
        #region constructors/destructor
        public cClasst() : base() { }
        public cClasst(DataRow r) : base(r) { }
        #endregion

        public string name { get => m_name; set => m_name = value; }
    }
    #endregion
}
