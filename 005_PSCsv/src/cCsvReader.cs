/*
 * Exposes Csv.CsvReader as a public type in the PSCsv namespace without changing its behavior,
 * since each constructor hands its arguments unchanged to the matching base constructor.
 */
using System.IO;

namespace PSCsv
{
    /// <summary>
    /// Declares no members of its own, so all reading and parsing comes from the base class.
    /// </summary>
    public class cCsvReader : Csv.CsvReader {
        public cCsvReader(TextReader reader, bool hasHeaders) : base(reader, hasHeaders) { }
        public cCsvReader(TextReader reader, bool hasHeaders, int bufferSize) : base(reader, hasHeaders, bufferSize) { }
        public cCsvReader(TextReader reader, bool hasHeaders, char delimiter) : base(reader, hasHeaders, delimiter) { }
        public cCsvReader(TextReader reader, bool hasHeaders, char delimiter, int bufferSize) : base(reader, hasHeaders, delimiter, bufferSize) { }
        /// <summary>
        /// Only these two overloads take quote, escape and comment characters and trimming options;
        /// the shorter ones leave those to the base constructors.
        /// </summary>
        public cCsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, Csv.ValueTrimmingOptions trim) : base(reader, hasHeaders, delimiter, quote, escape, comment, trim) { }
        public cCsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, Csv.ValueTrimmingOptions trim, int bufferSize) : base(reader, hasHeaders, delimiter, quote, escape, comment, trim, bufferSize) { }
    }
}
