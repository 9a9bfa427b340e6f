/*
 * Creates a ticket from an incoming email on behalf of a sender who may not have an account yet.
 * An unknown sender gets a new account only when the log-on settings allow unregistered senders
 * and SQL authentication is active. The ticket is then inserted and saved, and an automatic reply
 * is queued if the notification filter allows it. For an account created in this call, unless the
 * requestor is shielded, a generated password is set and emailed with the account details. The
 * ticket reference and id come back through the out parameters, and the outcome as an
 * OperationMessage.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.UploadHelper;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using Requestor.IoC;

namespace Requestor.Application.Core.Tickets
{
    public class TicketAnonymous
    {

        public OperationMessage InsertAnonymousTicket(MembershipUserR submitter, UserAccountStorageEnum userStorage, bool isMobileDevice, int? serviceId, string email, string subject, string body, bool isHtml, List<Attachment> attachments, TicketTypeEnum ticketTypeForService, RolesEnum userRole, ActionInterfaceSourceEnum actionInterfaceSource, out string ticketREF, out int ticketId, int? internalGroupId = null)
        {
            // Out parameters must be assigned before any return, so each early error exit leaves
            // an empty reference and id 0.
            ticketREF = "";
            ticketId = 0;
            ITicketService ticketService = IoCWorker.Resolve<ITicketService>();
            IServiceService serviceService = IoCWorker.Resolve<IServiceService>();
            IUnitOfWork unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
            INotificationEmailFilterService notificationEmailFilterService = IoCWorker.Resolve<INotificationEmailFilterService>();
            bool isNewAccount = false;
            if (submitter == null) //not registered user
            {
                // Either setting blocks account creation, so an unregistered sender is refused
                // instead of being registered.
                if (CustomPagesConfig.loadedConfig.LogOnPage.RegisteredEmailsOnly || !RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
                {
                    return new OperationMessage(LocalizationRes.CannotCreateNewTicketAnonymousNotRegisteredAccount, MessageType.Error);
                }
                else
                {
                    try
                    {
                        submitter = MembershipR.CreateAccountFromEmail(email, null, Languages.GetCurrentLanguage(), userRole, ActionInterfaceSourceEnum.Automatic, internalGroupId);
                        isNewAccount = true;
                    }
                    catch (Exception ex)
                    {
                        // A failure while creating the account is logged and reported with the
                        // exception text, and no ticket is created.
                        string message = string.Format(LocalizationRes.CannotCreateAccount, email, ex.Message);
                        Logs.AddErrorLog(message);
                        return new OperationMessage(LocalizationRes.CannotCreateTicket + " " + message, MessageType.Error);
                    }
                }
            }
            // Submitter can still be null here only if account creation returned null; that case
            // falls through to the empty error message at the end.
            if (submitter != null)
            {
                // The caller's ticket type applies only when the service exists and is not
                // disabled; otherwise EndUserTicket is used.
                TicketTypeEnum _ticketTypeForService = TicketTypeEnum.EndUserTicket;
                if (serviceId.HasValue)
                {
                    Service service = serviceService.Get(serviceId.Value);
                    // A service that is missing or disabled keeps the caller's serviceId but drops
                    // the caller's ticket type.
                    if (service != null && !service.Disabled)
                    {
                        serviceId = service.Id;
                        _ticketTypeForService = ticketTypeForService;
                    }
                }
                ticketService.InsertTicket(_ticketTypeForService, null, serviceId, null, subject, submitter.UserProviderKey, null, null, body, isHtml, TicketSourceEnum.Email, attachments, null, null, null, null, null, null, null, null, null, isMobileDevice, null, null, null, null, null, null, actionInterfaceSource, null, out ticketREF, out ticketId);
                // The ticket is saved before any email work, and the success message built next
                // already carries the new reference.
                unitOfWork.SaveChanges();
                OperationMessage message = new OperationMessage(string.Format(LocalizationRes.TicketCreated, ticketREF), MessageType.Success);

                // The filter is checked for the incoming-email-created resource, while the reply
                // that is queued uses the TicketCreated template.
                if (notificationEmailFilterService.CanSendNotification(submitter.User.Email, NotificationResourceEnum.IncomingEmailTicketCreated))
                {
                    Ticket ticket = ticketService.GetTicket(ticketREF);
                    EmailCore.InsertAutomaticReplyEmailToQueue(submitter.User.Email, submitter.FullName, NotificationResourceEnum.TicketCreated, null, ticket, submitter);
                }

                // Credentials are sent only for an account created in this call and only when the
                // requestor is not shielded. The password has 8 characters, at least one of them
                // non-alphanumeric.
                if (isNewAccount && !CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor)
                {
                    //send email about created account
                    string newPass = System.Web.Security.Membership.GeneratePassword(8, 1);
                    //create password for account
                    Domain.Model.Entities.User user = UserManagers.GetUserManager(userStorage).FindByName(submitter.UserName);
                    // Only SQL-stored accounts have their password reset here. Any other storage
                    // returns an error even though the ticket has already been saved.
                    if (user.AccountStorage == UserAccountStorageEnum.SQL)
                    {
                        if ((user.GetUserManager() as SQLUserManager).ResetPassword(user, newPass).Succeeded)
                        {
                            Email email2 = new Email
                            {
                                Subject = Languages.GetText("EmailOthers", "TicketAnonymousAccountCreatedSubject"),
                                Body = Languages.GetText("EmailOthers", "TicketAnonymousAccountCreatedBody").Replace("%USERNAME%", submitter.UserName).Replace("%PASSWORD%", newPass).Replace("%URL%", RequestorConfig.loadedConfig.BaseUrl),
                                Html = false,
                                To = new EmailTo[] { new EmailTo { EmailAddress = submitter.User.Email } }
                            };
                            string errorMessage;
                            // A failed send does not fail the operation; it only appends a note to
                            // the success message.
                            if (!EmailCore.SendEmail(out errorMessage, email2))
                            {
                                message.Message += " Email has not been sent - error when sending email.";
                            }
                        }
                    }
                    else
                    {
                        return new OperationMessage("Is not a requestor account.", MessageType.Error);
                    }
                }
                return message;
            }
            return new OperationMessage("", MessageType.Error);
        }
    }
}
