/*
 * Handles account edits posted from the web UI. These cover saving the account form, adding,
 * removing and promoting secondary emails, and sending an email verification link, plus
 * administrator and operator actions such as unlocking, approving and opening the password reset
 * form. Each action loads the signed-in user with MembershipR.GetUser and the target account by
 * provider key, then checks permissions. The self, operator or administrator rule guards
 * self-service edits, and the administrator, or operator over end and smart users, rule guards
 * account actions. Changes are written through the account's user manager with LastUpdatedUtc and
 * LastUpdatedByUserProviderKey stamped, followed by an automation run for UserUpdated. The email
 * actions return JSON holding an OperationMessage and, on success, the re-rendered
 * _UserAccount_Emails partial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobalResources;
using RequestorWebMVC.Models.Attributes;
using System.Web.Mvc;
using System.Data.Entity;
using Requestor.Application.Core.Users;
using RequestorWebMVC.Models;
using Requestor.Application.Core;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Microsoft.AspNet.Identity;
using Trirand.Web.Mvc;
using Microsoft.AspNet.Identity.Owin;
using Requestor.Application.Security;
using Requestor.Application.Core.LuceneStuff;
using JavaScript = System.Web.Mvc.JavaScriptResult;
using Requestor.Domain.Enumerations;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model;
using Requestor.Application.Core.Utils;
using System.ServiceModel;
using System.ServiceModel.Description;
using HtmlAgilityPack;
using Requestor.Application.Core.Export;
using Microsoft.Owin;
using System.Runtime.InteropServices;
using System.Web.UI.WebControls;
using System.ServiceModel.Channels;
using Microsoft.CSharp.RuntimeBinder;
using System.Linq.Expressions;
using System.Data.Entity.Infrastructure;
using System.Data;
using Requestor.Domain.Repository;
using DataAnnotationsExtensions;
using Requestor.Application.Core.Notifications;
using Core = Requestor.Application.Core;
using Log = Requestor.Application.Core.Log;

namespace RequestorWebMVC.Controllers
{
    public partial class AccountController : AccountBaseController
    {

        /// <summary>
        /// Saves the account form. ValidateInput(false) turns off request validation, so field
        /// values may contain markup. Nothing is written unless the permission check passes and
        /// ModelState is valid.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult SaveUserAccount(UserAccountModel model)
        {
            // Stays null unless the save succeeds or ModelState carries errors keyed null, so the
            // re-rendered partial may get no message.
            OperationMessage message = null;
            // muCurrent is the account being edited and mu is the signed-in user. They are the
            // same object only when users edit themselves.
            MembershipUserR muCurrent = MembershipR.GetUserByUserProviderKey(model.UserProviderKey);
            MembershipUserR mu = MembershipR.GetUser();
            // Users may edit only their own account unless they are an operator or administrator.
            // Everyone else gets 403 before any validation or write.
            if (!(mu.UserProviderKey == model.UserProviderKey || mu.IsOperator || mu.IsAdministrator))
            {
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.Forbidden, "Access denied");
            }

            //Gets if fields are valid
            AreRegistrationFieldsValid(model.Fields, model.UserProviderKey, true, muCurrent.User.AccountStorage == UserAccountStorageEnum.SQL && string.IsNullOrEmpty(muCurrent.User.Email));

            // The whole write path below runs only when ModelState has no errors after the
            // validation call above.
            if (ModelState.IsValid)
            {
                // Same condition passed as the last argument to AreRegistrationFieldsValid. An
                // SQL-stored account with no email takes its email from the form, trimmed. An
                // existing email is never overwritten here, and with no Email field the value
                // stays null.
                if (muCurrent.User.AccountStorage == UserAccountStorageEnum.SQL && string.IsNullOrEmpty(muCurrent.User.Email))
                {
                    muCurrent.User.Email = model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Email)?.StringValue?.Trim();
                }
                //save user phones
                if (model.Fields.Any(fr => fr.FieldType == UserFieldTypeEnum.Phone))
                {
                    // The phone list is rebuilt from the first Phone field. Empty values are
                    // dropped, whitespace is removed, duplicates are removed after that, and Index
                    // is the position in the filtered list. For example, [" 123 456", "",
                    // "123456", "789"] gives "123456" at index 0 and "789" at index 1.
                    muCurrent.User.Phones.Clear();
                    muCurrent.User.Phones = model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Phone)?.StringValues.Where(x => !string.IsNullOrEmpty(x)).Select(x => x.RemoveWhitespace()).Distinct().Select((string x, int index) => new Requestor.Domain.Model.Entities.UserPhone() { Phone = x, UserId = muCurrent.User.Id, Index = index }).ToList();
                }


                // Stamps the edit time in UTC and the editor's key, which can differ from the
                // edited user's key.
                muCurrent.User.LastUpdatedUtc = DateTime.UtcNow;
                muCurrent.User.LastUpdatedByUserProviderKey = mu.UserProviderKey;
                // The user manager is picked by the account's storage type, so SQL and other
                // storages are updated by their own manager.
                UserManagers.GetUserManager(muCurrent.User.AccountStorage).Update(muCurrent.User);

                // Tags are set from the distinct values of the Tags field, attributed to the
                // editing user. Without a Tags field, null is passed.
                _tagService.SetTagsTo(null, model.UserProviderKey, model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Tags)?.StringValues?.Distinct().ToList(), mu.UserProviderKey, TagTypeEnum.UserAndCompany);

                //Gets or creates user detail
                UserDetail ud = _userDetailService.Get(model.UserProviderKey, true);

                //updates user fields from parsed fields
                FillUserDetailFromFields(ref ud, model.Fields);
                //Updates user detail to database
                _userDetailService.Update(ud, model.Fields.Where(wh => wh.FieldType == UserFieldTypeEnum.Custom).Select(sl => new UserFieldData { UserFieldId = sl.Id, CheckBoxValue = sl.BoolValue, DateValue = sl.DateValue, DoubleValue = sl.DoubleValue, LongValue = sl.LongValue, TextBoxValue = sl.StringValue, UserFieldItemId = sl.SelectedItem, UserId = model.UserProviderKey }).ToList());


                // Commits the unit of work before refreshing the cached membership user, so the
                // refresh reads saved data. Automation events run only after that commit.
                _unitOfWork.SaveChanges();
                MembershipR.RefreshUserByUserProviderKey(model.UserProviderKey);
                Core.AutomationEvent.AutomationEventActionCore.CheckAndRunAutomationEvents(muCurrent.User, Requestor.Domain.Model.Enumerations.AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);
                message = new OperationMessage(Global.SuccessfullySaved, MessageType.Success);
            }
            else
            {
                // Only ModelState entries whose key is null are joined with "; " into the message.
                // Errors keyed to a field are not included in it.
                IEnumerable<KeyValuePair<string, ModelState>> ret = ModelState.Where(x => x.Key == null);
                if (ret.Any())
                {
                    message = new OperationMessage(string.Join("; ", ret.SelectMany(v => v.Value.Errors.Select(b => b.ErrorMessage))), MessageType.Error);
                }
                // The invalid form is re-rendered with the TicketRef kept, so a later save can
                // still return to the ticket.
                return PartialView("_UserAccount", LoadUserAccountModel(model.UserProviderKey, model.TicketRef, result: message));
            }
            // A ReturnType of "save" keeps the user on the form. Any other value, including null,
            // redirects to the ticket.
            if (model.ReturnType == "save")
            {
                // TicketRef is not passed on this re-render, unlike the invalid-form branch.
                return PartialView("_UserAccount", LoadUserAccountModel(model.UserProviderKey, result: message));
            }
            else
            {
                // Returns script that sets window.location to Tickets/Show for the ticket. An
                // empty area targets the root area.
                return JavaScript("window.location = '" + Url.Action("Show", new { ticketRef = model.TicketRef, controller = "Tickets", area = "" }) + "'");
            }
        }

        /// <summary>
        /// Adds a secondary email. The email argument must not be null, because it is trimmed
        /// first. Every refusal ends in the error JSON at the bottom.
        /// </summary>
        [HttpPost]
        public JsonResult AddUserSecondaryEmail(string userProviderKey, string email)
        {
            email = email.Trim();
            string message;
            MembershipUserR userCreator = MembershipR.GetUser();
            if (userCreator.UserProviderKey == userProviderKey || userCreator.IsOperator || userCreator.IsAdministrator)
            {
                MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
                if (string.IsNullOrEmpty(user.User.Email) || user.User.Email.Trim().ToLower() != email.ToLower())
                {
                    if (!user.User.SecondaryEmails.Select(x => x.Email.Trim().ToLower()).Contains(email.ToLower()))
                    {
                        //one email can have just one owner
                        bool isEmailAvailable;
                        // Ownership is checked only for SQL accounts, and only when login is by
                        // email or RequireUniqueEmail is set. The lookup searches SQL storage
                        // only. Other storages always count as available.
                        if (user.User.AccountStorage == UserAccountStorageEnum.SQL)
                        {
                            bool requestorEmailIsUnique = RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Email || RequestorConfig.loadedConfig.AuthentificationModules.Sql.RequireUniqueEmail;
                            isEmailAvailable = !requestorEmailIsUnique || (requestorEmailIsUnique && MembershipR.GetUserByEmail(email, UserAccountStorageEnum.SQL) == null);
                        }
                        else
                        {
                            isEmailAvailable = true;
                        }
                        if (isEmailAvailable)
                        {
                            // The address is added through the user's own manager before the user
                            // record is updated and stamped.
                            user.User.GetUserManager().AddSecondaryEmail(userProviderKey, email);

                            user.User.LastUpdatedUtc = DateTime.UtcNow;
                            user.User.LastUpdatedByUserProviderKey = userCreator.UserProviderKey;
                            UserManagers.GetUserManager(user.User.AccountStorage).Update(user.User);

                            // The emails model is loaded after the update, so the returned partial
                            // shows the new list.
                            var model = LoadUserAccountEmailsModel(user);

                            // Refreshes the user's search-index entry so searches by the new
                            // address find the user.
                            LuceneUsers.UpdateUser(user.User);

                            Core.AutomationEvent.AutomationEventActionCore.CheckAndRunAutomationEvents(user.User, Requestor.Domain.Model.Enumerations.AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);

                            return Json(new { Message = new OperationMessage(string.Format("Email {0} byl přidán.", email), MessageType.Success), PartialView = this.RenderPartialViewToString("_UserAccount_Emails", model) });
                        }
                        else
                        {
                            message = ControllerResources.AccountController.EmailIsOccupied;
                        }
                    }
                    else
                    {
                        message = ControllerResources.AccountController.UserHasAlreadyEmail;
                    }
                }
                else
                {
                    message = ControllerResources.AccountController.UserHasAlreadyEmail;
                }
            }
            else
            {
                message = "Access denied";
            }
            // Common exit for access, duplicate and occupied-address refusals, always with
            // MessageType.Error.
            return Json(new { Message = new OperationMessage(message, MessageType.Error) }); ;
        }
        [HttpPost]
        public JsonResult RemoveUserSecondaryEmail(string userProviderKey, string email)
        {
            string message;
            MembershipUserR userCreator = MembershipR.GetUser();
            if (userCreator.UserProviderKey == userProviderKey || userCreator.IsOperator || userCreator.IsAdministrator)
            {
                MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
                if (user.User.SecondaryEmails.Select(x => x.Email.ToLower()).Contains(email.ToLower()))
                {
                    // Removed through the user's own manager, then the record is stamped and
                    // updated as in the add path.
                    user.User.GetUserManager().RemoveSecondaryEmail(userProviderKey, email);

                    user.User.LastUpdatedUtc = DateTime.UtcNow;
                    user.User.LastUpdatedByUserProviderKey = userCreator.UserProviderKey;
                    UserManagers.GetUserManager(user.User.AccountStorage).Update(user.User);

                    var model = LoadUserAccountEmailsModel(user);

                    LuceneUsers.UpdateUser(user.User);

                    Core.AutomationEvent.AutomationEventActionCore.CheckAndRunAutomationEvents(user.User, Requestor.Domain.Model.Enumerations.AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);

                    return Json(new { Message = new OperationMessage(string.Format("Email {0} byl odebrán.", email), MessageType.Success), PartialView = this.RenderPartialViewToString("_UserAccount_Emails", model) });
                }
                else
                {
                    // Also returned when the address is the primary email, since only
                    // SecondaryEmails is searched.
                    message = "User has not such an email.";
                }
            }
            else
            {
                message = "Access denied";
            }
            return Json(new { Message = new OperationMessage(message, MessageType.Error) }); ;
        }
        /// <summary>
        /// Promotes a secondary email to primary. The configuration gate on Sql.Active is checked
        /// before permissions. Only accounts whose manager is SQLUserManager qualify.
        /// </summary>
        [HttpPost]
        public JsonResult SetAsPrimaryEmail(string userProviderKey, string email)
        {
            email = email.Trim();
            string message;
            if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
            {
                MembershipUserR userCreator = MembershipR.GetUser();
                if (userCreator.UserProviderKey == userProviderKey || userCreator.IsOperator || userCreator.IsAdministrator)
                {
                    MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
                    // Non-SQL accounts are refused even for administrators, because
                    // SetAsPrimaryEmail exists only on SQLUserManager.
                    if (!(user.User.GetUserManager() is SQLUserManager))
                    {
                        message = "User account is not a Requestor SQL account.";
                    }
                    else if (user.User.SecondaryEmails.Select(x => x.Email.Trim().ToLower()).Contains(email.ToLower()))
                    {
                        (user.User.GetUserManager() as SQLUserManager).SetAsPrimaryEmail(userProviderKey, email);
                        user.User.LastUpdatedUtc = DateTime.UtcNow;
                        user.User.LastUpdatedByUserProviderKey = userCreator.UserProviderKey;
                        // Here the update goes through the user's own manager rather than a
                        // UserManagers lookup by storage type.
                        user.User.GetUserManager().Update(user.User);

                        var model = LoadUserAccountEmailsModel(user);

                        LuceneUsers.UpdateUser(user.User);

                        Core.AutomationEvent.AutomationEventActionCore.CheckAndRunAutomationEvents(user.User, Requestor.Domain.Model.Enumerations.AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);

                        // The success text comes from the PrimaryEmailSet resource with the email
                        // as its argument.
                        return Json(new { Message = new OperationMessage(string.Format(ControllerResources.AccountController.PrimaryEmailSet, email), MessageType.Success), PartialView = this.RenderPartialViewToString("_UserAccount_Emails", model) });
                    }
                    else
                    {
                        // Matching trims and lowercases the stored secondary emails, as in the add
                        // action.
                        message = "User has not such an email.";
                    }
                }
                else
                {
                    message = "Access denied";
                }
            }
            else
            {
                message = "Requestor SQL accounts are not active";
            }
            return Json(new { Message = new OperationMessage(message, MessageType.Error) });

        }

        /// <summary>
        /// Mails a verification link to an address. It records the pending verification only if
        /// sending succeeds, and it does not touch the user's stored emails.
        /// </summary>
        [HttpPost]
        public JsonResult SendEmailVerification(string userProviderKey, string email)
        {
            email = email.Trim();
            string message;
            MembershipUserR userCreator = MembershipR.GetUser();
            if (userCreator.UserProviderKey == userProviderKey || userCreator.IsOperator || userCreator.IsAdministrator)
            {
                // Format is checked before any lookup, so an invalid address never reaches the
                // template or mail code.
                if (StringUtils.IsValidEmail(email))
                {
                    MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);

                    // The template is chosen in the target user's language. A null result ends
                    // with the not-found message.
                    EmailNotificationLanguage emailTemplate = NotificationCore.GetLanguageResource(_emailNotificationService.GetOrGetNew(NotificationResourceEnum.UserEmailVerification), user.Language);
                    if (emailTemplate != null)
                    {
                        string baseUrl = RequestorConfig.loadedConfig.BaseUrl;

                        // A new key is made on each call, so resending creates a separate pending
                        // record. A trailing slash on BaseUrl is trimmed, so a BaseUrl ending in
                        // "/" still gives a single slash before Account.
                        Guid verificationKey = Guid.NewGuid();
                        string verificationUrl = baseUrl.TrimEnd('/') + "/Account/EmailVerification/" + verificationKey;

                        // %USERNAME%, %EMAIL% and %NAME% are replaced in both subject and body.
                        // %URL% and %EMAIL_VERIFICATION_URL% are replaced in the body only. %URL%
                        // becomes an anchor when HTML notifications are on.
                        Core.Emails.Email email_ = new Core.Emails.Email()
                        {
                            Subject = emailTemplate.Subject.Replace("%USERNAME%", user.UserName).Replace("%EMAIL%", email).Replace("%NAME%", user.FullName),
                            Body = emailTemplate.Body.Replace("%USERNAME%", user.UserName).Replace("%EMAIL%", email).Replace("%NAME%", user.FullName).Replace("%URL%", RequestorConfig.loadedConfig.EmailNotificationsInHtml ? $"<a href=\"{baseUrl}\">{baseUrl}</a>" : baseUrl).Replace("%EMAIL_VERIFICATION_URL%", verificationUrl),
                            Html = RequestorConfig.loadedConfig.EmailNotificationsInHtml,
                            To = new Core.Emails.EmailTo[] { new Core.Emails.EmailTo() { EmailAddress = email } }
                        };
                        // If SendEmail throws, result stays false. The else branch below then
                        // replaces the exception text with the credentials message, so the
                        // exception text survives only in the log.
                        bool result = false;
                        string error_ = "";
                        try
                        {
                            result = Core.Emails.EmailCore.SendEmail(out error_, email_);
                        }
                        catch (Exception e)
                        {
                            Log.Logs.AddErrorLog("SendEmailVerification SendEmail Exception: " + e.Message);
                            message = e.Message;
                        }
                        if (result)
                        {
                            // Stores the key from the link with the user and address, so the
                            // verification endpoint can match it. This happens only after a
                            // successful send.
                            _userDetailService.InsertUserAwaitingForEmailVerification(new UserAwaitingForEmailVerification() { Key = verificationKey, UserProviderKey = userProviderKey, Email = email });

                            var model = LoadUserAccountEmailsModel(user);
                            return Json(new { Message = new OperationMessage("E-mail s žádostí o verifikaci emailu " + email + " byl úspěšně odeslán.", MessageType.Success), PartialView = this.RenderPartialViewToString("_UserAccount_Emails", model) });
                        }
                        else
                        {
                            message = "Email credentials problem: " + error_;
                        }

                    }
                    else
                    {
                        message = "EmailNotification has not been found.";
                    }
                }
                else
                {
                    message = "Not valid e-mail address.";
                }


            }
            else
            {
                message = "Access denied";
            }
            return Json(new { Message = new OperationMessage(message, MessageType.Error) });
        }

        /// <summary>
        /// Unlocks an account. The attribute admits administrators and operators. Inside, operators
        /// may unlock only end users and smart users, while administrators may unlock anyone.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator, Operator")]
        [HttpPost]
        public JsonResult UnlockAccount(string id)
        {

            MembershipUserR smUser = MembershipR.GetUserByUserProviderKey(id);
            MembershipUserR mu = MembershipR.GetUser();
            if (mu.IsAdministrator || (mu.IsOperator && (smUser.IsEndUser || smUser.IsSmartUser)))
            {
                try
                {
                    Requestor.Domain.Model.Entities.User user = smUser.User;
                    // Unlocks first, then stamps and saves the user. The cached membership user is
                    // refreshed before automation runs.
                    MembershipR.UnLock(user);
                    user.LastUpdatedUtc = DateTime.UtcNow;
                    user.LastUpdatedByUserProviderKey = mu.UserProviderKey;
                    UserManagers.GetUserManager(smUser.User.AccountStorage).Update(user);
                    MembershipR.RefreshUserByUserProviderKey(smUser.UserProviderKey);
                    Core.AutomationEvent.AutomationEventActionCore.CheckAndRunAutomationEvents(user, Requestor.Domain.Model.Enumerations.AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);
                }
                catch (Exception ex)
                {
                    // Any failure in unlock, update, refresh or automation is returned as an
                    // OperationMessage built from the exception rather than as a server error.
                    return Json(new OperationMessage(ex));
                }
                return Json(new OperationMessage(string.Format(ControllerResources.AccountController.AccountUnlocked, smUser.UserNameWithDomain), MessageType.Success));
            }
            else
            {
                return Json(new OperationMessage("Access denied.", MessageType.Error));
            }

        }
        /// <summary>
        /// Approves or disables an account under the same role rule as UnlockAccount. A user may
        /// approve their own account but not disable it.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator, Operator")]
        [HttpPost]
        public JsonResult ApproveAccount(string id, bool approve)
        {

            MembershipUserR smUser = MembershipR.GetUserByUserProviderKey(id);
            MembershipUserR mu = MembershipR.GetUser();

            if (mu.IsAdministrator || (mu.IsOperator && (smUser.IsEndUser || smUser.IsSmartUser)))
            {
                try
                {
                    if (!approve && id == mu.UserProviderKey)
                    {
                        // Thrown so that the catch below turns it into the same JSON error shape
                        // as other failures.
                        throw new Exception("You cannot disable your own account.");
                    }
                    // Returns as JSON whatever ChangeUserApproved produces, with the web interface
                    // as the action source.
                    return Json(MembershipR.ChangeUserApproved(id, approve, ActionInterfaceSourceEnum.Web));
                }
                catch (Exception ex)
                {
                    return Json(new OperationMessage(ex));
                }
            }
            else
            {
                return Json(new OperationMessage("Access denied.", MessageType.Error));
            }

        }

        /// <summary>
        /// Builds the password reset form for a target account, defaulting its language to the
        /// configured default language.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator, Operator")]
        public PartialViewResult PartialUserAccountResetPassword(string id)
        {
            MembershipUserR smUser = MembershipR.GetUserByUserProviderKey(id);
            MembershipUserR mu = MembershipR.GetUser();
            if (mu.IsAdministrator || (mu.IsOperator && (smUser.IsEndUser || smUser.IsSmartUser)))
            {
                UserAccountResetPasswordModel m = new UserAccountResetPasswordModel() { UserProviderKey = id, Language = RequestorConfig.loadedConfig.DefaultLanguage };
                return PartialView("_UserAccount_ResetPassword", m);
            }
            // With no permission, returning null gives MVC an empty response instead of the
            // partial.
            return null;
        }
    }
}
