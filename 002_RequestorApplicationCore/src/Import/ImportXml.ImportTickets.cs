/*
 * Imports tickets, users and customers in batches from lists held on the class (Tickets, Users,
 * Customers), so a caller can spread a large import over several calls by passing back a position.
 * ImportTicket handles up to ten tickets per call. For each ticket it resolves reporter and
 * operator users by ID or name, looks up services, customers, mailboxes, custom fields and forms
 * by name, and parses enum text. It then hands the ticket to the ticket service, followed by its
 * messages, tracked times, custom field values and custom form values. Attachments are read from
 * files under App_Data/Imports.
 */
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Mime;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Linq.Dynamic;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.Security;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Import
{
    /// <summary>
    /// Importation data xml format
    /// </summary>
    public partial class ImportXml
    {
        /// <summary>
        /// Imports tickets starting at index, at most ten per call. Stops and returns an Error
        /// message at the first ticket that throws. The out value is the index of the last ticket
        /// attempted, not the next one to import: starting at 0 with 25 tickets, a clean run
        /// processes 0 to 9 and reports 9. On error it holds the failing ticket's index. If index
        /// is already past the end, it returns Success with nothing imported.
        /// </summary>
        public OperationMessage ImportTicket(int index, out int indexLastImported)
        {
            indexLastImported = index;
            // Sorting happens only on the first batch, and the sorted list is stored back into
            // Tickets. This way the indexes passed in later calls refer to the same ordering, so
            // an import must begin at index 0.
            if (index == 0)
            {
                Tickets = Tickets.OrderBy(x => x.CreatedUTC).ToList();
            }

            // The counter only limits the batch size; position is tracked by index, which advances
            // only after a ticket succeeds.
            for (var i = 0; i < 10; i++) // Max. 10 tickets per one HTTP request
            {
                if (index >= Tickets.Count())
                    break;

                indexLastImported = index;
                var ticket = Tickets[index];

                try
                {
                    // Create user for ticket/message if not exists
                    if (string.IsNullOrWhiteSpace(ticket.ReportedByUserID) && string.IsNullOrWhiteSpace(ticket.ReportedByUserName))
                    {
                        // With neither an ID nor a name, the placeholder name "-" is used so the
                        // user lookup below still has a name to resolve.
                        ticket.ReportedByUserName = "-";
                    }
                    MembershipUserR reportedByUser = GetMembershipUserRFromUserName(ticket.ReportedByUserName, createZombie: true);
                    // A supplied ReportedByUserID takes precedence over the looked-up user's key,
                    // even though the lookup above still runs.
                    string reportedByUserProviderKey = string.IsNullOrWhiteSpace(ticket.ReportedByUserID) ? reportedByUser.UserProviderKey : ticket.ReportedByUserID;
                    string reportedByFullName = !string.IsNullOrWhiteSpace(ticket.ReportedByUserFullName) ? ticket.ReportedByUserFullName : GetMembershipUserRFromUserName(ticket.ReportedByUserName, createZombie: true).FullName_PreferDisplayName;
                    // The operator key comes from OperatorUserID, else from a lookup by
                    // OperatorUserName, else null when the ticket has no operator data.
                    string operatorUserProviderKey = !string.IsNullOrWhiteSpace(ticket.OperatorUserID) ? ticket.OperatorUserID : !string.IsNullOrWhiteSpace(ticket.OperatorUserName) ? GetMembershipUserRFromUserName(ticket.OperatorUserName, createZombie: true).UserProviderKey : null;
                    string operatorFullName = null;
                    // An operator full name is only resolved when some operator field is present;
                    // otherwise both operator key and name stay null.
                    if (!string.IsNullOrWhiteSpace(ticket.OperatorUserID) || !string.IsNullOrWhiteSpace(ticket.OperatorUserName) || !string.IsNullOrWhiteSpace(ticket.OperatorUserFullName))
                    {
                        operatorFullName = !string.IsNullOrWhiteSpace(ticket.OperatorUserFullName) ? ticket.OperatorUserFullName : GetMembershipUserRFromUserName(ticket.OperatorUserName, createZombie: true).FullName_PreferDisplayName;
                    }

                    // Ticket
                    int? serviceId = string.IsNullOrWhiteSpace(ticket.ServiceName) ? (int?)null : _serviceRepository.Query().Where(x => x.Name == ticket.ServiceName).First().Id;
                    // Service and customer names are matched exactly with First, so an unknown
                    // name throws. The catch below then reports this ticket as an error and ends
                    // the batch.
                    int? customerId = string.IsNullOrWhiteSpace(ticket.CustomerName) ? (int?)null : _customerRepository.Query().Where(x => x.Name == ticket.CustomerName).First().Id;
                    // Enum.Parse is case-sensitive by default and throws on null or unknown text;
                    // Type is required, while the nullable fields below are only parsed when
                    // present.
                    TicketTypeEnum type = (TicketTypeEnum)Enum.Parse(typeof(TicketTypeEnum), ticket.Type);
                    TicketSubTypeEnum? subtype = ticket.SubType == null ? (TicketSubTypeEnum?)null : (TicketSubTypeEnum?)Enum.Parse(typeof(TicketSubTypeEnum), ticket.SubType);
                    // A ticket without Source is marked as Imported.
                    var source = ticket.Source != null ? (TicketSourceEnum)Enum.Parse(typeof(TicketSourceEnum), ticket.Source) : TicketSourceEnum.Imported;
                    UrgencyEnum? urgency = ticket.Urgency == null ? (UrgencyEnum?)null : (UrgencyEnum?)Enum.Parse(typeof(UrgencyEnum), ticket.Urgency);
                    ImpactEnum? impact = ticket.Impact == null ? (ImpactEnum?)null : (ImpactEnum?)Enum.Parse(typeof(ImpactEnum), ticket.Impact);
                    ProbabilityEnum? probality = ticket.ChangeRiskProbability == null ? (ProbabilityEnum?)null : (ProbabilityEnum?)Enum.Parse(typeof(ProbabilityEnum), ticket.ChangeRiskProbability);
                    ImpactEnum? impactChangeRisk = ticket.ChangeRiskImpact == null ? (ImpactEnum?)null : (ImpactEnum?)Enum.Parse(typeof(ImpactEnum), ticket.ChangeRiskImpact);
                    TicketStateEnum? ticketState = ticket.TicketState == null ? (TicketStateEnum?)null : (TicketStateEnum?)Enum.Parse(typeof(TicketStateEnum), ticket.TicketState);
                    int ticketId;
                    // Unlike services and customers, an unknown mailbox login yields null via
                    // FirstOrDefault instead of failing the ticket.
                    ServiceMailbox serviceMailbox = ticket.ServiceMailboxLogin != null ? _serviceMailboxRepository.Query().Where(x => x.Login == ticket.ServiceMailboxLogin).FirstOrDefault() : null;
                    // CreatedUTC.Value throws when the creation time is missing, so that field is
                    // required. The new ticket's id comes back through ticketId and is used by
                    // every later step for this ticket.
                    _ticketService.ImportTicket(type, subtype, serviceId, ticket.Subject,
                        reportedByUserProviderKey, reportedByFullName, Utils.StringUtils.ReverseFullName(reportedByFullName),
                        operatorUserProviderKey, operatorFullName, Utils.StringUtils.ReverseFullName(operatorFullName),
                        ticket.FirstMessage, ticket.FirstMessageIsHtml, source, urgency, impact, probality, impactChangeRisk,
                        ticket.ManualDeadlineUTC, ticket.CreatedUTC.Value, ticket.ClosedUTC, customerId, MakeAttachmentsList(ticket.FirstMessageAttachments),
                        ticket.DeliveredEmailFrom, ticket.DeliveredEmailFromFriendlyName, ticket.DeliveredEmailsTo, ticket.DeliveredEmailsCc,
                        ticket.DeliveredEmailsReplyTo, serviceMailbox, ticketState, out ticketId);

                    // The first message was passed with the ticket itself, so the remaining
                    // messages are imported in creation order with firstMessage set to false.
                    if (ticket.Messages != null)
                    {
                        foreach (ImportTicketMessage message in ticket.Messages.OrderBy(x => x.CreatedUTC).ToList())
                        {
                            // Same "-" fallback as for the reporter; here the name check uses
                            // IsNullOrEmpty, so a name made only of spaces is kept as it is.
                            if(string.IsNullOrWhiteSpace(message.UserID) && string.IsNullOrEmpty(message.UserName))
                            {
                                message.UserName = "-";
                            }
                            var userProviderKey = string.IsNullOrWhiteSpace(message.UserID) ? GetMembershipUserRFromUserName(message.UserName, createZombie: true).UserProviderKey : message.UserID;
                            _ticketService.ImportUserMessage(ticketId, userProviderKey, !string.IsNullOrWhiteSpace(message.UserFullName) ? message.UserFullName : GetMembershipUserRFromUserName(message.UserName, createZombie: true).FullName_PreferDisplayName, message.Message, message.MessageIsHtml,
                                firstMessage: false, isPrivate: message.IsPrivate, createdUTC: message.CreatedUTC, attachments: MakeAttachmentsList(message.Attachments),
                                deliveredEmailFrom: message.DeliveredEmailFrom, deliveredEmailFromFriendlyName: message.DeliveredEmailFromFriendlyName, deliveredEmailsTo: message.DeliveredEmailsTo, deliveredEmailsCc: message.DeliveredEmailsCc,
                                deliveredEmailsReplyTo: message.DeliveredEmailsReplyTo, sendViaOutboundEmail: message.SendViaOutboundEmail, sendViaOutboundEmailFrom: message.SendViaOutboundEmailFrom, sendViaOutboundEmailTo: message.SendViaOutboundEmailTo, sendViaOutboundEmailCc: message.SendViaOutboundEmailCc, sendViaOutboundEmailBcc: message.SendViaOutboundEmailBc);
                        }
                    }

                    // Tracked times are imported in file order; DurationInSeconds becomes a
                    // TimeSpan, e.g. 5400 gives 1 hour 30 minutes.
                    if (ticket.TrackTimes != null)
                    {
                        foreach (ImportTrackTime trackTime in ticket.TrackTimes)
                        {
                            var userProviderKey = string.IsNullOrWhiteSpace(trackTime.UserID) ? GetMembershipUserRFromUserName(trackTime.UserName, createZombie: true).UserProviderKey : trackTime.UserID;
                            _trackTimeRecordService.ImportTrackTimeRecord(ticketId, TimeSpan.FromSeconds(trackTime.DurationInSeconds), trackTime.Description, userProviderKey, !string.IsNullOrWhiteSpace(trackTime.UserFullName) ? trackTime.UserFullName : GetMembershipUserRFromUserName(trackTime.UserName, createZombie: true).FullName_PreferDisplayName, trackTime.CreatedUTC);
                        }
                    }

                    if (ticket.CustomFields != null)
                    {
                        foreach (ImportCustomField customField in ticket.CustomFields)
                        {
                            // Fields are matched by their operator title among non-system fields;
                            // no match throws and fails the ticket.
                            CustomField customFieldFromDb = _customFieldRepository.Query().Where(x => x.OperatorTitle == customField.Name && !x.System).First();
                            
                            // Value by type
                            string textVarchar1000 = null;
                            int? selectedCustomFieldItemId = null;
                            // Only the three text types fill the text value, and DropDown resolves
                            // the chosen item's id by its exact text. Other types leave both null
                            // and get their value through the typed arguments below.
                            switch (customFieldFromDb.CustomFieldType)
                            {
                                case CustomFieldTypeEnum.Textbox: textVarchar1000 = customField.TextValue; break;
                                case CustomFieldTypeEnum.MultiLine: textVarchar1000 = customField.MultilineTextValue; break;
                                case CustomFieldTypeEnum.RegularExpression: textVarchar1000 = customField.RegularExpressionValue; break;
                                case CustomFieldTypeEnum.DropDown: if (!string.IsNullOrWhiteSpace(customField.DropDownListValue)) selectedCustomFieldItemId = customFieldFromDb.CustomFieldItems.Where(x => x.Text == customField.DropDownListValue).First().Id; break;
                            }

                            // Each typed value is sent only when it matches the field's stored
                            // type. A Numeric field, for example, passes NumericValue as long
                            // while the decimal and checkbox arguments are null.
                            _ticketService.ImportCustomFieldInTicket(ticketId, customFieldFromDb.Id, textVarchar1000,
                                decimalValue: customFieldFromDb.CustomFieldType == CustomFieldTypeEnum.Decimal ? customField.DecimalValue : null,
                                integerValue: customFieldFromDb.CustomFieldType == CustomFieldTypeEnum.Numeric ? (long?)customField.NumericValue : null,
                                checkBoxValue: customFieldFromDb.CustomFieldType == CustomFieldTypeEnum.CheckBox ? customField.CheckboxValue : null,
                                selectedCustomFieldItemId: selectedCustomFieldItemId);
                        }
                    }

                    if (ticket.CustomForms != null)
                    {
                        foreach (ImportCustomForm customForm in ticket.CustomForms)
                        {
                            // Forms are found by name and their fields by title; either lookup
                            // throws when nothing matches.
                            CustomForm customFormFromDb = _customFormRepository.Query().Where(x => x.Name == customForm.Name).First();
                            foreach(ImportCustomField customFormField in customForm.CustomFields)
                            {
                                CustomFormField customFormFieldFromDb = customFormFromDb.CustomFormFields.Where(x => x.Title == customFormField.Name).First();

                                // Value by type
                                string textVarchar1000 = null;
                                int? selectedCustomFieldItemId = null;
                                // Same type handling as for custom fields, except that dropdown
                                // items are matched by Title and form fields also accept a Date
                                // value.
                                switch (customFormFieldFromDb.Type)
                                {
                                    case CustomFieldTypeEnum.Textbox: textVarchar1000 = customFormField.TextValue; break;
                                    case CustomFieldTypeEnum.MultiLine: textVarchar1000 = customFormField.MultilineTextValue; break;
                                    case CustomFieldTypeEnum.RegularExpression: textVarchar1000 = customFormField.RegularExpressionValue; break;
                                    case CustomFieldTypeEnum.DropDown: if (!string.IsNullOrWhiteSpace(customFormField.DropDownListValue)) selectedCustomFieldItemId = customFormFieldFromDb.CustomFormFieldItems.Where(x => x.Title == customFormField.DropDownListValue).First().Id; break;
                                }

                                _ticketService.ImportCustomFormFieldInTicket(ticketId, customFormFieldFromDb.Id, textVarchar1000,
                                    decimalValue: customFormFieldFromDb.Type == CustomFieldTypeEnum.Decimal ? customFormField.DecimalValue : null,
                                    integerValue: customFormFieldFromDb.Type == CustomFieldTypeEnum.Numeric ? (long?)customFormField.NumericValue : null,
                                    checkBoxValue: customFormFieldFromDb.Type == CustomFieldTypeEnum.CheckBox ? customFormField.CheckboxValue : null,
                                    dateValue: customFormFieldFromDb.Type == CustomFieldTypeEnum.Date ? customFormField.DateValue : null,
                                    selectedCustomFormFieldItemId: selectedCustomFieldItemId);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message carries the subject, creation time and full exception text.
                    // index is not advanced, so the rest of this batch is skipped.
                    return new OperationMessage($"Ticket: \"{ticket.Subject}\", created: {ticket.CreatedUTC}, ERROR: {ex.ToString()}", MessageType.Error);
                }
                // Advancing only here keeps index on the failing ticket when an exception occurs.
                index++;
            }
            return new OperationMessage("Ticket(s) imported.", MessageType.Success);
        }

        /// <summary>
        /// Builds attachment entities by reading each listed file from App_Data/Imports. The path
        /// is baseFolder + Path + FileName joined as plain strings, so Path must carry its own
        /// separators. Entries whose file is missing or resolves outside the base folder are
        /// skipped without notice. A null list makes the foreach throw, which the ticket loop
        /// catches as an error.
        /// </summary>
        private List<Attachment> MakeAttachmentsList(List<ImportTicketMessageAttachment> importedAttachmetns)
        {
            List<Attachment> attachments = new List<Attachment>();
            string baseFolder = HostingEnvironment.MapPath("~/App_Data/Imports");
            foreach (ImportTicketMessageAttachment attachment in importedAttachmetns)
            {
                string filePath = Path.GetFullPath(baseFolder + attachment.Path + attachment.FileName);
                // The trailing separator makes the prefix check require the real folder: without
                // it, a path resolving to ...\ImportsOther\a.txt would also start with
                // ...\Imports.
                string baseFullPath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (filePath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase) && File.Exists(filePath))
                {
                    FileInfo fileInfo = new FileInfo(filePath);
                    // ContentLength is the file length cast to int, and the whole file is loaded
                    // into memory as Data.
                    Attachment att = new Attachment()
                    {
                        FileName = attachment.FileName,
                        FileNameGuid = attachment.FileNameGuid,
                        ContentLength = (int)fileInfo.Length,
                        Data = File.ReadAllBytes(fileInfo.FullName),
                        ContentType = FileExtensions.GetMimeFromFile(fileInfo.FullName)
                    };
                    attachments.Add(att);
                }
            }
            return attachments;
        }

        /// <summary>
        /// Returns the string form of new Guid() when the Active Directory LDAP module is inactive;
        /// otherwise it returns a fixed SID-formatted string.
        /// </summary>
        private string GetEmptyUserProviderKey()
        {
            if (!RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active)
            {
                return new Guid().ToString();
            }
            else
            {
                return "S-1-0-00-0000000000-0000000000-00000000-0000";
            }
        }

        /// <summary>
        /// Imports up to countForImport users from index and returns the index after the last one
        /// processed, or 0 when Users is empty. With 25 users, index 20 and count 10, users 20 to
        /// 24 are imported and 25 is returned. If index is already at or past the end, or
        /// countForImport is 0, nothing is imported yet index + 1 is returned.
        /// </summary>
        public int Import_Users(int index, int countForImport, bool afterLoggingChangePassword, ref List<UserContainer> emails, ImportTypeEnum type, AutheticationTypeEnum passwordType)
        {
            // emails is a ref list and is only created here when the caller passes null.
            if (emails == null)
            {
                emails = new List<UserContainer>();
            }
            int lastIndex = index;
            int actualCount = 0;
            if (Users.Count == 0)
            {
                return 0;
            }
            for (int i = index; i < Users.Count; i++)
            {
                if (actualCount == countForImport)
                {
                    break;
                }
                Import_User(Users[i], type, afterLoggingChangePassword, passwordType);
                actualCount++;
                lastIndex = i;
            }
            return lastIndex + 1;
        }

        /// <summary>
        /// Same paging and return value as Import_Users, but customers collected during the batch
        /// are written in one bulk insert followed by a single SaveChanges.
        /// </summary>
        public int Import_Customers(int index, int countForImport, ImportTypeEnum userImportType)
        {
            // Clearing first means the bulk insert below only sees entries gathered during this
            // call, not those from an earlier batch.
            newImportCustomers.Clear();
            int lastIndex = index;
            int actualCount = 0;
            if (Customers.Count == 0)
            {
                return 0;
            }
            for (int i = index; i < Customers.Count; i++)
            {
                if (actualCount == countForImport)
                {
                    break;
                }
                Import_Customers(Customers[i], userImportType);
                actualCount++;
                lastIndex = i;
            }
            // Nothing from this batch is persisted until this point, so an exception in the loop
            // above leaves the batch's collected customers unsaved.
            _customerRepository.BulkInsert(newImportCustomers);
            _unitOfWork.SaveChanges();
            return lastIndex + 1;
        }
    }
}
