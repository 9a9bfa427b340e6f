/*
 * Builds an A4 PDF profile of one customer, downloaded as the customer name plus ".pdf". It
 * contains a logo and the name, a rule, contact and address lines, then optional tables of users,
 * attachments, notes and tickets. User data comes from MembershipR, and services are resolved
 * through IoCWorker. Tickets are queried through ITicketService with a single rule matching the
 * customer id, run as the logged-in user. Dates are converted from UTC to that user's time zone,
 * and a table section is left out when its collection is null or empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Export
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using iTextSharp.text.pdf.draw;

    public class PdfCustomerDetailExport : FileResult
    {
        private Requestor.Domain.Model.Entities.Customer _customer;

        public PdfCustomerDetailExport(Customer customer) : base("application/pdf")
        {
            this._customer = customer;
            FileDownloadName = _customer.Name + ".pdf";
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 60, 50, 50, 80);
            var outputStream = response.OutputStream;

            using (var memoryStream = new MemoryStream())
            {
                // CloseStream = false keeps doc.Close() from closing memoryStream, which is read
                // after the document is closed.
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, memoryStream).CloseStream = false;

                // prepare fonts
                var bfontName =  BaseFont.CreateFont(System.Web.Hosting.HostingEnvironment.MapPath("~/Fonts/ARIALUNI.TTF"), BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                var labelFont = new iTextSharp.text.Font(bfontName, 10, iTextSharp.text.Font.NORMAL);
                var valueFont = new iTextSharp.text.Font(bfontName, 10, iTextSharp.text.Font.BOLD);
                var headerFont = new iTextSharp.text.Font(bfontName, 12, iTextSharp.text.Font.NORMAL);
                var bodyFont = new iTextSharp.text.Font(bfontName, 14, iTextSharp.text.Font.NORMAL);
                var titleFont = new iTextSharp.text.Font(bfontName, 14, iTextSharp.text.Font.BOLD);

                // open document for writing
                doc.Open();

                // The title paragraph holds the logo as an inline image chunk, followed by the
                // name in bold 14 pt.
                Paragraph title = new Paragraph();
                //Prepend LOGO
                if (_customer.Image != null)
                {
                    // Customer.Image is passed to Image.GetInstance. When it is null, the default
                    // picture under Content/images is loaded instead.
                    var logo = iTextSharp.text.Image.GetInstance(_customer.Image);
                    title.Add(new Chunk(logo, 0, 0));
                }
                else
                {
                    var logo = iTextSharp.text.Image.GetInstance(new FileStream(System.Web.Hosting.HostingEnvironment.MapPath("~/Content/images/customer-default.png"), FileMode.Open, FileAccess.Read));
                    title.Add(new Chunk(logo, 0, 0));
                }
                title.Add(new Chunk(_customer.Name, titleFont));
                doc.Add(title);

                // Create an instance of the LineSeparator class
                LineSeparator line = new LineSeparator(1.5f, 100f, BaseColor.Black, 1, -1);

                doc.Add(new Paragraph(new Chunk(line)));
                doc.Add(Chunk.Newline);

                doc.Add(Chunk.Newline);

                var phoneLine = new Paragraph();
                phoneLine.Add(new Chunk("Telefon: ", labelFont));
                // Phones are ordered by Index and joined with ", ". Phones with Index 2 "222" and
                // Index 1 "111" give "Telefon: 111, 222". With none, only the label is printed.
                if (_customer.Phones.Any())
                {
                    phoneLine.Add(new Chunk(string.Join(", ", _customer.Phones.OrderBy(x => x.Index).Select(x => x.Phone)), labelFont));
                }
                doc.Add(phoneLine);

                var emailLine = new Paragraph();
                emailLine.Add(new Chunk("Email: ", labelFont));
                // The emails follow the same rule as the phones: ordered by Index, joined with
                // commas, and only the label when there are none.
                if (_customer.Emails.Any())
                {
                    emailLine.Add(new Chunk(string.Join(", ", _customer.Emails.OrderBy(x => x.Index).Select(x => x.Email)), labelFont));
                }
                doc.Add(emailLine);

                var webLine = new Paragraph();
                webLine.Add(new Chunk("Web: ", labelFont));
                webLine.Add(new Chunk(_customer.Web, labelFont));
                doc.Add(webLine);

                doc.Add(Chunk.Newline);

                var cityLine = new Paragraph();
                cityLine.Add(new Chunk("Obec: ", labelFont));
                cityLine.Add(new Chunk(_customer.City, labelFont));
                doc.Add(cityLine);

                var postalCodeLine = new Paragraph();
                postalCodeLine.Add(new Chunk("PSČ: ", labelFont));
                postalCodeLine.Add(new Chunk(_customer.PostalCode, labelFont));
                doc.Add(postalCodeLine);

                var countryLine = new Paragraph();
                countryLine.Add(new Chunk("Země: ", labelFont));
                countryLine.Add(new Chunk(_customer.CountryCode, labelFont));
                doc.Add(countryLine);

                doc.Add(Chunk.Newline);

                var descriptionLine = new Paragraph();
                descriptionLine.Add(new Chunk("Popis: ", labelFont));
                descriptionLine.Add(new Chunk(_customer.Description, labelFont));
                doc.Add(descriptionLine);

                doc.Add(Chunk.Newline);

                // The logged-in user supplies the key, role flags and time zone for the ticket
                // query further down.
                var loggedUser = Requestor.Application.Core.Users.MembershipR.GetUser();

                if (_customer.Users != null && _customer.Users.Count > 0)
                {
                    var userService = IoCWorker.Resolve<IUserDetailService>();

                    Paragraph header = new Paragraph();
                    header.Add(new Chunk("Uživatelé ", titleFont));
                    doc.Add(header);
                    doc.Add(new Paragraph("\n"));

                    // Add the table to the document
                    PdfPTable table = new PdfPTable(3);
                    table.WidthPercentage = 100;

                    foreach (CustomerUser u in _customer.Users)
                    {
                        // Display data is looked up by the CustomerUser's provider key, not taken
                        // from the CustomerUser itself.
                        var usr = Users.MembershipR.GetUserByUserProviderKey(u.UserProviderKey);

                        var userDetail = userService.Get(u.UserProviderKey);

                        table.AddCell(new PdfPCell(new Phrase(usr.FullName, headerFont)));
                        table.AddCell(new PdfPCell(new Phrase(usr.Email, headerFont)));

                        table.AddCell(new PdfPCell(new Phrase(string.Join(", ", usr.Phones), headerFont)));
                    }
                    doc.Add(table);

                    doc.Add(Chunk.Newline);

                }

                if (_customer.CustomerAttachments != null && _customer.CustomerAttachments.Count > 0)
                {
                    Paragraph header = new Paragraph();
                    header.Add(new Chunk("Přílohy ", titleFont));
                    doc.Add(header);

                    doc.Add(new Paragraph("\n"));

                    // Add the table to the document
                    PdfPTable table = new PdfPTable(1);
                    table.WidthPercentage = 100;

                    foreach (CustomerAttachment ca in _customer.CustomerAttachments)
                    {
                        table.AddCell(new PdfPCell(new Phrase(ca.RealFileName, headerFont)));
                    }
                    doc.Add(table);

                    doc.Add(Chunk.Newline);
                }

                if (_customer.CustomerDescriptions != null && _customer.CustomerDescriptions.Count > 0)
                {
                    Paragraph header = new Paragraph();
                    header.Add(new Chunk("Poznámky ", titleFont));
                    doc.Add(header);

                    doc.Add(new Paragraph("\n"));

                    // Add the table to the document
                    PdfPTable table = new PdfPTable(3);
                    table.WidthPercentage = 100;

                    foreach (CustomerDescription cd in _customer.CustomerDescriptions)
                    {
                        table.AddCell(new PdfPCell(new Phrase(cd.Text.Html2Plain(), headerFont)));
                        // Each date cell fetches the current user again for its TimeZone. The "g"
                        // format gives a short date and a short time.
                        table.AddCell(new PdfPCell(new Phrase(TimeZoneInfo.ConvertTimeFromUtc(cd.DateAddUtc, Requestor.Application.Core.Users.MembershipR.GetUser().TimeZone).ToString("g"), headerFont)));
                        table.AddCell(new PdfPCell(new Phrase(cd.SubmitterFullName, headerFont)));
                    }
                    doc.Add(table);

                    doc.Add(Chunk.Newline);
                }

                var ticketService = IoCWorker.Resolve<ITicketService>();

                // The filter is a single AND rule, Index 1, where the Customer field contains this
                // customer's Id.
                var filter = new System.Collections.Generic.List<ViewRule>
                {
                    new ViewRule
                    {
                        IsAND = true,
                        Index = 1,
                        RuleOperator = ViewRuleOperatorEnum.Contains,
                        RuleField = ViewRuleFieldEnum.Customer,
                        ViewRuleValues = new System.Collections.Generic.List<ViewRuleValue>
                        {
                            new ViewRuleValue
                            {
                                RuleValueInt = _customer.Id,
                            }
                        }
                    }
                };

                // Only non-archived tickets are queried, using the super-operator base set
                // together with the logged-in user's key and flags. Take(10000) caps the number of
                // rows in the table.
                var model = ticketService.QueryTicketList(filter, loggedUser.UserProviderKey, loggedUser.IsOperator, loggedUser.IsSuperOperator, loggedUser.TimeZone, archived: false, BaseTicketSetEnum.SuperOperator)
                .Take(10000);

                if (model != null && model.Any())
                {
                    Paragraph header = new Paragraph();
                    header.Add(new Chunk("Požadavky ", titleFont));
                    doc.Add(header);

                    doc.Add(new Paragraph("\n"));

                    // Add the table to the document
                    PdfPTable table = new PdfPTable(4);
                    table.WidthPercentage = 100;

                    foreach (TicketListResult row in model)
                    {
                        table.AddCell(new PdfPCell(new Phrase(row.ticket.TicketREF, headerFont)));
                        table.AddCell(new PdfPCell(new Phrase(row.ticket.Subject, headerFont)));
                        table.AddCell(new PdfPCell(new Phrase(row.ticket.SubmitterFullName, headerFont)));
                        table.AddCell(new PdfPCell(new Phrase(TimeZoneInfo.ConvertTimeFromUtc(row.ticket.CreatedUTC, Requestor.Application.Core.Users.MembershipR.GetUser().TimeZone).ToString("g"), headerFont)));
                    }
                    doc.Add(table);

                    doc.Add(Chunk.Newline);
                }

                // Closing the document writes the finished PDF into memoryStream, which ToArray
                // then copies for the response.
                doc.Close();

                byte[] bytesInStream = memoryStream.ToArray(); // simpler way of converting to array

                response.OutputStream.Write(bytesInStream, 0, bytesInStream.Length);

            }
        }
    }
}
