// Stand-in for the outside Csv library's CsvReader (no registry here serves it). It reads
// delimited records from a TextReader and honours the constructors' arguments: headers,
// delimiter, quote, escape, comment and trimming. Only the members the project calls, plus the
// record reading that its test uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Csv
{
    public class CsvReader
    {
        public const int DefaultBufferSize = 4096;
        public const char DefaultDelimiter = ',';
        public const char DefaultQuote = '"';
        public const char DefaultEscape = '"';
        public const char DefaultComment = '#';

        private readonly TextReader _reader;
        private readonly bool _hasHeaders;
        private readonly char _delimiter, _quote, _escape, _comment;
        private readonly ValueTrimmingOptions _trim;
        private readonly char[] _buffer;
        private int _pos, _len;
        private string[] _headers;
        private readonly List<string> _fields = new List<string>();

        public CsvReader(TextReader reader, bool hasHeaders) : this(reader, hasHeaders, DefaultBufferSize) { }
        public CsvReader(TextReader reader, bool hasHeaders, int bufferSize) : this(reader, hasHeaders, DefaultDelimiter, bufferSize) { }
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter) : this(reader, hasHeaders, delimiter, DefaultBufferSize) { }
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, int bufferSize)
            : this(reader, hasHeaders, delimiter, DefaultQuote, DefaultEscape, DefaultComment, ValueTrimmingOptions.UnquotedOnly, bufferSize) { }
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, ValueTrimmingOptions trim)
            : this(reader, hasHeaders, delimiter, quote, escape, comment, trim, DefaultBufferSize) { }

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, ValueTrimmingOptions trim, int bufferSize)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));
            if (bufferSize <= 0) throw new ArgumentOutOfRangeException(nameof(bufferSize));
            _reader = reader;
            _hasHeaders = hasHeaders;
            _delimiter = delimiter;
            _quote = quote;
            _escape = escape;
            _comment = comment;
            _trim = trim;
            _buffer = new char[bufferSize];
        }

        /// <summary>Moves to the next record (after the header record, where there is one); false at the end.</summary>
        public bool ReadNextRecord()
        {
            if (_hasHeaders && _headers == null)
            {
                if (!ReadRecord()) return false;
                _headers = _fields.ToArray();
            }
            return ReadRecord();
        }

        public string this[int field] => _fields[field];

        public string this[string field]
        {
            get
            {
                int i = _headers == null ? -1 : Array.IndexOf(_headers, field);
                if (i < 0) throw new ArgumentException("No field named '" + field + "'.", nameof(field));
                return _fields[i];
            }
        }

        private int Peek()
        {
            if (_pos == _len)
            {
                _pos = 0;
                _len = _reader.Read(_buffer, 0, _buffer.Length);
                if (_len <= 0) { _len = 0; return -1; }
            }
            return _buffer[_pos];
        }

        private int Read()
        {
            int c = Peek();
            if (c >= 0) _pos++;
            return c;
        }

        // Reads one record into _fields, skipping empty lines and comment lines; false at the end.
        private bool ReadRecord()
        {
            _fields.Clear();
            int c;
            while (true)
            {
                c = Peek();
                if (c < 0) return false;
                if (c == '\r' || c == '\n') { Read(); continue; }
                if (c != _comment) break;
                while ((c = Read()) >= 0 && c != '\r' && c != '\n') { }
            }
            while (true)
            {
                StringBuilder sb = new StringBuilder();
                // White space that the trimming drops may come before a field's opening quote.
                while (_trim != ValueTrimmingOptions.None && (c = Peek()) != _delimiter && (c == ' ' || c == '\t')) sb.Append((char)Read());
                bool quoted = Peek() == _quote;
                if (quoted)
                {
                    sb.Clear();
                    Read();
                    while ((c = Read()) >= 0)
                    {
                        if (c == _escape && (Peek() == _quote || (_escape != _quote && Peek() == _escape))) sb.Append((char)Read());
                        else if (c == _quote) break;
                        else sb.Append((char)c);
                    }
                }
                while ((c = Peek()) >= 0 && c != _delimiter && c != '\r' && c != '\n') sb.Append((char)Read());
                string value = sb.ToString();
                if ((_trim & (quoted ? ValueTrimmingOptions.QuotedOnly : ValueTrimmingOptions.UnquotedOnly)) != 0) value = value.Trim();
                _fields.Add(value);
                c = Read();
                if (c != _delimiter)
                {
                    if (c == '\r' && Peek() == '\n') Read();
                    return true;
                }
            }
        }
    }
}
