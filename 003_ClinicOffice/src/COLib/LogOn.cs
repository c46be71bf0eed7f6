using System;
using System.Drawing;
using CO_DB;

namespace COLib
{
    /// <summary>
    /// The logged-on session as the labels and small forms use it: the clinic's options and the
    /// database.
    /// </summary>
    public static class LogOn
    {
        public static Ini Clinic_Options { get; } = new Ini();
        public static cLogOnDB DB { get; } = new cLogOnDB();
    }

    /// <summary>The clinic's options kept by section and key (option "Section.Key").</summary>
    public class Ini
    {
        public string getString(string Section, string Key)
        {
            return SQL.Str("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, Section + "." + Key);
        }

        /// <summary>A colour option (a name or #rrggbb); Color.Empty when the option is not set.</summary>
        public Color getColor(string Section, string Key)
        {
            string value = getString(Section, Key);
            return value == "" ? Color.Empty : ColorTranslator.FromHtml(value);
        }
    }

    /// <summary>Single values read from the database; null (or 0) when the query gives no row.</summary>
    public class cLogOnDB
    {
        public long? getInt64(string Sql)
        {
            object v = SQL.Scalar(Sql);
            return v == null || v is DBNull ? (long?)null : Convert.ToInt64(v);
        }

        public decimal getDecimal(string Sql)
        {
            object v = SQL.Scalar(Sql);
            return v == null || v is DBNull ? 0m : Convert.ToDecimal(v);
        }

        public bool getBool(string Sql)
        {
            object v = SQL.Scalar(Sql);
            return v != null && !(v is DBNull) && Convert.ToBoolean(v);
        }

        public int getInt(string Sql)
        {
            object v = SQL.Scalar(Sql);
            return v == null || v is DBNull ? 0 : Convert.ToInt32(v);
        }

        public string getString(string Sql)
        {
            object v = SQL.Scalar(Sql);
            return v == null || v is DBNull ? "" : Convert.ToString(v);
        }

        public System.Data.DataTable getDataTable(string Sql) { return SQL.Table(Sql); }

        private readonly System.Collections.Generic.List<ClinicOffice.IChangeObserver> m_observers = new System.Collections.Generic.List<ClinicOffice.IChangeObserver>();

        /// <summary>The observer hears of every change reported (cDBase.ReportChangedInfo) until its control is disposed.</summary>
        public void addChangeObserver(ClinicOffice.IChangeObserver Observer)
        {
            if (m_observers.Count == 0)
                cDBase.ChangedInfo += (Infos, Source) =>
                {
                    m_observers.RemoveAll(o => o is System.Windows.Forms.Control c && c.IsDisposed);
                    foreach (ClinicOffice.IChangeObserver o in m_observers.ToArray())
                        o.OnChangeNotification(Infos);
                };
            if (!m_observers.Contains(Observer))
                m_observers.Add(Observer);
        }
    }

    public static class NumberUtils
    {
        /// <summary>An amount of money with two decimals and the thousands separated.</summary>
        public static string DoubleToMoneyStr(decimal Value)
        {
            return Value.ToString("N2");
        }
    }
}
