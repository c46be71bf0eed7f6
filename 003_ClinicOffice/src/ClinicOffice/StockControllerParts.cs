using System;
using System.Data;
using System.Linq;

namespace ClinicOffice
{
    /// <summary>Values read from rows, forced to a type (0 for none).</summary>
    public static class DBValue
    {
        public static int ForceInteger(object Value)
        {
            return Value == null || Value is DBNull ? 0 : Convert.ToInt32(Value);
        }

        public static string ForceString(object Value)
        {
            return Value == null || Value is DBNull ? "" : Convert.ToString(Value);
        }
    }

    /// <summary>Finds a row of a table by conditions on its columns.</summary>
    public static class RowFinder
    {
        public static new string Equals(string Column, long Value) { return Column + " = " + Value; }

        public static string Connect(string First, string Second) { return "(" + First + ") AND (" + Second + ")"; }

        /// <summary>The first row that meets the condition; null when none does.</summary>
        public static DataRow Find(DataTable Table, string Condition) { return Table.Select(Condition).FirstOrDefault(); }
    }

    /// <summary>The names of the data integrity options.</summary>
    public static class cDBIntegrityConstants
    {
        /// <summary>Check every stock item against the books (invoices, credits, charges).</summary>
        public const string CF_CHK_ALL_STOCK_W_BOOKS = "CF_CHK_ALL_STOCK_W_BOOKS";
    }

    /// <summary>The data integrity options (table options).</summary>
    public static class IntController
    {
        public static bool IsConfigOption(string Name) { return cCommon.CK_BOOL(MyGlobs.cfg.GetValue(Name, "")); }
    }
}
