/*
 * Builds a CSV download of product items, with a semicolon as the default separator. The
 * constructor stores the items, the field definitions and the separator, and the MVC pipeline
 * later calls WriteFile, which renders the whole file into a memory stream before copying it to
 * the response. WriteFilter writes one header row from the field definitions, then one row per
 * item, visiting the fields in the same order so each value sits under its title. Every cell,
 * empty or not, is followed by the separator, so each row ends with a trailing separator.
 */
using System;
using Requestor.Application.Core.Users;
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
    /// the product items and fields passed to the constructor.
    /// </summary>
    public class CsvProductUserResult : FileResult
    {
        /// <summary>
        /// Cell delimiter, a semicolon unless the caller passes another character.
        /// </summary>
        readonly char _separator;
        List<ProductItemWithData> _productItems;
        List<ProductField> _productFields;

        public CsvProductUserResult(List<ProductItemWithData> productItems, List<ProductField> productFields, string fileDownloadName, char separator = ';') :
            base("text/csv")
        {
            _productItems = productItems;
            _productFields = productFields;
            FileDownloadName = fileDownloadName;
            _separator = separator;
        }

        /// <summary>
        /// Rendering into a MemoryStream first means the response gets the CSV bytes only after the
        /// whole file has been built.
        /// </summary>
        protected override void WriteFile(HttpResponseBase response)
        {

            var outputStream = response.OutputStream;
            using (var memoryStream = new MemoryStream())
            {
                WriteFilter(memoryStream);
                var buffer = memoryStream.ToArray();
                outputStream.Write(buffer, 0, (int)memoryStream.Length);
            }
        }

        private void WriteFilter(Stream stream)
        {
            // The writer is flushed but never disposed, because disposing it would also close the
            // memory stream that WriteFile still reads. With Encoding.UTF8 the writer puts a byte
            // order mark at the start of the stream.
            var streamWriter = new StreamWriter(stream, Encoding.UTF8);
            WriteHeaderLine(streamWriter);
            streamWriter.WriteLine();
            WriteDataLines(streamWriter);
            // Without this flush, characters still buffered in the writer would be missing from
            // the array WriteFile copies.
            streamWriter.Flush();
        }

        /// <summary>
        /// Each item becomes one row, and the inner loop follows _productFields in the same order
        /// as WriteHeaderLine, which keeps values under their titles.
        /// </summary>
        private void WriteDataLines(StreamWriter streamWriter)
        {
            foreach (ProductItemWithData prdItemWData in _productItems)
            {
                foreach (ProductField field in _productFields)
                {
                    if (field.FieldType == ProductFieldTypeEnum.Custom)
                    {
                        // Custom values are matched by field id. If the item has no data for this
                        // field, nothing is written here, but the separator below still is, which
                        // leaves an empty cell.
                        var fieldData = prdItemWData.ProductFieldData.FirstOrDefault(f => f.ProductFieldId == field.Id);

                        if (fieldData != null)
                        {
                            switch (fieldData.ProductField.CustomFieldType)
                            {
                                case CustomFieldTypeEnum.CheckBox:
                                    // Nullable checkbox: true gives the localized yes, false the
                                    // localized no, and null gives an empty quoted cell.
                                    WriteValue(streamWriter, fieldData.CheckBoxValue != null ? (bool)fieldData.CheckBoxValue ? LocalizationRes.yes : LocalizationRes.no : string.Empty);
                                    break;
                                case CustomFieldTypeEnum.MultiLine:
                                case CustomFieldTypeEnum.Textbox:
                                case CustomFieldTypeEnum.Url:
                                    WriteValue(streamWriter, fieldData.TextBoxValue);
                                    break;
                                case CustomFieldTypeEnum.Decimal:
                                    // A boxed double or long counts as numeric in WriteValue, so
                                    // these cells are written without quotes.
                                    WriteValue(streamWriter, fieldData.DoubleValue);
                                    break;
                                case CustomFieldTypeEnum.Numeric:
                                    WriteValue(streamWriter, fieldData.LongValue);
                                    break;
                                case CustomFieldTypeEnum.Date:
                                    WriteValue(streamWriter, fieldData.DateValue != null ? ((DateTime)fieldData.DateValue).ToShortDateString() : string.Empty);
                                    break;
                                case CustomFieldTypeEnum.DropDown:
                                    // A DropDown stores the id of the chosen option, and the
                                    // option's title is what gets exported.
                                    if (fieldData.ProductFieldItemId != null)
                                        WriteValue(streamWriter, fieldData.ProductFieldItem.Title);
                                    else
                                        WriteValue(streamWriter, string.Empty);
                                    break;
                                default:
                                    // Any custom type not listed above gets this placeholder text.
                                    WriteValue(streamWriter, "UNDEFINED");
                                    break;
                            }
                        }

                    }
                    else if (field.FieldType == ProductFieldTypeEnum.Description)
                    {
                        WriteValue(streamWriter, prdItemWData.ProductItem.Description);
                    }
                    else if (field.FieldType == ProductFieldTypeEnum.UserOrCompany)
                    {
                        // If the lookup returns null, the null-conditional passes null on, and
                        // WriteValue writes an empty quoted cell.
                        WriteValue(streamWriter, MembershipR.GetUserByUserProviderKey(prdItemWData.ProductItem.UserProviderKey, false, null)?.FullName);
                    }
                    // This separator is written for every field, including types that match no
                    // branch above, so each row has as many cells as the header.
                    streamWriter.Write(_separator);
                }
                streamWriter.WriteLine();
            }
        }

        private void WriteHeaderLine(StreamWriter streamWriter)
        {

            // Custom fields take their own title, while Description and UserOrCompany take
            // localized titles. Any other type gets only a separator, so its column has an empty
            // title.
            foreach (ProductField field in _productFields)
            {
                if (field.FieldType == ProductFieldTypeEnum.Custom)
                {
                    WriteValue(streamWriter, field.CustomFieldTitle);
                }
                else if (field.FieldType == ProductFieldTypeEnum.Description)
                {
                    WriteValue(streamWriter,
                        LocalizationRes.Description);
                }
                else if (field.FieldType == ProductFieldTypeEnum.UserOrCompany)
                {
                    WriteValue(streamWriter,
                        LocalizationRes.User);
                }
                streamWriter.Write(_separator);
            }

        }

        /// <summary>
        /// Numbers are written bare. Anything else, including null, is wrapped in double quotes, so
        /// null becomes "". Inner quotes are doubled as CSV requires, so ab"c becomes "ab""c".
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
                // Text that starts with =, +, -, @, a tab or a carriage return gets a leading
                // apostrophe so spreadsheet programs do not treat it as a formula. For example,
                // the string -5 is written as "'-5", while the long -5 is numeric and stays -5.
                if (!isNumeric && text.Length > 0 && "=+-@\t\r".IndexOf(text[0]) >= 0)
                    text = "'" + text;
                writer.Write(text.Replace("\"", "\"\""));
            }

            if (!isNumeric)
                writer.Write("\"");
        }
    }
}
