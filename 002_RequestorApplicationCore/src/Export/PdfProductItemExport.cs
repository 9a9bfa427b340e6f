/*
 * Renders one product item as a PDF download. The page has a heading with the product name, a
 * horizontal rule, the name of the owning customer or user, and a borderless two-column table of
 * field labels and values. WriteFile builds the whole document with iTextSharp in a memory stream,
 * closes it, and only then copies the finished bytes to the response. Table rows follow the order
 * of the field list passed to the constructor. A custom field the item has no data for, or a field
 * type other than Custom and Description, adds no row.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using Document = iTextSharp.text.Document;

namespace Requestor.Application.Core.Export
{
    /// <summary>
    /// MVC file result served as application/pdf under the download name given to the constructor.
    /// </summary>
    public class PdfProductItemExport : FileResult
    {

        private ProductItemWithData _productItemWithData;
        private List<ProductField> _productFields;

        public PdfProductItemExport(ProductItemWithData productItemWithData, List<ProductField> productFields, string fileDownloadName) :
            base("application/pdf")
        {
            _productItemWithData = productItemWithData;
            _productFields = productFields;
            FileDownloadName = fileDownloadName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {

            // A4 page with margins, in points, of 60 left, 50 right, 50 top and 80 bottom.
            Document doc = new Document(PageSize.A4, 60f, 50f, 50f, 80f);

            Stream outputStream = response.OutputStream;
            using (MemoryStream memoryStream = new MemoryStream())
            {

                PdfWriter pdfWriter = PdfWriter.GetInstance(doc, memoryStream);
                // Stops doc.Close from closing the memory stream. The using block disposes it
                // instead.
                pdfWriter.CloseStream = false;
                doc.Open();

                // Arial Unicode is loaded from the site's Fonts folder with IDENTITY_H encoding,
                // so characters outside Latin-1 can be drawn. The false argument means the font is
                // not embedded.
                BaseFont bfArial = BaseFont.CreateFont(HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"), BaseFont.IDENTITY_H, false);
                // Style 0 is normal. Body text uses 10 pt and headings use 14 pt.
                Font fontArial = new Font(bfArial, 10, 0);
                Font headerFont = new Font(bfArial, 14, 0);

                // A black rule 1.5 points thick, spanning 100 percent of the width, centered, with
                // an offset of -1.
                LineSeparator ls = new LineSeparator(1.5f, 100, BaseColor.Black, Element.ALIGN_CENTER, -1);

                doc.Add(new Phrase(_productItemWithData.ProductItem.Product.Name, headerFont));
                doc.Add(new Paragraph(new Chunk(ls)));
                // The heading shows the customer's name when the item has a CustomerId. Otherwise
                // it shows the full name of the user found by the item's UserProviderKey.
                doc.Add(new Phrase(_productItemWithData.ProductItem.CustomerId != null ? _productItemWithData.ProductItem.Customer.Name : MembershipR.GetUserByUserProviderKey(_productItemWithData.ProductItem.UserProviderKey).FullName, headerFont));

                // Two columns, label then value. Cells are always added in pairs, so every label
                // stays in the left column.
                PdfPTable table = new PdfPTable(2);
                table.WidthPercentage = 100;
                table.SpacingAfter = 10f;
                table.DefaultCell.Border = 0;

                foreach (ProductField pf in _productFields)
                {

                    if (pf.FieldType == ProductFieldTypeEnum.Custom)
                    {
                        // If the item has no data for this custom field, no cells are added and
                        // the field is left out of the PDF.
                        var fieldData = _productItemWithData.ProductFieldData.FirstOrDefault(f => f.ProductFieldId == pf.Id);

                        if (fieldData != null)
                        {

                            if (pf.FieldType == ProductFieldTypeEnum.Custom)
                            {
                                table.AddCell(new Phrase(fieldData.ProductField.CustomFieldTitle + ":", fontArial));
                                switch (fieldData.ProductField.CustomFieldType)
                                {
                                    case CustomFieldTypeEnum.CheckBox:
                                        table.AddCell(new Phrase(fieldData.CheckBoxValue != null ? (bool)fieldData.CheckBoxValue ? LocalizationRes.yes : LocalizationRes.no : string.Empty, fontArial));
                                        break;
                                    case CustomFieldTypeEnum.MultiLine:
                                    case CustomFieldTypeEnum.Textbox:
                                    case CustomFieldTypeEnum.Url:
                                        table.AddCell(new Phrase(fieldData.TextBoxValue, fontArial));
                                        break;
                                    case CustomFieldTypeEnum.Decimal:
                                        // ToString on a nullable with no value returns an empty
                                        // string, so a missing number gives an empty value cell.
                                        // The same applies to LongValue below.
                                        table.AddCell(new Phrase(fieldData.DoubleValue.ToString(), fontArial));
                                        break;
                                    case CustomFieldTypeEnum.Numeric:
                                        table.AddCell(new Phrase(fieldData.LongValue.ToString(), fontArial));
                                        break;
                                    case CustomFieldTypeEnum.Date:
                                        table.AddCell(new Phrase(fieldData.DateValue != null ? ((DateTime)fieldData.DateValue).ToShortDateString() : string.Empty, fontArial));
                                        break;
                                    case CustomFieldTypeEnum.DropDown:
                                        if (fieldData.ProductFieldItemId != null)
                                            table.AddCell(new Phrase(fieldData.ProductFieldItem.Title, fontArial));
                                        else
                                            table.AddCell(new Phrase(string.Empty, fontArial));
                                        break;
                                    default:
                                        // Any custom type not listed above shows this placeholder
                                        // text.
                                        table.AddCell(new Phrase("UNDEFINED", fontArial));
                                        break;
                                }
                            }

                        }

                    }
                    else if (pf.FieldType == ProductFieldTypeEnum.Description)
                    {

                        table.AddCell(new Phrase(LocalizationRes.Description + ":", fontArial));
                        table.AddCell(new Phrase(_productItemWithData.ProductItem.Description, fontArial));
                    }

                }
                doc.Add(table);
                // Close must come before ToArray, because iText writes the remaining PDF structure
                // only when the document is closed.
                doc.Close();

                byte[] bytes = memoryStream.ToArray();
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
