using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CO_DB;

namespace DataLayer
{
    /// <summary>The schema the company editor's SQL names its tables in, and the modules of its change notices.</summary>
    public static class GlobalConsts
    {
        public const string SCHEMA_MODULE = "public";
        public const string CMPY_MODULE = "company";
        public const string PRSN_MODULE = "per";
    }

    /// <summary>
    /// A company's employees: the people (HDR, over per) linked to it in fcompany (centre 2604), with code,
    /// name, department (job title) and e-mail.
    /// </summary>
    public class cCompanies : IDisposable
    {
        public cCompanies(object DataSet) { }

        public string GetEmployeesSQL()
        {
            return "SELECT HDR.PERSONID AS emp_id, HDR.CODE AS emp_code, HDR.FORENAME || ' ' || HDR.SURNAME AS emp_name, HDR.DEPT AS emp_dept, " +
                   "HDR.EMAIL AS freetext1 FROM (SELECT id AS personid, CASE kind WHEN 'C' THEN 1 WHEN 'S' THEN 2 ELSE 0 END AS persontype, " +
                   "CASE WHEN deleted THEN '1' ELSE '0' END AS deleted, code, firstname AS forename, lastname AS surname, '' AS dept, email FROM per) HDR";
        }

        public DataSet GetEmployees(long CompanyID)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(SQL.Table(GetEmployeesSQL() + " WHERE HDR.PERSONID IN (SELECT personid FROM fcompany WHERE centreid = 2604 AND companyid = {0}) ORDER BY 3",
                CommandFlags.Parameters, CompanyID));
            return ds;
        }

        public DataTable GetDataTable(string Sql) { return SQL.Table(Sql); }

        public void Dispose() { }
    }

    /// <summary>Runs the company editor's statements on the program's database.</summary>
    public class cQuery : IDisposable
    {
        public cQuery(object DataSet) { }

        public int ExecSQL(string Sql) { return SQL.Execute(Sql); }

        public void Dispose() { }
    }

    /// <summary>A query with named parameters (@NAME), run on the program's database.</summary>
    public class cRegistry : IDisposable
    {
        private readonly List<KeyValuePair<string, object>> m_params = new List<KeyValuePair<string, object>>();

        public cRegistry(object DataSet) { }

        public void AddSQLParam(string Name, object Value) { m_params.Add(new KeyValuePair<string, object>(Name, Value)); }

        public DataTable GetDataTable(string Sql)
        {
            for (int i = 0; i < m_params.Count; i++)
                Sql = Sql.Replace(m_params[i].Key, "{" + i + "}");
            return SQL.Table(Sql, CommandFlags.Parameters, m_params.Select(p => p.Value).ToArray());
        }

        public void Dispose() { }
    }
}
