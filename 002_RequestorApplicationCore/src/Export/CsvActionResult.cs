/*
 * Streams an ExportTickets header and rows to the HTTP response as a delimited text download.
 * WriteFile buffers the whole output in a MemoryStream through WriteList, which writes an optional
 * header line and then one line per row, sending each value through WriteValue for quoting. The
 * separator is fixed when the result is constructed and defaults to a semicolon.
 */
using System.IO;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Export;

namespace Requestor.Application.Core.Export {
    public class CsvActionResult : FileResult {
        private ExportTickets _tickets;
        private readonly char _separator;

        public CsvActionResult(ExportTickets tickets, string fileDownloadName, char separator = ';') : base("text/csv") {
            this._tickets = tickets;
            FileDownloadName = fileDownloadName;
            this._separator = separator;
        }

        protected override void WriteFile(HttpResponseBase response) {
            Stream outputStream = response.OutputStream;
            using (MemoryStream stream = new MemoryStream()) {
                WriteList(stream);
                // GetBuffer returns the stream's internal array, which can be longer than the data
                // written, so the copy is bounded by stream.Length.
                outputStream.Write(stream.GetBuffer(), 0, (int)stream.Length);
            }
        }

        private void WriteList(Stream stream) {
            // The writer is flushed at the end rather than disposed, which leaves the MemoryStream
            // open for WriteFile to read its Length and buffer. With Encoding.UTF8 a byte order
            // mark is written at the start of the output.
            StreamWriter streamWriter = new StreamWriter(stream, Encoding.UTF8);
            // With an empty header, both the header line and its line break are skipped, so the
            // output starts directly with data.
            if (_tickets.Header.Count > 0) {
                WriteHeaderLine(streamWriter);
                streamWriter.WriteLine();
            }
            WriteDataLines(streamWriter);
            streamWriter.Flush();
        }

        private void WriteHeaderLine(StreamWriter streamWriter) {
            for (int i = 0; i < _tickets.Header.Count; i++) {
                if (i > 0) {
                    streamWriter.Write(_separator);
                }
                WriteValue(streamWriter, _tickets.Header[i]);
            }
        }

        private void WriteDataLines(StreamWriter streamWriter) {
            for (int i = 0; i < _tickets.Rows.Count; i++) {
                for (int j = 0; j < _tickets.Rows[i].Fields.Count; j++) {
                    if (j > 0) {
                        streamWriter.Write(_separator);
                    }
                    WriteValue(streamWriter, _tickets.Rows[i].Fields[j]);
                }
                // Every row, including the last, ends with a line break.
                streamWriter.WriteLine();
            }
        }

        /// <summary>
        /// Values of the built-in numeric types are written bare through ToString under the current
        /// culture. Anything else, null included, is wrapped in double quotes with inner quotes
        /// doubled. For example, He said "hi" becomes "He said ""hi""", and null becomes "".
        /// </summary>
        private void WriteValue(StreamWriter writer, object value) {
            var isNumeric = value is sbyte
                            || value is byte
                            || value is short
                            || value is ushort
                            || value is int
                            || value is uint
                            || value is long
                            || value is ulong
                            || value is float
                            || value is double
                            || value is decimal;
            if (!isNumeric) {
                writer.Write("\"");
            }
            if (value != null) {
                writer.Write(value.ToString().Replace("\"", "\"\""));
            }
            if (!isNumeric) {
                writer.Write("\"");
            }
        }
    }
}
