using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;
using System.IO;

namespace ZalvaDor
{
    /// <summary>
    /// The program's Healthcode set-up: its account (kept in the options table), the provider roster
    /// file, and the Healthcode service codes with the clinic's own codes mapped to them (table
    /// healthcode_service_code).
    /// </summary>
    public static class HealthcodeProvider
    {
        /// <summary>
        /// The two-letter (ISO 3166) code of a country named in English, as the regions the system
        /// knows name it; "" for a name that is no region of its own.
        /// </summary>
        public static string CountryCode(string CountryName)
        {
            foreach (System.Globalization.CultureInfo c in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
            {
                var region = new System.Globalization.RegionInfo(c.Name);
                if (string.Equals(region.EnglishName, CountryName, StringComparison.OrdinalIgnoreCase))
                    return region.TwoLetterISORegionName;
            }
            return "";
        }

        private static HealthcodePRO m_healthcodePRO;

        /// <summary>
        /// The program's Healthcode account, read from the options table on first use.
        /// </summary>
        public static HealthcodePRO HealthcodePRO
        {
            get { return m_healthcodePRO ?? (m_healthcodePRO = new HealthcodePRO()); }
        }

        /// <summary>
        /// The provider roster file: &lt;root&gt;&lt;rows&gt;&lt;row data="clinic_id;staff_id;name" /&gt;...
        /// </summary>
        public static string ProviderCacheFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ClinicOffice.cGlobals.PROP_APP_PRODUCT_NAME, "HealthcodeProviders.xml");

        /// <summary>
        /// The service codes as last read; set to null to read them again.
        /// </summary>
        public static DataTable ServiceCodes;

        internal static string GetOption(string Name)
        {
            return COLib.CO.RunStoredProc("CO_GetOption", "@ReturnValue('text') output", COLib.CO.GetOptionsID(Name));
        }

        internal static void SetOption(string Name, string Value)
        {
            SQL.Execute("INSERT INTO options (name, value) VALUES ({0}, {1}) ON CONFLICT (name) DO UPDATE SET value = {1}", CommandFlags.Parameters, Name, Value ?? "");
        }

        /// <summary>
        /// The service codes: healthcode_id, desc, category, gp_code and central_code, each column
        /// with its "header" for the grid.
        /// </summary>
        public static DataTable GetServiceCodes()
        {
            if (ServiceCodes != null) return ServiceCodes;
            var table = SQL.Table("SELECT healthcode_id, \"desc\", category, gp_code, central_code FROM healthcode_service_code ORDER BY healthcode_id");
            table.TableName = "healthcode_service_code";
            string[] headers = { "Healthcode ID", "Description", "Category", "GP Code", "Central Code" };
            for (int i = 0; i < headers.Length; i++)
                table.Columns[i].ExtendedProperties["header"] = headers[i];
            table.Columns["desc"].ExtendedProperties["width"] = 250;
            return ServiceCodes = table;
        }

        /// <summary>
        /// The service code's row, null when there is none.
        /// </summary>
        public static DataRow GetServiceCode(string healthcode_id)
        {
            foreach (DataRow row in GetServiceCodes().Rows)
                if (row["healthcode_id"].ToString() == healthcode_id) return row;
            return null;
        }

        public static DataRow[] SelectServiceCodeCategory(string Category)
        {
            var rows = new List<DataRow>();
            foreach (DataRow row in GetServiceCodes().Rows)
                if (row["category"].ToString() == Category) rows.Add(row);
            return rows.ToArray();
        }

        /// <summary>
        /// Stores the clinic's codes of each item "healthcode_id:X;gp_code:Y;central_code:Z"; returns
        /// how many service codes matched.
        /// </summary>
        public static int SaveCustomerServiceCode(List<string> Items)
        {
            int matched = 0;
            foreach (string item in Items)
            {
                var values = new Dictionary<string, string>();
                foreach (string pair in item.Split(';'))
                {
                    int c = pair.IndexOf(':');
                    if (c > 0) values[pair.Substring(0, c)] = pair.Substring(c + 1);
                }
                matched += SQL.Execute("UPDATE healthcode_service_code SET gp_code = {1}, central_code = {2} WHERE healthcode_id = {0}", CommandFlags.Parameters,
                    values["healthcode_id"], values["gp_code"], values["central_code"]);
            }
            ServiceCodes = null;
            return matched;
        }

        /// <summary>
        /// Writes each service code's mapping as a line "healthcode_id,gp_code,central_code".
        /// </summary>
        public static bool ExportMappingToCSV(string FileName)
        {
            var lines = new List<string>();
            foreach (DataRow row in GetServiceCodes().Rows)
                lines.Add(row["healthcode_id"] + "," + row["gp_code"] + "," + row["central_code"]);
            File.WriteAllLines(FileName, lines);
            return true;
        }

        /// <summary>
        /// Reads the lines ExportMappingToCSV writes into the matching service codes: 0 when some
        /// matched, 1 when the file could not be read, 2 when none matched.
        /// </summary>
        public static int ImportMappingFromCSV(string FileName)
        {
            var items = new List<string>();
            try
            {
                foreach (string line in File.ReadAllLines(FileName))
                {
                    string[] f = line.Split(',');
                    if (f.Length == 3) items.Add("healthcode_id:" + f[0] + ";gp_code:" + f[1] + ";central_code:" + f[2]);
                }
            }
            catch (Exception)
            {
                return 1;
            }
            return SaveCustomerServiceCode(items) > 0 ? 0 : 2;
        }
    }
}
