/*
 * Streams a list of ticket satisfaction ratings as a semicolon-separated CSV download. WriteFile
 * builds the whole file in memory, shifting UTC timestamps into the current user's time zone.
 * WriteValue quotes and escapes each cell. When the list is null or empty, no header or data rows
 * are written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Core.Export
{
    public class CsvSystem3ReportExportActionResult : FileResult
    {
        private List<TicketSatisfaction> _data;

        /// <summary>
        /// The base constructor fixes the MIME type to text/csv, and FileDownloadName is the name
        /// the browser saves the file under.
        /// </summary>
        public CsvSystem3ReportExportActionResult(List<TicketSatisfaction> data, string fileDownloadName) : base("text/csv")
        { 
            _data = data; 
            base.FileDownloadName = fileDownloadName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            // The user is read once, and its TimeZone is applied to every date cell below.
            MembershipUserR user = MembershipR.GetUser();

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (var streamWriter = new StreamWriter(memoryStream, Encoding.UTF8))
                {
                    if (_data != null && _data.Count > 0)
                    {
                        WriteValue(streamWriter, "Název");
                        streamWriter.Write(";");
                        WriteValue(streamWriter, "Datum vytvoření");
                        streamWriter.Write(";");
                        WriteValue(streamWriter, "Datum hodnocení");
                        streamWriter.Write(";");
                        WriteValue(streamWriter, "Hodnota");
                        streamWriter.WriteLine();
                        foreach (var item in _data)
                        {
                            WriteValue(streamWriter, item.Satisfaction.Question);
                            streamWriter.Write(";");
                            // The creation time is shifted from UTC into the user's zone and
                            // formatted with the "g" pattern, which is short date plus short time
                            // in the current culture.
                            WriteValue(streamWriter, TimeZoneInfo.ConvertTimeFromUtc(item.CreatedUtc, user.TimeZone).ToString("g"));
                            streamWriter.Write(";");
                            // Rows without a completion time get an empty quoted cell instead of a
                            // date.
                            WriteValue(streamWriter, item.CompletedUtc.HasValue ? TimeZoneInfo.ConvertTimeFromUtc(item.CompletedUtc.Value, user.TimeZone).ToString("g") : "");
                            streamWriter.Write(";");
                            WriteValue(streamWriter, item.Value);
                            streamWriter.WriteLine();
                        }
                    }
                }

                // ToArray runs after the writer's using block has disposed it, so all buffered
                // text has been flushed into the memory stream. MemoryStream.ToArray still works
                // after the stream is closed.
                byte[] bytes = memoryStream.ToArray();
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Writes one cell. Numeric values are written bare, and everything else, null included, is
        /// wrapped in double quotes with any inner quote doubled. For example, 5 is written as 5,
        /// the text a"b becomes "a""b", and null becomes an empty pair of quotes.
        /// </summary>
        private void WriteValue(StreamWriter writer, Object value)
        {
            bool WriteWithoutQuotes = 
                value is sbyte || 
                value is byte || 
                value is short || 
                value is ushort || 
                value is int || 
                value is uint || 
                value is long || 
                value is ulong || 
                value is float || 
                value is double || 
                value is decimal;


            if (!WriteWithoutQuotes) writer.Write("\"");
            if (value != null)
            {
                var cellValue = value.ToString().Replace("\"", "\"\"");
                writer.Write(cellValue);
            }

            if (!WriteWithoutQuotes) writer.Write("\"");
        }
    }
}
