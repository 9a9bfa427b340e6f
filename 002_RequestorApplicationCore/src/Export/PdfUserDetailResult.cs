/*
 * Renders a user's profile as a PDF table of label and value rows and sends it as a file download.
 * The constructor copies the user's custom field values into a list. WriteFile buffers the PDF in
 * memory and attaches PdfRequestorHeaderFooter as the page event handler. It then fills a
 * borderless two-column table, with labels taken from LocalizationRes. Standard properties get a
 * row only when they have a value, except Language and Timezone, which always get one. Each custom
 * field also gets a row when its typed value is set. The bytes are written to the response after
 * the document closes.
 */
using Requestor.Application.Core.Utils;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Core.Export
{
    public class PdfUserDetailResult : FileResult
    {
        private readonly UserDetail _userDetail;
        private readonly IList<UserFieldData> _fieldData;


        public PdfUserDetailResult(UserDetail userDetail, string fileDownloadName) : base("application/pdf")
        {
            _userDetail = userDetail;
            // Calling ToList reads the custom field data once, at construction time, rather than
            // each time it is enumerated.
            _fieldData = userDetail.User.UserFieldData.ToList();
            FileDownloadName = fileDownloadName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            var document = new iTextSharp.text.Document(PageSize.A4, 60, 50, 50, 80);
            var outputStream = response.OutputStream;
            using (var memoryStream = new MemoryStream())
            {
                var writer = PdfWriter.GetInstance(document, memoryStream);
                // This keeps memoryStream open when the document closes, so its bytes can still be
                // copied to the response.
                writer.CloseStream = false;
                document.Open();
                var baseFont = BaseFont.CreateFont(HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"),
                    BaseFont.IDENTITY_H, false);
                var font10 = new Font(baseFont, 10, Font.NORMAL);

                // The handler is registered before the table is added, so its callbacks run for
                // each page the content fills.
                writer.PageEvent = new PdfRequestorHeaderFooter();



                // The table has two equal-width columns across the full width, with no cell
                // borders and 20 pt of space above and below. Every row adds exactly two cells,
                // one label and one value, which keeps each pair on one line.
                var table = new PdfPTable(2);
                table.WidthPercentage = 100;
                table.SetWidths(new[] { 1, 1 });
                table.DefaultCell.Border = 0;
                table.SpacingBefore = 20;
                table.SpacingAfter = 20;

                if (!string.IsNullOrEmpty(_userDetail.FirstName))
                {
                    table.AddCell(new Phrase(Domain.Model.Enumerations.LocalizationRes.FirstName, font10));
                    table.AddCell(new Phrase(_userDetail.FirstName, font10));
                }

                if (!string.IsNullOrEmpty(_userDetail.LastName))
                {
                    table.AddCell(new Phrase(Domain.Model.Enumerations.LocalizationRes.LastName, font10));
                    table.AddCell(new Phrase(_userDetail.LastName, font10));
                }

                if (!string.IsNullOrEmpty(_userDetail.DisplayName))
                {
                    table.AddCell(new Phrase(Domain.Model.Enumerations.LocalizationRes.DisplayName, font10));
                    table.AddCell(new Phrase(_userDetail.DisplayName, font10));
                }

                if (!string.IsNullOrEmpty(_userDetail.NoteBesideName))
                {
                    table.AddCell(new Phrase(Domain.Model.Enumerations.LocalizationRes.NoteBesideName, font10));
                    table.AddCell(new Phrase(_userDetail.NoteBesideName, font10));
                }

                // Phone numbers are sorted by Index and joined with commas. For example, Index 1
                // "555" and Index 0 "123" give "123, 555".
                if (_userDetail.User.Phones.Any())
                {
                    table.AddCell(new Phrase(Domain.Model.Enumerations.LocalizationRes.Phone, font10));
                    table.AddCell(new Phrase(string.Join(", ", _userDetail.User.Phones.OrderBy(o => o.Index).Select(s => s.Phone)), font10));
                }

                // The row appears when either the primary or any secondary address exists.
                // Secondary addresses come first and the primary is appended last. For example,
                // secondaries "b@x" and "c@x" with primary "a@x" give "b@x, c@x, a@x".
                if (!string.IsNullOrEmpty(_userDetail.User.Email) || _userDetail.User.SecondaryEmails.Any())
                {
                    table.AddCell(new Phrase(Domain.Model.Enumerations.LocalizationRes.Email, font10));
                    var emails = _userDetail.User.SecondaryEmails.Select(s => s.Email).ToList();
                    emails.Add(_userDetail.User.Email);
                    table.AddCell(new Phrase(string.Join(", ", emails), font10));
                }

                // Language and Timezone have no emptiness check and always produce a row.
                table.AddCell(new Phrase(Domain.Model.Enumerations.LocalizationRes.Language, font10));
                table.AddCell(new Phrase(_userDetail.Language.ToLangTag(), font10));

                table.AddCell(new Phrase(Domain.Model.Enumerations.LocalizationRes.Timezone, font10));
                table.AddCell(new Phrase(_userDetail.TimeZone.DisplayName, font10));

                if (!string.IsNullOrEmpty(_userDetail.User.UserName))
                {
                    table.AddCell(new Phrase(Domain.Model.Enumerations.LocalizationRes.UserName, font10));
                    table.AddCell(new Phrase(_userDetail.User.UserName, font10));
                }

                // Custom fields appear in the order of the list taken in the constructor, after
                // all the standard rows.
                foreach (var fieldData in _fieldData)
                {
                    switch (fieldData.UserField.CustomFieldType)
                    {
                        case CustomFieldTypeEnum.Date:
                            // Inside the switch, continue moves straight to the next field, so
                            // neither the label nor the value cell is added and the columns stay
                            // paired.
                            if (!fieldData.DateValue.HasValue) continue;
                            table.AddCell(new Phrase(fieldData.UserField.CustomFieldTitle, font10));
                            // The "d" format gives the short date pattern of the current thread
                            // culture.
                            table.AddCell(new Phrase(fieldData.DateValue.Value.ToString("d"), font10));
                            break;
                        case CustomFieldTypeEnum.DropDown:
                            if (!fieldData.UserFieldItemId.HasValue) continue;
                            table.AddCell(new Phrase(fieldData.UserField.CustomFieldTitle, font10));
                            // A drop-down field is shown when an item id is set. If the item itself is
                            // not loaded, the value cell gets a null text.
                            table.AddCell(new Phrase(fieldData.UserFieldItem?.Title, font10));
                            break;
                        case CustomFieldTypeEnum.Decimal:
                            if (!fieldData.DoubleValue.HasValue) continue;
                            table.AddCell(new Phrase(fieldData.UserField.CustomFieldTitle, font10));
                            // The number is formatted with the current culture, so the decimal
                            // separator can vary by server locale.
                            table.AddCell(new Phrase(fieldData.DoubleValue.Value.ToString(), font10));
                            break;
                        case CustomFieldTypeEnum.CheckBox:
                            if (!fieldData.CheckBoxValue.HasValue) continue;
                            table.AddCell(new Phrase(fieldData.UserField.CustomFieldTitle, font10));
                            // bool.ToString prints "True" or "False" and does not use a localized
                            // label.
                            table.AddCell(new Phrase(fieldData.CheckBoxValue.Value.ToString(), font10));
                            break;
                        case CustomFieldTypeEnum.Numeric:
                            if (!fieldData.LongValue.HasValue) continue;
                            table.AddCell(new Phrase(fieldData.UserField.CustomFieldTitle, font10));
                            table.AddCell(new Phrase(fieldData.LongValue.Value.ToString(), font10));
                            break;
                        case CustomFieldTypeEnum.Url:
                        // All three text-like field types read the same TextBoxValue, and a row is
                        // skipped only when that value is null or empty.
                        case CustomFieldTypeEnum.Textbox:
                        case CustomFieldTypeEnum.MultiLine:
                            if (!string.IsNullOrEmpty(fieldData.TextBoxValue))
                            {
                                table.AddCell(new Phrase(fieldData.UserField.CustomFieldTitle, font10));
                                table.AddCell(new Phrase(fieldData.TextBoxValue, font10));
                            }

                            break;
                    }
                }

                document.Add(table);

                // Closing finishes the PDF and fires the last page events before the buffered
                // bytes are read.
                document.Close();
                var bytes = memoryStream.ToArray();
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
