// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader (the LumenWorks CSV reader): the members
// that CSVFileParser calls. Comma-separated records, an optional header row, quoted fields that
// hold commas, doubled quotes and line breaks; unquoted fields are trimmed and blank lines skipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LumenWorks.Framework.IO.Csv
{
    public class MalformedCsvException : Exception
    {
        public MalformedCsvException(string message) : base(message)
        {
        }
    }

    public partial class CsvReader : IDisposable
    {
        private const char Delimiter = ',';
        private const char Quote = '"';

        private readonly TextReader _reader;
        private readonly string[] _headers;
        private List<string> _pending;
        private string[] _record;
        private long _record_number;

        public CsvReader(TextReader reader, bool hasHeaders)
        {
            _reader = reader;
            // The header row and first record are read here, so malformed data at the start throws
            // from the constructor; the LumenWorks reader reads them later, on first use.
            _pending = ReadRecord();
            if (hasHeaders)
            {
                _headers = _pending == null ? new string[0] : _pending.ToArray();
                _pending = ReadRecord();
                FieldCount = _headers.Length;
            }
            else
            {
                _headers = new string[0];
                FieldCount = _pending == null ? 0 : _pending.Count;
            }
        }

        public int FieldCount { get; }

        public string[] GetFieldHeaders()
        {
            return (string[])_headers.Clone();
        }

        public bool ReadNextRecord()
        {
            List<string> fields = _pending ?? ReadRecord();
            _pending = null;
            if (fields == null)
                return false;
            _record_number++;
            if (fields.Count != FieldCount)
                throw new MalformedCsvException(string.Format("Record {0} has {1} fields where {2} were expected", _record_number, fields.Count, FieldCount));
            _record = fields.ToArray();
            return true;
        }

        public string this[int field]
        {
            get
            {
                if (_record == null)
                    throw new InvalidOperationException("No record has been read");
                return _record[field];
            }
        }

        public void Dispose()
        {
            _reader.Dispose();
        }

        /// <summary>The fields of the next non-blank record; null at the end.</summary>
        private List<string> ReadRecord()
        {
            // Unlike the LumenWorks reader, which by default skips lines that begin with its
            // comment character '#', this stub reads such a line as an ordinary record.
            while (true)
            {
                int c = _reader.Peek();
                if (c < 0)
                    return null;
                if (c == '\r' || c == '\n')
                {
                    ReadLineEnd();
                    continue;
                }

                var fields = new List<string>();
                while (true)
                {
                    fields.Add(ReadField());
                    c = _reader.Read();
                    if (c != Delimiter)
                    {
                        if (c == '\r' && _reader.Peek() == '\n')
                            _reader.Read();
                        return fields;
                    }
                }
            }
        }

        /// <summary>Reads one field, leaving the delimiter or line end that follows it unread.</summary>
        private string ReadField()
        {
            var text = new StringBuilder();
            while (_reader.Peek() == ' ' || _reader.Peek() == '\t')
                text.Append((char)_reader.Read());

            if (_reader.Peek() != Quote)
            {
                while (!AtFieldEnd())
                    text.Append((char)_reader.Read());
                return text.ToString().Trim();
            }

            _reader.Read();
            text.Clear();
            while (true)
            {
                int c = _reader.Read();
                if (c < 0)
                    throw new MalformedCsvException("A quoted field is not closed at the end of the data");
                if (c == Quote)
                {
                    if (_reader.Peek() != Quote)
                        break;
                    _reader.Read();
                }
                text.Append((char)c);
            }
            while (_reader.Peek() == ' ' || _reader.Peek() == '\t')
                _reader.Read();
            if (!AtFieldEnd())
                throw new MalformedCsvException(string.Format("Unexpected character '{0}' after a quoted field", (char)_reader.Peek()));
            return text.ToString();
        }

        private bool AtFieldEnd()
        {
            int c = _reader.Peek();
            return c < 0 || c == Delimiter || c == '\r' || c == '\n';
        }

        private void ReadLineEnd()
        {
            if (_reader.Read() == '\r' && _reader.Peek() == '\n')
                _reader.Read();
        }
    }
}
