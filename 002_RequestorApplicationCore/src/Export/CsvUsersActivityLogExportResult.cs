/*
 * Streams a list of activity-log events to the HTTP response as a downloadable CSV file. WriteFile
 * builds the whole file in a memory stream through WriteList, which writes the header row, then
 * one data row per event, and then copies the finished bytes to the response. Each data row is
 * filled in from the event itself and from services and membership lookups keyed by the event's
 * UserProviderKey. The separator given to the constructor is shared by the header and every row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;

namespace Requestor.Application.Core.Export
{
    public class CsvUsersActivityLogExportResult : FileResult
    {
        /// <summary>
        /// Column separator used for both the header and the data rows; the constructor defaults it
        /// to ';'.
        /// </summary>
        private readonly char _separator;
        /// <summary>
        /// Events to export; they are sorted only when the rows are written, so the order passed in
        /// does not matter.
        /// </summary>
        private List<Event> _data;

        /// <summary>
        /// The base constructor sets the response content type to "text/csv", and FileDownloadName
        /// becomes the name the browser saves the file under.
        /// </summary>
        public CsvUsersActivityLogExportResult(List<Event> data, string fileDownloadName, char separator = ';') : base("text/csv")
        {
            this._data = data;
            FileDownloadName = fileDownloadName;
            this._separator = separator;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            var outputStream = response.OutputStream;

            using (var ms = new MemoryStream())
            {
                WriteList(ms);
                // GetBuffer can return a buffer longer than the written data, so only the first
                // ms.Length bytes are copied to the response.
                outputStream.Write(ms.GetBuffer(), 0, (int)ms.Length);
            }
        }


        private void WriteList(Stream stream)
        {
            // A StreamWriter using Encoding.UTF8 writes the UTF-8 byte-order mark before the
            // header. The writer is not disposed, so the memory stream stays open for WriteFile to
            // read.
            StreamWriter streamWriter = new StreamWriter(stream, Encoding.UTF8);


            WriteHeaderLine(streamWriter);
            {
                // The header line has no line break of its own, so this ends it before the first
                // data row.
                streamWriter.WriteLine();
            }

            WriteDataLines(streamWriter);

            // Pushes buffered characters into the memory stream; without it ms.Length in WriteFile
            // would leave out the tail of the file.
            streamWriter.Flush();
        }

        /// <summary>
        /// Returns "-" when there are no roles. Otherwise it returns each role's abbreviation,
        /// joined by ", ", so two roles produce "x, y".
        /// </summary>
        string Roles2Letters(IEnumerable<RolesEnum> roles)
        {
            if (roles.Count() == 0) return "-";
            List<string> rolesAbbrev = new List<string>();
            foreach (RolesEnum role in roles)
            {
                string abbrev = RolesR.RoleEnum2Abbrev(role);

                rolesAbbrev.Add(string.Format("{0}", abbrev,
                    Languages.GetText(role)));
            }

            return string.Join(", ", rolesAbbrev);
        }


        private void WriteDataLines(StreamWriter streamWriter)
        {
            // The services and the current user are resolved once per export rather than once per
            // row. The current user's TimeZone is used to convert every event date.
            var internalGroupService = IoCWorker.Resolve<IInternalGroupService>();
            var customerService = IoCWorker.Resolve<ICustomerService>();
            var operatorGroupService = IoCWorker.Resolve<IOperatorGroupService>();
            var customerUser = MembershipR.GetUser();

            // Newest events come first.
            this._data.OrderByDescending(or => or.DateAddUTC).ToList().ForEach(f =>
            {
                streamWriter.Write(f.Id);
                streamWriter.Write(_separator);

                streamWriter.Write(f.FullName);
                streamWriter.Write(_separator);
                // The UTC timestamp is shown in the exporting user's time zone, formatted by the
                // current culture's default DateTime format.
                streamWriter.Write(TimeZoneInfo.ConvertTimeFromUtc(f.DateAddUTC, customerUser.TimeZone).ToString());
                streamWriter.Write(_separator);
                streamWriter.Write(f.Ip);
                streamWriter.Write(_separator);
                streamWriter.Write(f.Source.ToString());
                streamWriter.Write(_separator);
                streamWriter.Write(f.Os + " / " + f.Browser);
                streamWriter.Write(_separator);
                streamWriter.Write(f.Type == Domain.Enumerations.EventTypeEnum.Login
                    ? Languages.GetText(f.Type)
                    : Languages.GetText(f.Type));
                streamWriter.Write(_separator);

                // If no user matches the event's key, the role column gets "-".
                streamWriter.Write(MembershipR.GetUserByUserProviderKey(f.UserProviderKey, false, null) == null
                    ? "-"
                    : Roles2Letters(MembershipR.GetUserByUserProviderKey(f.UserProviderKey, false, null).Roles));
                streamWriter.Write(_separator);

                streamWriter.Write(customerService.GetCustomerNameForUser(f.UserProviderKey));
                streamWriter.Write(_separator);

                // Group names are joined by ", ", and a user with no groups gets an empty field.
                streamWriter.Write(string.Join(", ", internalGroupService.GetInternalGroupsNamesForUser(f.UserProviderKey)));
                streamWriter.Write(_separator);

                streamWriter.Write(string.Join(", ", operatorGroupService.GetOperatorGroupsNamesForUser(f.UserProviderKey)));
                streamWriter.Write(_separator);

                // Every row, like the header, ends with a separator before the line break.
                streamWriter.WriteLine();
            });
        }

        /// <summary>
        /// Writes eleven column titles. Their order must match the field order in WriteDataLines,
        /// or values would appear under the wrong titles.
        /// </summary>
        private void WriteHeaderLine(StreamWriter streamWriter)
        {
            streamWriter.Write("Id");
            streamWriter.Write(this._separator);

            streamWriter.Write("Celé jméno");
            streamWriter.Write(this._separator);

            streamWriter.Write("Datum");
            streamWriter.Write(this._separator);

            streamWriter.Write("Ip");
            streamWriter.Write(this._separator);

            streamWriter.Write("Zdroj");
            streamWriter.Write(this._separator);

            streamWriter.Write("Platforma");
            streamWriter.Write(this._separator);

            streamWriter.Write("Typ");
            streamWriter.Write(this._separator);

            streamWriter.Write("Role");
            streamWriter.Write(this._separator);

            streamWriter.Write("Zákzaník");
            streamWriter.Write(this._separator);

            streamWriter.Write("Interní skupina");
            streamWriter.Write(this._separator);

            streamWriter.Write("Operátorská skupina");
            streamWriter.Write(this._separator);
        }
    }
}
