/*
 * Validates and loads a bulk-import document for the requestor domain: customers, knowledge-base
 * items, groups, users, custom forms, a service tree, tickets and products, all read from one XML
 * root. Load turns the raw bytes into an ImportXml through XmlSerializer, and CheckDataIntegration
 * then checks the sections in a fixed order against the repositories. Each section check gathers
 * per-item errors and throws one exception holding them all, so the first failing section stops
 * every section after it. MakeSample builds a small example document from whatever services,
 * mailboxes and custom forms already exist.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Import
{
    [XmlRoot("RequestorImport")]
    public partial class ImportXml
    {
        /// <summary>
        /// Serialized as a wrapper element named after the field with one Customer element per
        /// item; the other lists below follow the same pattern with their own item names.
        /// </summary>
        [XmlArrayItem("Customer")]
        public List<ImportCustomer> Customers;

        [XmlArrayItem("KbCategory")]
        public List<ImportKbCategory> KbCategories;

        [XmlArrayItem("KbArticle")]
        public List<ImportKbArticle> KbArticles;

        [XmlArrayItem("InternalGroup")]
        public List<ImportInternalGroup> InternalGroups;

        [XmlArrayItem("OperatorGroup")]
        public List<ImportOperatorGroup> OperatorGroups;

        [XmlArrayItem("User")]
        public List<ImportUser> Users;

        [XmlArrayItem("CustomFormDefinition")]
        public List<ImportCustomFormDefinition> CustomFormDefinitions;

        /// <summary>
        /// Has no array attribute, so it is read as a single nested element rather than a list.
        /// </summary>
        public ImportService RootService;

        [XmlArrayItem("Ticket")]
        public List<ImportTicket> Tickets;

        [XmlArrayItem("Product")]
        public List<ImportProduct> Products;

        /// <summary>
        /// XmlSerializer builds the object through this initializer before reading elements, so a
        /// file without this element keeps the value 2.
        /// </summary>
        public int FormatVersion = 2;

        private List<Customer> newImportCustomers = new List<Customer>();
        
        /// <param name="type">After data check there is possibility thta the import has some errors. We must know if import should be cancelled or should import continue</param>
        public OperationMessage CheckDataIntegration(out string errors, ImportTypeEnum type = ImportTypeEnum.CancelImport, AutheticationTypeEnum passwordType = AutheticationTypeEnum.Database)
        {
            var res = new OperationMessage("all not done", MessageType.Error);
            errors = null;
            var sbError = new StringBuilder();
            try
            {
                //check all pointers to other imports and actual database are ok
                CheckDataIntegration_Customers(type);
                if (Customers == null)
                {
                    Customers = new List<ImportCustomer>();
                }
                CheckDataIntegration_InternalGroups();
                if (InternalGroups == null)
                {
                    InternalGroups = new List<ImportInternalGroup>();
                }

                CheckDataIntegration_OperatorGroups();
                if (OperatorGroups == null)
                {
                    OperatorGroups = new List<ImportOperatorGroup>();
                }

                CheckDataIntegration_Users(type, passwordType);
                if (Users == null)
                {
                    Users = new List<ImportUser>();
                }
                CheckDataIntegration_Products(type);
                if (Products == null)
                {
                    Products = new List<ImportProduct>();
                }
                CheckDataIntegration_Services();
                CheckDataIntegration_Tickets();
            }
            catch (Exception ex)
            {
                // The full text includes the type name and the stack trace, so errors may hold
                // many lines, including every error line gathered by a section check.
                errors = ex.ToString();
                // Only the first line of that text becomes the message, for example the type
                // prefix followed by the first collected error line such as the one for the first
                // bad customer.
                return new OperationMessage(errors.Substring(0, errors.IndexOf(Environment.NewLine)), MessageType.Error);
            }
            return new OperationMessage("Valid", MessageType.Success);
        }

        /// <summary>
        /// Runs every visible customer field rule against each imported customer. Any failure for a
        /// customer is caught and logged as one line, and checking moves on to the next customer.
        /// In CancelImport mode a name already stored also counts as an error.
        /// </summary>
        private void CheckDataIntegration_Customers(ImportTypeEnum type)
        {
            // Fields flagged DoNotShow are skipped completely, including the Name rule that
            // detects duplicate names in the file.
            var fieldData = _customerFieldRepository.Query().Where(wh => !wh.DoNotShow).ToList();
            var sbError = new StringBuilder();
            int errorsCount = 0;

            if (this.Customers != null)
            {
                // Both sets span the whole file. customerIds is shared by every ID-type custom
                // field, so the same value under two different ID fields still counts as a
                // duplicate.
                var customerIds = new HashSet<string>();
                var customerNames = new HashSet<string>();

                foreach (var customer in this.Customers)
                {
                    try
                    {
                        foreach (var field in fieldData)
                        {
                            switch (field.FieldType)
                            {
                                case CustomerFieldTypeEnum.City:
                                    if (field.Required && string.IsNullOrEmpty(customer.City)) throw new Exception("City is required.");
                                    break;
                                case CustomerFieldTypeEnum.CountryCode:
                                    if (field.Required && string.IsNullOrEmpty(customer.CountryCode)) throw new Exception("CountryCode is required.");
                                    break;
                                case CustomerFieldTypeEnum.Description:
                                    if (field.Required && string.IsNullOrEmpty(customer.Description)) throw new Exception("Description is required.");
                                    break;
                                case CustomerFieldTypeEnum.Domain:
                                    if (field.Required && string.IsNullOrEmpty(customer.EmailDomains)) throw new Exception("Domains is required.");
                                    if (!string.IsNullOrEmpty(customer.EmailDomains))
                                    {
                                        bool invalidDomain;
                                        // Only the invalid flag from the parser is used here; the
                                        // parsed domains are discarded.
                                        Utils.StringUtils.ParseEmailDomains(customer.EmailDomains, out invalidDomain);
                                        if (invalidDomain) throw new Exception("Customer emaild domain is not valid.");
                                    }
                                    break;
                                case CustomerFieldTypeEnum.Email:
                                    if (field.Required)
                                    {
                                        if (customer.Emails == null || !customer.Emails.Any()) throw new Exception("Emails is required.");
                                    }
                                    break;
                                case CustomerFieldTypeEnum.Name:
                                    if (field.Required && string.IsNullOrEmpty(customer.Name)) throw new Exception("Name is required.");
                                    // This runs whether or not the name is required, so two
                                    // customers that both have no name also count as duplicates.
                                    if (customerNames.Contains(customer.Name)) throw new Exception("Customer is twice in file");
                                    customerNames.Add(customer.Name);
                                    break;
                                case CustomerFieldTypeEnum.Phone:
                                    if (field.Required && !customer.Telephones.Any()) throw new Exception("Telephones is required.");
                                    break;
                                case CustomerFieldTypeEnum.PostalCode:
                                    if (field.Required && string.IsNullOrEmpty(customer.PostalCode)) throw new Exception("PostalCode is required.");
                                    break;
                                case CustomerFieldTypeEnum.StreetNumber:
                                    if (field.Required && string.IsNullOrEmpty(customer.StreetNo)) throw new Exception("StreetNo is required.");
                                    break;
                                case CustomerFieldTypeEnum.Tags:
                                    if (field.Required)
                                    {
                                        if (customer.Tags == null || !customer.Tags.Any()) throw new Exception("Tags is required.");
                                    }
                                    break;
                                case CustomerFieldTypeEnum.Www:
                                    if (field.Required && string.IsNullOrEmpty(customer.Www)) throw new Exception("Www is required.");
                                    if (!string.IsNullOrEmpty(customer.Www))
                                    {
                                        var regex = new Regex(@"^(\w+:\/\/|(www\.)).*$");
                                        if (!regex.IsMatch(customer.Www)) throw new Exception("Www is not valid.");
                                    }
                                    break;
                                case CustomerFieldTypeEnum.TimeZone:
                                    // A missing zone id is accepted. An id the system does not
                                    // know raises TimeZoneNotFoundException, which becomes this
                                    // message; other exceptions from the lookup are caught by the
                                    // per-customer handler with their own text.
                                    if (customer.TimeZoneId != null)
                                    {
                                        try
                                        {
                                            TimeZoneInfo.FindSystemTimeZoneById(customer.TimeZoneId);
                                        }
                                        catch (TimeZoneNotFoundException)
                                        {
                                            throw new Exception("TimeZone is not support");
                                        }
                                    }
                                    break;
                                case CustomerFieldTypeEnum.Custom:
                                    // Fields is keyed by field Id. A custom field absent from that
                                    // dictionary is not checked at all, even when it is marked
                                    // required.
                                    if (customer.Fields.ContainsKey(field.Id))
                                    {
                                        switch (field.CustomFieldType)
                                        {
                                            case CustomFieldTypeEnum.CheckBox:
                                                bool boolValue;
                                                // The required check runs first, so a required
                                                // checkbox holding "yes" is reported as required
                                                // rather than not valid. The parse ignores case, so
                                                // "True" and "false" both pass.
                                                if (field.Required && !bool.TryParse(customer.Fields[field.Id], out boolValue)) throw new Exception(field.CustomFieldTitle + " is required.");
                                                if (!string.IsNullOrEmpty(customer.Fields[field.Id]) && !bool.TryParse(customer.Fields[field.Id], out boolValue)) throw new Exception(field.CustomFieldTitle + " is not valid.");
                                                break;
                                            case CustomFieldTypeEnum.Date:
                                                DateTime dtValue;
                                                // DateTime.TryParse without a culture argument reads
                                                // the value with the current culture's formats.
                                                if (field.Required && !DateTime.TryParse(customer.Fields[field.Id], out dtValue)) throw new Exception(field.CustomFieldTitle + " is required.");
                                                if (!string.IsNullOrEmpty(customer.Fields[field.Id]) && !DateTime.TryParse(customer.Fields[field.Id], out dtValue)) throw new Exception(field.CustomFieldTitle + " is not valid.");
                                                break;
                                            case CustomFieldTypeEnum.Decimal:
                                                Double dblValue;
                                                // Double.TryParse also uses the current culture, so
                                                // whether "1,5" or "1.5" is accepted depends on the
                                                // server's settings.
                                                if (field.Required && !Double.TryParse(customer.Fields[field.Id], out dblValue)) throw new Exception(field.CustomFieldTitle + " is required.");
                                                if (!string.IsNullOrEmpty(customer.Fields[field.Id]) && !Double.TryParse(customer.Fields[field.Id], out dblValue)) throw new Exception(field.CustomFieldTitle + " is not valid.");
                                                break;
                                            case CustomFieldTypeEnum.Numeric:
                                                Int64 intValue;
                                                // Only whole numbers in the Int64 range parse;
                                                // "12.5" fails, as does a value above
                                                // 9223372036854775807.
                                                if (field.Required && !Int64.TryParse(customer.Fields[field.Id], out intValue)) throw new Exception(field.CustomFieldTitle + " is required.");
                                                if (!string.IsNullOrEmpty(customer.Fields[field.Id]) && !Int64.TryParse(customer.Fields[field.Id], out intValue)) throw new Exception(field.CustomFieldTitle + " is not valid.");
                                                break;
                                            case CustomFieldTypeEnum.Textbox:
                                                if (field.Required) if (string.IsNullOrEmpty(customer.Fields[field.Id])) throw new Exception(field.CustomFieldTitle + " is required.");
                                                break;
                                            case CustomFieldTypeEnum.MultiLine:
                                                if (field.Required) if (string.IsNullOrEmpty(customer.Fields[field.Id])) throw new Exception(field.CustomFieldTitle + " is required.");
                                                break;
                                            case CustomFieldTypeEnum.Url:
                                                if (field.Required) if (string.IsNullOrEmpty(customer.Fields[field.Id])) throw new Exception(field.CustomFieldTitle + " is required.");
                                                if (!string.IsNullOrEmpty(customer.Fields[field.Id]))
                                                {
                                                    // Uses the same prefix rule as the Www field above.
                                                    var regex = new Regex(@"^(\w+:\/\/|(www\.)).*$");
                                                    if (!regex.IsMatch(customer.Fields[field.Id])) throw new Exception(field.CustomFieldTitle + " is not valid.");
                                                }
                                                break;
                                            case CustomFieldTypeEnum.ID:
                                                if (field.Required) if (string.IsNullOrEmpty(customer.Fields[field.Id])) throw new Exception(field.CustomFieldTitle + " is required.");
                                                if (!string.IsNullOrEmpty(customer.Fields[field.Id]))
                                                {
                                                    // Because && binds tighter than ||, this reads as
                                                    // (too short) or (too long). With MinLength 3, a
                                                    // value "ab" of length 2 fails; a limit that has no
                                                    // value is not checked.
                                                    if (field.MinLength.HasValue && customer.Fields[field.Id].Length < field.MinLength || field.MaxLength.HasValue && customer.Fields[field.Id].Length > field.MaxLength)
                                                        throw new Exception("The length of id is not between max and min length");
                                                }
                                                // Empty ids are not checked for duplicates, in the
                                                // file or in the database.
                                                if (string.IsNullOrEmpty(customer.Fields[field.Id])) break;
                                                if(customerIds.Contains(customer.Fields[field.Id])) throw new Exception("Id is twice in file");
                                                customerIds.Add(customer.Fields[field.Id]);

                                                var ide = customer.Fields[field.Id].ToString();

                                                // Compares against the text value of any ID-type
                                                // field on any stored customer, not only the field
                                                // being checked.
                                                if (_customerRepository.Query().Where(x => x.CustomerFieldData.Any(an => an.TextBoxValue == ide && an.CustomerField.CustomFieldType == CustomFieldTypeEnum.ID)).Any())
                                                    throw new Exception("Id already exists in database.");
                                                break;
                                        }
                                    }
                                    break;
                                default:
                                    //nothing to do
                                    break;
                            }
                        }

                        // In other import modes, a name already in the database is not reported
                        // here.
                        if (type == ImportTypeEnum.CancelImport)
                        {
                            if (_customerRepository.Query().Where(x => x.Name == customer.Name).Any()) throw new Exception("Customer already exists in database.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Each error line names the customer, so a missing name shows as an empty
                        // pair of quotes.
                        sbError.AppendLine(string.Format("Customer: \"{0}\", ERROR: {1}", customer.Name, ex.Message));
                        errorsCount++;
                        // The loop ends on the 21st error, so the message holds at most 21 error
                        // lines plus this note.
                        if (errorsCount > 20)
                        {
                            sbError.AppendLine("There may be even some more errors.");
                            break;
                        }
                    }
                }
            }

            if (errorsCount > 0)
            {
                // All collected lines travel together in one exception message, which the caller
                // splits into its short message and its full errors text.
                throw new Exception(sbError.ToString());
            }
        }


        /// <summary>
        /// Only a name that matches an existing group is reported; a group with no name is not
        /// checked and is not an error.
        /// </summary>
        private void CheckDataIntegration_InternalGroups()
        {
            var sbError = new StringBuilder();
            int errorsCount = 0;
            if (this.InternalGroups != null)
            {
                foreach (var internalGroup in this.InternalGroups)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(internalGroup.Name))
                        {
                            if (_internalGroupRepository.Query().Where(x => x.Name == internalGroup.Name).Any())
                                throw new Exception("InternalGroup already exists in database.");
                        }
                    }
                    catch (Exception ex)
                    {
                        sbError.AppendLine(string.Format("InternalGroup: \"{0}\", ERROR: {1}", internalGroup.Name, ex.Message));
                        errorsCount++;
                        // Same cap as for customers: at most 21 error lines before the loop stops.
                        if (errorsCount > 20)
                        {
                            sbError.AppendLine("There may be even some more errors.");
                            break;
                        }
                    }
                }
            }

            if (errorsCount > 0)
            {
                throw new Exception(sbError.ToString());
            }
        }


        /// <summary>
        /// Checks each product for a name, for a stored product with the same name in CancelImport
        /// mode, and for an existing category when one is given.
        /// </summary>
        private void CheckDataIntegration_Products(ImportTypeEnum type)
        {
            var sbError = new StringBuilder();
            int errorsCount = 0;
            if (this.Products != null)
            {
                foreach (var product in this.Products)
                {
                    try
                    {
                        // The name check comes first, so a nameless product never reaches the
                        // database lookups.
                        if (string.IsNullOrEmpty(product.Name))
                            throw new Exception("Name is required.");

                        if (type == ImportTypeEnum.CancelImport)
                        {
                            if (_productRepository.Query().Where(x => x.Name == product.Name).Any())
                                throw new Exception("Product already exists in database.");
                        }

                        if (product.CategoryId.HasValue)
                        {
                            // Products without a CategoryId skip this lookup; the category is
                            // optional.
                            if (!_productCategoryRepository.Query().Any(a => a.Id == product.CategoryId))
                                throw new Exception("Category doesn't exist.");
                        }
                    }
                    catch (Exception ex)
                    {
                        sbError.AppendLine(string.Format("Products: \"{0}\", ERROR: {1}", product.Name, ex.Message));
                        errorsCount++;
                        // The loop stops after 21 failed products, as in the other sections.
                        if (errorsCount > 20)
                        {
                            sbError.AppendLine("There may be even some more errors.");
                            break;
                        }
                    }
                }
            }

            if (errorsCount > 0)
            {
                throw new Exception(sbError.ToString());
            }
        }

        #region Helper methods

        /// <summary>
        /// Builds a two-user, one-ticket example. It reads the first non-department service and the
        /// first service mailbox so the sample refers to real names, and falls back to fixed
        /// strings when the repositories return nothing.
        /// </summary>
        public static ImportXml MakeSample()
        {
            var sampleService = _serviceRepository.Query().FirstOrDefault(x => x.IsDepartment == false);
            var sampleServiceMailbox = _serviceMailboxRepository.Query().FirstOrDefault();
            var dat = new ImportXml();

            dat.Users = new List<ImportUser>()
            {
                new ImportUser(){ FirstName = "Joe", LastName = "Doe", Emails = new List<string>(){"joe.doe@domain.com"}, UserName = "joe.doe@domain.com", RoleSmartUser = true, Phones = new List<string>(){"+420000111222"}, Password = "secret"},
                new ImportUser(){ FirstName = "Mr.", LastName = "Support", Emails = new List<string>(){"Mr.Support@domain.com", "SecondMrSupportEmail@domain.com"}, UserName = "mr.support", RoleOperator = true, Phones = new List<string>(){"+420111222333", "+420123456789"}, Password = "secret"}
            };

            dat.Tickets = new List<ImportTicket>();
            // The ticket's reporter and the message author point to the usernames of the two
            // sample users above, so the sample's references to users resolve within the same
            // document.
            dat.Tickets.Add(new ImportTicket()
            {
                Type = TicketTypeEnum.ServiceRequest.ToString(),
                ServiceName = sampleService == null ? "IT Support" : sampleService.Name,
                Subject = "Imported ticket",
                Source = TicketSourceEnum.Api.ToString(),
                CreatedUTC = DateTime.Today.AddHours(10),
                FirstMessage = "<p>Initial message</p>",
                FirstMessageIsHtml = true,
                ReportedByUserName = "joe.doe@domain.com",
                DeliveredEmailFrom = "joe.doe@domain.com",
                DeliveredEmailsTo = new List<EmailAddressWithFriendlyName> { new EmailAddressWithFriendlyName { EmailAddress = "support@helpdesk.example" } },
                OperatorUserName = "operator",
                TicketState = "ServiceRequestPostponed",
                ServiceMailboxLogin = sampleServiceMailbox == null ? "SynezaTestEmail" : sampleServiceMailbox.Login,
                Messages = new List<ImportTicketMessage>()
                {
                    new ImportTicketMessage(){ CreatedUTC = new DateTime(2018, 2, 20, 8, 48, 00), Message = "Reply from the operator.", MessageIsHtml = false, IsPrivate = false, SendViaOutboundEmail = true, SendViaOutboundEmailFrom = "support@helpdesk.example"
                        , SendViaOutboundEmailTo = new []{ "joe.doe@domain.com" }, UserName = "mr.support"}
                }
            });

            //CustomForm
            var customFormSample = _customFormRepository.Query()
                        .Where(x => x.CustomFormFields.Select(y => y.Type)
                        .Intersect(new List<CustomFieldTypeEnum> { CustomFieldTypeEnum.MultiLine, CustomFieldTypeEnum.Date })
                        .Count() == 2).FirstOrDefault();

            // The query above keeps a form only when its field types, after Intersect removes
            // duplicates, include both MultiLine and Date. A form with two MultiLine fields and no
            // Date gives a count of 1 and is passed over.
            if (customFormSample != null)
            {
                // The filter guarantees that both FirstOrDefault lookups below find a field of the
                // type they ask for.
                dat.Tickets[0].CustomForms = new List<ImportCustomForm>()
                {
                    new ImportCustomForm()
                    {
                        Name = customFormSample.Name,
                        CustomFields = new List<ImportCustomField>()
                        {
                            new ImportCustomField(){ Name = customFormSample.CustomFormFields.FirstOrDefault(x=>x.Type == CustomFieldTypeEnum.MultiLine).Title, TextValue = "Import textu"},
                            new ImportCustomField(){ Name = customFormSample.CustomFormFields.FirstOrDefault(x=>x.Type == CustomFieldTypeEnum.Date).Title, DateValue = new DateTime(2018, 2, 26)}
                        }
                    }
                };
            }

            return dat;
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 text and deserializes them into a new ImportXml. Malformed
        /// XML or a shape that does not match makes Deserialize throw, and that exception reaches
        /// the caller unchanged.
        /// </summary>
        public static ImportXml Load(byte[] content)
        {
            ImportXml ds = null;

            var ser = new System.Xml.Serialization.XmlSerializer(typeof(ImportXml));
            using (var ms = new System.IO.MemoryStream(content))
            using (var sr = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8))
            using (var reader = new XmlTextReader(sr))
            {
                // With no resolver, the reader does not fetch external resources that the document
                // refers to.
                reader.XmlResolver = null;
                ds = (ImportXml)ser.Deserialize(reader);
            }
            // Lists missing from the file stay null here; CheckDataIntegration replaces several of
            // them with empty lists later.
            return ds;
        }

        #endregion
    }
}
