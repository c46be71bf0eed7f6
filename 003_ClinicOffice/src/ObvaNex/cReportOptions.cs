/*
 * Holds a report's options as a flat list of name/value pairs and reads, changes or applies them.
 * The list comes either from the report's INFO_OPTIONS entry or from a plain string, and both go
 * through CReportUtils.splitReportOptions. Lookups start at index 1 and step by 2, so names sit at
 * odd indices and each value follows its name. Dispose writes the list back to the report only
 * when the object was built from a cReport; otherwise it just clears the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;

using COLib;
using ClinicOffice;

namespace ObvaNex
{
    public class cReportOptions : IDisposable
    {
        /// <summary>
        /// Null when built from a string, and Dispose uses that to decide whether to write the
        /// options back.
        /// </summary>
        private cReport m_report;
        /// <summary>
        /// For a list of three items, index 1 is a name and index 2 is its value; index 0 is never
        /// searched as a name.
        /// </summary>
        private List<string> m_options;

        public cReportOptions(cReport Report)
        {
            m_report = Report;
            // The report's INFO_OPTIONS value is cast to string, so it must hold text or null.
            InitOptions((string)m_report.getInfo(cReport.INFO_OPTIONS));
        }

        public cReportOptions(string Options)
        {
            InitOptions(Options);
        }

        public void Dispose()
        {
            if (m_report != null)
            {
                // Puts "rptoptions" in front of the pairs, then builds a table with one column and
                // one row per item to form the stored string.
                m_options.Insert(0, "rptoptions");
                cStringTableDB str = new cStringTableDB(m_options.ToArray(), m_options.Count, 1);
                str.Combine("\0", "\r");
                m_report.setInfo(cReport.INFO_OPTIONS, str.ToString());
                // Clearing after the write means the object holds no options once disposed.
                m_options.Clear();
            }
            else
                DBC.ClearList<string>(m_options);
        }

        private void InitOptions(string Source)
        {
            m_options = CReportUtils.splitReportOptions(Source);
        }

        /// <summary>
        /// Returns the index of the name, so the value is at the result plus one; returns -1 when
        /// the name is absent.
        /// </summary>
        private int GetOptionIdx(string Option)
        {
            int i;
            for (i = 1; i < m_options.Count; i += 2)
                if (m_options[i] == Option) return i;
            return -1;
        }

        public bool HasOption(string Option)
        {
            return (GetOptionIdx(Option) >= 0);
        }

        public string GetOptionValue(string Option)
        {
            int i = GetOptionIdx(Option);
            if (i < 0) return null;
            return m_options[i + 1];
        }

        /// <summary>
        /// Returns true only when a new pair is appended. Updating a value, removing a pair, or
        /// passing null for an absent name all return false.
        /// </summary>
        public bool SetOptionValue(string Option, string ValueName)
        {
            int i = GetOptionIdx(Option);
            if (i >= 0)
            {
                if (ValueName == null)
                    m_options.RemoveRange(i, 2);
                else
                    m_options[i + 1] = ValueName;
                return false;
            }

            if (ValueName == null) return false;

            m_options.Add(Option);
            m_options.Add(ValueName);
            return true;
        }

        /// <summary>
        /// Each option that names a property of the report sets it, its value converted from text
        /// (for example Landscape = True).
        /// </summary>
        public void ApplyToXRReport(XtraReport Report)
        {
            // The condition i + 1 < Count skips a trailing name that has no value.
            for (int i = 1; i + 1 < m_options.Count; i += 2)
            {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(Report)[m_options[i]];
                if (prop != null && !prop.IsReadOnly)
                    prop.SetValue(Report, prop.Converter.ConvertFromInvariantString(m_options[i + 1]));
            }
        }
    }
}
