/*
 * Builds a CSV download describing one user, made of a header row of column titles and a single
 * data row. Which columns appear depends on the user, because most of them are written only when
 * the matching value is present. WriteHeaderLine and WriteDataLines check the same conditions in
 * the same order, so each title sits above its value. Language and Timezone are the only columns
 * always written, and custom user fields come last, in the order of the list captured in the
 * constructor. The file is rendered into a memory stream and then copied to the response, and
 * every cell is followed by the separator.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace Requestor.Application.Core.Export
{
    /// <summary>
    /// ASP.NET MVC action result that returns a CSV file made up from 
    /// the user details passed to the constructor.
    /// </summary>
    public class CsvUserDetailResult : FileResult
    {
        readonly UserDetail _userDetail;
        /// <summary>
        /// This snapshot is taken once in the constructor so the header pass and the data pass
        /// enumerate the same custom fields in the same order.
        /// </summary>
        readonly IList<UserFieldData> _fieldData;
        readonly char _separator;

        public CsvUserDetailResult(UserDetail userDetail, string fileDownloadName, char separator = ';') :
            base("text/csv")
        {
            _userDetail = userDetail;
            _fieldData = userDetail.User.UserFieldData.ToList();
            _separator = separator;
            FileDownloadName = fileDownloadName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {

            var outputStream = response.OutputStream;
            using (var memoryStream = new MemoryStream())
            {
                WriteList(memoryStream);

                // GetBuffer returns the stream's internal array, which can be longer than the data
                // written. Passing Length limits the copy to the actual CSV bytes.
                outputStream.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            }
        }

        private void WriteList(Stream stream)
        {
            // The writer is not disposed, because that would close the memory stream WriteFile
            // still reads. The Flush at the end pushes the buffered text into the stream.
            var streamWriter = new StreamWriter(stream, Encoding.UTF8);

            WriteHeaderLine(streamWriter);
            streamWriter.WriteLine();
            WriteDataLines(streamWriter);
            streamWriter.Flush();
        }

        /// <summary>
        /// Every condition here must match the one guarding the same value in WriteDataLines.
        /// Changing one side alone shifts every later value under the wrong title. These fixed
        /// titles are written raw, without WriteValue's quoting.
        /// </summary>
        private void WriteHeaderLine(StreamWriter streamWriter)
        {
            if (!string.IsNullOrEmpty(_userDetail.FirstName))
            {
                streamWriter.Write(LocalizationRes.FirstName);
                streamWriter.Write(_separator);
            }

            if (!string.IsNullOrEmpty(_userDetail.LastName))
            {
                streamWriter.Write(LocalizationRes.LastName);
                streamWriter.Write(_separator);
            }

            if (!string.IsNullOrEmpty(_userDetail.DisplayName))
            {
                streamWriter.Write(LocalizationRes.DisplayName);
                streamWriter.Write(_separator);
            }

            if (!string.IsNullOrEmpty(_userDetail.NoteBesideName))
            {
                streamWriter.Write(LocalizationRes.NoteBesideName);
                streamWriter.Write(_separator);
            }

            if (_userDetail.User.Phones.Any())
            {
                streamWriter.Write(LocalizationRes.Phone);
                streamWriter.Write(_separator);
            }

            // One Email column covers both the primary address and any secondary ones, so it
            // appears if either exists.
            if (!string.IsNullOrEmpty(_userDetail.User.Email) || _userDetail.User.SecondaryEmails.Any())
            {
                streamWriter.Write(LocalizationRes.Email);
                streamWriter.Write(_separator);
            }

            if (!string.IsNullOrEmpty(_userDetail.AdditionalInformation))
            {
                streamWriter.Write(LocalizationRes.AdditionalInformation);
                streamWriter.Write(_separator);
            }

            // Language and Timezone have no condition, so these two columns appear for every user.
            streamWriter.Write(LocalizationRes.Language);
            streamWriter.Write(_separator);

            streamWriter.Write(LocalizationRes.Timezone);
            streamWriter.Write(_separator);

            if (!string.IsNullOrEmpty(_userDetail.User.UserName))
            {
                streamWriter.Write(LocalizationRes.UserName);
                streamWriter.Write(_separator);
            }

            if (_userDetail.User.Roles.Any())
            {
                streamWriter.Write(LocalizationRes.Roles);
                streamWriter.Write(_separator);
            }

            // Custom titles go through WriteValue, so unlike the fixed titles above they are
            // quoted. A type with no case in this switch, such as Url, gets no column in either
            // row, and the data pass below mirrors each of these null or empty checks.
            foreach (UserFieldData fd in _fieldData)
            {
                switch (fd.UserField.CustomFieldType)
                {
                    case CustomFieldTypeEnum.Date:
                        if (fd.DateValue != null)
                        {
                            WriteValue(streamWriter, fd.UserField.CustomFieldTitle);
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.DropDown:
                        if (fd.UserFieldItemId != null)
                        {
                            WriteValue(streamWriter, fd.UserField.CustomFieldTitle);
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.Decimal:
                        if (fd.DoubleValue != null)
                        {
                            WriteValue(streamWriter, fd.UserField.CustomFieldTitle);
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.CheckBox:
                        if (fd.CheckBoxValue != null)
                        {
                            WriteValue(streamWriter, fd.UserField.CustomFieldTitle);
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.Numeric:
                        if (fd.LongValue != null)
                        {
                            WriteValue(streamWriter, fd.UserField.CustomFieldTitle);
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.Textbox:
                    case CustomFieldTypeEnum.MultiLine:
                        if (!string.IsNullOrEmpty(fd.TextBoxValue))
                        {
                            WriteValue(streamWriter, fd.UserField.CustomFieldTitle);
                            streamWriter.Write(_separator);
                        }
                        break;
                }

            }

        }

        /// <summary>
        /// Writes the single data row, and every guard must mirror the one for the same column in
        /// WriteHeaderLine.
        /// </summary>
        private void WriteDataLines(StreamWriter streamWriter)
        {
            if (!string.IsNullOrEmpty(_userDetail.FirstName))
            {
                WriteValue(streamWriter, _userDetail.FirstName);
                streamWriter.Write(_separator);
            }

            if (!string.IsNullOrEmpty(_userDetail.LastName))
            {
                WriteValue(streamWriter, _userDetail.LastName);
                streamWriter.Write(_separator);
            }

            if (!string.IsNullOrEmpty(_userDetail.DisplayName))
            {
                WriteValue(streamWriter, _userDetail.DisplayName);
                streamWriter.Write(_separator);
            }

            if (!string.IsNullOrEmpty(_userDetail.NoteBesideName))
            {
                WriteValue(streamWriter, _userDetail.NoteBesideName);
                streamWriter.Write(_separator);
            }

            if (_userDetail.User.Phones.Any())
            {
                // Phones are sorted by Index and joined with a comma and a space into one cell.
                // For example, entries with indexes 2 and 1 holding numbers B and A give "A, B".
                WriteValue(streamWriter, string.Join(", ", _userDetail.User.Phones.OrderBy(o => o.Index).Select(s => s.Phone)));
                streamWriter.Write(_separator);
            }

            if (!string.IsNullOrEmpty(_userDetail.User.Email) || _userDetail.User.SecondaryEmails.Any())
            {
                // Secondary addresses come first and the primary address is appended last. For
                // example, secondaries x and y with primary p give "x, y, p".
                var emails = _userDetail.User.SecondaryEmails.Select(s => s.Email).ToList();
                emails.Add(_userDetail.User.Email);
                WriteValue(streamWriter, string.Join(", ", emails));
                streamWriter.Write(_separator);
            }

            if (!string.IsNullOrEmpty(_userDetail.AdditionalInformation))
            {
                WriteValue(streamWriter, _userDetail.AdditionalInformation);
                streamWriter.Write(_separator);
            }

            // The language is exported as the tag returned by ToLangTag, not as the enum name.
            WriteValue(streamWriter, _userDetail.Language.ToLangTag());
            streamWriter.Write(_separator);

            WriteValue(streamWriter, _userDetail.TimeZoneValue);
            streamWriter.Write(_separator);

            if (!string.IsNullOrEmpty(_userDetail.User.UserName))
            {
                WriteValue(streamWriter, _userDetail.User.UserName);
                streamWriter.Write(_separator);
            }

            if (_userDetail.User.Roles.Any())
            {
                // All role names go into a single cell, separated by a comma and a space.
                WriteValue(streamWriter, string.Join(", ", _userDetail.User.Roles.Select(s => s.Role.Name)));
                streamWriter.Write(_separator);
            }

            foreach (UserFieldData fd in _fieldData)
            {
                switch (fd.UserField.CustomFieldType)
                {
                    case CustomFieldTypeEnum.Date:
                        if (fd.DateValue != null)
                        {
                            // The format "d" is the short date pattern of the current culture.
                            WriteValue(streamWriter, fd.DateValue?.ToString("d"));
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.DropDown:
                        if (fd.UserFieldItemId != null)
                        {
                            WriteValue(streamWriter, fd.UserFieldItem?.Title);
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.Decimal:
                        if (fd.DoubleValue != null)
                        {
                            // The nullable double is boxed as a plain double, so WriteValue treats
                            // it as numeric and writes it without quotes. The same applies to
                            // LongValue below.
                            WriteValue(streamWriter, fd.DoubleValue);
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.CheckBox:
                        if (fd.CheckBoxValue != null)
                        {
                            // A bool does not count as numeric in WriteValue, so the cell is the
                            // quoted text True or False, not the localized yes or no used by
                            // CsvProductUserResult.
                            WriteValue(streamWriter, fd.CheckBoxValue);
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.Numeric:
                        if (fd.LongValue != null)
                        {
                            WriteValue(streamWriter, fd.LongValue);
                            streamWriter.Write(_separator);
                        }
                        break;
                    case CustomFieldTypeEnum.Textbox:
                    case CustomFieldTypeEnum.MultiLine:
                        if (!string.IsNullOrEmpty(fd.TextBoxValue))
                        {
                            WriteValue(streamWriter, fd.TextBoxValue);
                            streamWriter.Write(_separator);
                        }
                        break;
                }
            }
            // Ends the single data row. The line break after the header row is written by
            // WriteList.
            streamWriter.WriteLine();
        }

        /// <summary>
        /// Works the same way as in CsvProductUserResult: numbers are bare, everything else is
        /// quoted, null becomes "", and inner quotes are doubled.
        /// </summary>
        private void WriteValue(StreamWriter writer, object value)
        {
            var isNumeric = (value is sbyte || value is byte || value is short || value is ushort || value is int ||
                             value is uint || value is long || value is ulong || value is float ||
                             value is double || value is decimal);

            if (!isNumeric)
                writer.Write("\"");

            if (value != null)
            {
                var text = value.ToString();
                // Adds a leading apostrophe to text starting with a formula-trigger character, so
                // "=1+1" is written as "'=1+1".
                if (!isNumeric && text.Length > 0 && "=+-@\t\r".IndexOf(text[0]) >= 0)
                    text = "'" + text;
                writer.Write(text.Replace("\"", "\"\""));
            }

            if (!isNumeric)
                writer.Write("\"");
        }
    }
}
