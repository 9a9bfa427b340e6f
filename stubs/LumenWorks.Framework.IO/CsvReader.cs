// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader (not served): reads a delimited text file
// record by record, the parsing done by CsvHelper's CsvParser.
using System;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

namespace LumenWorks.Framework.IO.Csv
{
    /// <summary>
    /// Forward-only CSV reader: the first line is the header when hasHeaders is set; each
    /// ReadNextRecord makes the next record current, and the indexer reads its fields.
    /// </summary>
    public class CsvReader : IDisposable
    {
        private readonly CsvParser _parser;
        private readonly string[] _headers;
        private string[] _record;

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            _parser = new CsvParser(reader, new Configuration { Delimiter = delimiter.ToString(), HasHeaderRecord = hasHeaders });
            _headers = hasHeaders ? (_parser.Read() ?? new string[0]) : null;
        }

        /// <summary>Field names of the header line; null when the file has none.</summary>
        public string[] GetFieldHeaders()
        {
            return _headers;
        }

        public bool ReadNextRecord()
        {
            _record = _parser.Read();
            return _record != null;
        }

        /// <summary>Skips the first 'record' records, so the next ReadNextRecord reads that record.</summary>
        public bool MoveTo(long record)
        {
            for (long i = 0; i < record; i++)
            {
                if (!ReadNextRecord())
                    return false;
            }
            return true;
        }

        /// <summary>Field of the current record.</summary>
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
