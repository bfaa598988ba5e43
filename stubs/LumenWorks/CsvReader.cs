// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader (the LumenWorks fast CSV reader): only the
// members 003 (VixeeAssisted) calls, reading through the CsvHelper package's parser.
using System;
using System.Globalization;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

namespace LumenWorks.Framework.IO.Csv
{
    public class CsvReader : IDisposable
    {
        private readonly CsvParser _parser;
        private readonly bool _hasHeaders;
        private string[] _headers;
        private string[] _record;

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            _hasHeaders = hasHeaders;
            _parser = new CsvParser(reader, new CsvConfiguration(CultureInfo.InvariantCulture) { Delimiter = delimiter.ToString(), HasHeaderRecord = hasHeaders });
        }

        /// <summary>The first record when the reader has headers, else no names.</summary>
        public string[] GetFieldHeaders()
        {
            if (_headers == null)
                _headers = _hasHeaders && _parser.Read() ? _parser.Record : new string[0];
            return _headers;
        }

        public bool ReadNextRecord()
        {
            GetFieldHeaders();
            if (!_parser.Read())
                return false;
            _record = _parser.Record;
            return true;
        }

        public string this[int field]
        {
            get { return _record[field]; }
        }

        public void Dispose()
        {
            _parser.Dispose();
        }
    }
}
