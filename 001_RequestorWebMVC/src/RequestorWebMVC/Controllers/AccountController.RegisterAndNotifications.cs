/*
 * Sends registration details by e-mail, opens the register-user dialog and the change-password
 * view, and opens the per-user e-mail and web notification dialogs. The registration mail is built
 * from the user's language version of the new-account notification. Its placeholders are filled
 * from the target user and the supplied password, and it goes to every parsed recipient. Both
 * notification dialogs apply the same access rule, then build their models through private loaders
 * that read the user's stored notification flags. The loaders fall back to the signed-in user when
 * no key is given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Google.Authenticator;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.SignalR.Hubs;
using Owin;
using RequestorLicense;
using RequestorWebMVC.Models;
using System;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Config;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Application.Core.Notifications;

namespace RequestorWebMVC.Controllers
{
    public partial class AccountController : AccountBaseController
    {
        /// <summary>
        /// Send email with registration information.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Administrator,Operator")]
        [ValidateInput(false)]
        public JsonResult RegisterUserSendEmail(string id, string password, string emails)
        {
            // The target user's language, names and e-mail address are used later to pick and fill
            // the template.
            var user = MembershipR.GetUserByUserProviderKey(id);

            List<string> emailAddresses;
            if (emails == null)
                return Json(new OperationMessage("No e-mail address.", MessageType.Error));
            else
            {
                emailAddresses = emails.Split(new char[] { ',', ';', ' ' })
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Select(x => x.Trim())
                    .ToList();

                // An input of nothing but separators, such as ", ;", ends up here with an empty
                // list. Validation stops at the first invalid address and reports it, so nothing
                // is sent while any address fails.
                if (!emailAddresses.Any())
                    return Json(new OperationMessage("No valid e-mail address.", MessageType.Error));
                else
                    foreach (var email in emailAddresses)
                        if (!email.IsValidEmail())
                            return Json(new OperationMessage(string.Format("Not a valid e-mail address \"{0}\".", email), MessageType.Error));
            }

            var emailNotification = _emailNotificationService.GetOrGetNew(NotificationResourceEnum.UserNewAccountCreated); // Same notification is used for registration
            // A null resource means there is no template for this notification, and the method
            // falls through to the not-found error at the end.
            EmailNotificationLanguage resource = NotificationCore.GetLanguageResource(emailNotification, user.Language);

            if (resource != null)
            {
                // The base URL is only substituted into the body, not the subject. In HTML mode it
                // becomes an anchor whose href and text are both the URL.
                string url = RequestorConfig.loadedConfig.BaseUrl;
                // A temporary MembershipUserR is built only to reuse its FullName composition from
                // the name parts.
                string userFullName = new MembershipUserR { FirstName = user.FirstName, MiddleName = user.MiddleName, LastName = user.LastName, UserName = user.UserName }.FullName;

                // Each placeholder is replaced everywhere it occurs by string.Replace, in the
                // order username, password, e-mail, name, and then %URL% for the body.
                var email = new Email
                {
                    Subject = resource.Subject.Replace("%USERNAME%", user.UserName).Replace("%PASSWORD%", password).Replace("%EMAIL%", user.User.Email).Replace("%NAME%", userFullName),
                    Body = resource.Body.Replace("%USERNAME%", user.UserName).Replace("%PASSWORD%", password).Replace("%EMAIL%", user.User.Email).Replace("%NAME%", userFullName)
                    .Replace("%URL%", RequestorConfig.loadedConfig.EmailNotificationsInHtml ? string.Format("<a href=\"{0}\">{0}</a>", url) : url),
                    Html = RequestorConfig.loadedConfig.EmailNotificationsInHtml,
                    To = emailAddresses.Select(x => new EmailTo { EmailAddress = x }).ToArray()
                };

                try
                {
                    string msg;
                    // SendEmail reports failure through its return value, with the reason in msg.
                    // Only a true result yields the localized success message.
                    if (EmailCore.SendEmail(out msg, email))
                        return Json(new OperationMessage(ControllerResources.AccountController.EmailSentSuccessfully, MessageType.Success));

                    return Json(new OperationMessage("Email credentials problem: " + msg, MessageType.Error));
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged. The caller still receives a JSON
                    // OperationMessage built from the exception rather than an error page.
                    Requestor.Application.Core.Log.Logs.AddErrorLog("RegisterUserSendEmail SendEmail Exception: " + ex.Message);
                    return Json(new OperationMessage(ex));
                }
            }

            return Json(new OperationMessage("EmailNotification has not been found.", MessageType.Error));
        }

        /// <summary>
        /// Register end user dialog.
        /// </summary>
        [ExtendedAuthorize(Roles = "Operator, Administrator")]
        public PartialViewResult RegisterUserDialogPartial(string phoneNumber = null)
        {
            var user = MembershipR.GetUser();

            var model = new RegisterUserModel();

            // Module availability is checked for the signed-in operator or administrator, not for
            // the user being registered.
            var isAvailable = _requestorModuleService.IsModuleAvailable(RequestorModuleEnum.Customers, user.UserProviderKey);

            // Administrators get past this check even when the module is unavailable. The real
            // availability flag is still passed to the model, so the dialog can differ for them.
            if (!isAvailable && !user.IsAdministrator)
                throw new Exception("The customer module is not available for you and you are not an administrator.");

            model.FillRegisterUserModel(isAvailable, phoneNumber);

            return PartialView("~/Views/Account/RegisterUserDialog.cshtml", model);
        }

        /// <summary>
        /// Change password.
        /// </summary>
        public ActionResult ChangePassword()
        {
            return View("ChangePassword");
        }

        /// <summary>
        /// Set user my e-mail notifications dialog.
        /// </summary>
        public PartialViewResult PartialUserEmailNotifications(string id)
        {
            var user = MembershipR.GetUser();
            var viewedUser = MembershipR.GetUserByUserProviderKey(id);

            // Access is granted to administrators, to users viewing their own settings, and to
            // operators viewing an end user or smart user. Any other combination gets a null
            // result instead of the partial view.
            if (user.IsAdministrator
                ||
                (user.UserProviderKey == id)
                ||
                (user.IsOperator && (viewedUser.IsEndUser || viewedUser.IsSmartUser))
            )
                return PartialView("_UserEmailNotifications", LoadUserEmailNotificationsModel(id));

            return null;
        }

        /// <summary>
        /// Set user my web notifications dialog.
        /// </summary>
        public PartialViewResult PartialUserWebNotifications(string id)
        {
            var user = MembershipR.GetUser();
            var viewedUser = MembershipR.GetUserByUserProviderKey(id);

            // This is the same access rule as for the e-mail dialog. It must be kept in step with
            // it when changed.
            if (user.IsAdministrator
                ||
                (user.UserProviderKey == id)
                ||
                (user.IsOperator && (viewedUser.IsEndUser || viewedUser.IsSmartUser))
            )
                return PartialView("_UserWebNotifications", LoadUserWebNotificationsModel(id));
            return null;
        }

        private UserEmailNotificationsModel LoadUserEmailNotificationsModel(string userProviderKey, OperationMessage result = null)
        {
            // Same fallback to the signed-in user as the web notification model below.
            var user = userProviderKey != null ? MembershipR.GetUserByUserProviderKey(userProviderKey) : MembershipR.GetUser();
            // The dictionary starts empty, so resources with no stored record for this user are
            // absent rather than present as false.
            var model = new UserEmailNotificationsModel { User = user, UserProviderKey = user.UserProviderKey, Result = result, Notifications = new Dictionary<NotificationResourceEnum, bool>() };

            foreach (var notification in _userDetailService.GetUserEmailNotifications(model.User.UserProviderKey))
                model.Notifications[notification.NotificationResource] = notification.Send;

            return model;
        }

        private UserWebNotificationsModel LoadUserWebNotificationsModel(string userProviderKey, OperationMessage result = null)
        {
            var user = userProviderKey != null ? MembershipR.GetUserByUserProviderKey(userProviderKey) : MembershipR.GetUser();
            // Unlike the e-mail model, the web model keeps one boolean property per resource.
            // Properties with no stored record keep their default values.
            var model = new UserWebNotificationsModel { User = user, UserProviderKey = user.UserProviderKey, Result = result };

            foreach (var notification in _userDetailService.GetUserWebNotifications(model.User.UserProviderKey))
            {
                // Each stored resource is mapped onto its matching property. Values not listed
                // here are ignored, and for a duplicate resource the last record wins.
                switch (notification.NotificationResource)
                {
                    case WebNotificationResourceEnum.ChatMessageReceived:
                        model.ChatMessageReceived = notification.Send;
                        break;
                    case WebNotificationResourceEnum.NewChatCreated:
                        model.NewChatCreated = notification.Send;
                        break;
                    case WebNotificationResourceEnum.NewComment:
                        model.NewComment = notification.Send;
                        break;
                    case WebNotificationResourceEnum.EditComment:
                        model.EditComment = notification.Send;
                        break;
                    case WebNotificationResourceEnum.NewTicket:
                        model.NewTicket = notification.Send;
                        break;
                    case WebNotificationResourceEnum.TicketChange:
                        model.TicketChange = notification.Send;
                        break;
                    case WebNotificationResourceEnum.DeadlineWarning:
                        model.DeadlineWarning = notification.Send;
                        break;
                    case WebNotificationResourceEnum.Invitation:
                        model.Invitation = notification.Send;
                        break;
                    case WebNotificationResourceEnum.SlaEscalation:
                        model.SlaEscalation = notification.Send;
                        break;
                    case WebNotificationResourceEnum.MessengerMessageReceived:
                        model.MessengerMessageReceived = notification.Send;
                        break;
                }
            }


            return model;
        }
    } // class AccountController
}
