/*
 * Handles the password, user-name, role and group actions for user accounts: administrators and
 * operators resetting a password and mailing it, users changing their own password, administrators
 * renaming accounts, and editable or read-only role and group views. Most actions resolve the
 * target by its user provider key and the caller through MembershipR.GetUser, then apply the same
 * gate: administrators reach anyone, and operators reach only end users and smart users. The
 * read-only views also let users see their own account. ResetPasswordAdmin returns the new
 * password and e-mail in its JSON, and ResetPasswordAdminComplete takes a password and an address
 * list and mails them using a notification template. Roles are converted between the domain
 * RolesEnum and the form enum by two private mappers, one used when loading the form and one when
 * saving it.
 */
using Microsoft.AspNet.Identity;
using Requestor.Application.Core;
using Requestor.Application.Core.AutomationEvent;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Infrastructure.Repository.EF;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using Trirand.Web.Mvc;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Web.UI.WebControls;
using System.ServiceModel.Channels;
using System.Web.Routing;
using System.Web.Security;
using System.Data;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Controller for Account, where users can be administered.
    /// </summary>
    public partial class AccountController : AccountBaseController
    {
        /// <summary>
        /// Resets another user's SQL-stored password for an administrator or operator and reports
        /// the outcome as JSON. An empty password is replaced with a generated one, the value is
        /// checked against the password policy, and only then is it written through the SQL user
        /// manager. The changeAtNextLogon flag then decides whether the user must change it at the
        /// next logon. The response carries the user name, password and e-mail alongside the
        /// message in every branch.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator, Operator")]
        [ValidateInput(false)]
        [HttpPost()]
        public JsonResult ResetPasswordAdmin(string id, string newPassword, bool changeAtNextLogon)
        {
            // id is a user provider key; both the target and the logged-in user are resolved so
            // the role gate below can compare their roles.
            MembershipUserR selectedUser = MembershipR.GetUserByUserProviderKey(id);
            MembershipUserR logUser = MembershipR.GetUser();

            // user is read here, before the gate, because the JSON at the end uses its name and
            // e-mail on every path, including access denied.
            User user = selectedUser.User;

            OperationMessage om;

            //Only Administrators and operators can reset passwords
            //(and the operators only to end users and smart users)
            if (logUser.IsAdministrator || (logUser.IsOperator && (selectedUser.IsEndUser || selectedUser.IsSmartUser)))
            {
                try
                {
                    // A null or empty password means one is generated; that value then goes
                    // through the policy check and is returned in the response, so the caller
                    // learns it.
                    if (string.IsNullOrEmpty(newPassword))
                    {
                        newPassword = MembershipR.GeneratePassword();
                    }

                    string error;
                    // When the policy check fails, error holds the reason and the storage step is
                    // skipped, so nothing is written.
                    if (PasswordHelper.CheckPasswordPolicy(newPassword, selectedUser, out error, true, true)) 
                    {
                        // Only SQL-stored accounts can have their password set here; any other
                        // storage kind gets an error message and no change.
                        if (user.AccountStorage == UserAccountStorageEnum.SQL)
                        {
                            IdentityResult result = (user.GetUserManager() as SQLUserManager).ResetPassword(user, newPassword);

                            if (result.Succeeded)
                            {
                                // Both branches act on the target's provider key: one marks that
                                // the next logon must change the password, the other removes such
                                // a pending requirement.
                                if (changeAtNextLogon)
                                {
                                    _userDetailService.ChangePasswordAtNextLogon(selectedUser.UserProviderKey);
                                }
                                else
                                {
                                    _userDetailService.DeleteAfterLoggingChangePassword(selectedUser.UserProviderKey);
                                }

                                om = new OperationMessage(string.Format(ControllerResources.AccountController.AccountUnlocked, 
                                    selectedUser.UserNameWithDomain), MessageType.Success);
                            }
                            else
                            {
                                // Identity errors follow the localized failure text, joined by
                                // spaces, e.g. "<failure text> Too short. Needs a digit.".
                                om = new OperationMessage(string.Format("{0} {1}", ControllerResources.AccountController.UserPasswordChangeFailed, 
                                    string.Join(" ", result.Errors)), MessageType.Error);
                            }
                        }
                        else 
                        {
                            om = new OperationMessage("Is not a requestor account.", MessageType.Error);
                        }
                    }
                    else 
                    {
                        om = new OperationMessage(error, MessageType.Error);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from generation, the policy check or the update becomes the
                    // message, and the JSON below is still returned.
                    om = new OperationMessage(ex);
                }
            }
            else
            {
                om = new OperationMessage("Access denied.", MessageType.Error);
            }

            return Json(new
            {
                UserName = user.UserName,
                NewPassword = newPassword,
                Email = user.Email,
                om
            });
        }



        /// <summary>
        /// Mails reset credentials using the UserPasswordResetByAdmin notification in the chosen
        /// language. It applies the same role gate as the reset, checks every address, fills the
        /// template placeholders and returns the first error it meets or a success message. The
        /// password is used exactly as given; this method neither resets nor checks it.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator, Operator")]
        [ValidateInput(false)]
        [HttpPost()]
        public JsonResult ResetPasswordAdminComplete(string id, string newPassword, string emails, LanguageEnum language)
        {
            MembershipUserR selectedUser = MembershipR.GetUserByUserProviderKey(id);
            MembershipUserR logUser = MembershipR.GetUser();

            //Only Administrators and operators can reset passwords
            //(and the operators only to end users and smart users)
            if (logUser.IsAdministrator || (logUser.IsOperator && (selectedUser.IsEndUser || selectedUser.IsSmartUser)))
            {
                // A null list returns at once. An empty string passes this check and is caught by
                // the empty-list check after splitting.
                if (emails == null)
                {
                    return Json(new OperationMessage("No e-mail address.", MessageType.Error));
                }
                //Emails are separated with commas, semicolons and spaces
                List<string> emailList = emails.Split(',', ';', ' ')
                    .Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()).ToList();
                
                if (!emailList.Any()) 
                {
                    return Json(new OperationMessage("No valid e-mail address.", MessageType.Error));
                }

                // The loop stops at the first bad address and sends nothing, so one invalid entry
                // blocks every recipient.
                foreach (string email in emailList)
                {
                    if (!StringUtils.IsValidEmail(email))
                    {
                        return Json(new OperationMessage(string.Format("Not valid e-mail address \"{0}\".", email), MessageType.Error));
                    }
                }

                //Get e-mail notifications with ResetedPassword
                EmailNotification emailNotification = _emailNotificationService.GetOrGetNew(NotificationResourceEnum.UserPasswordResetByAdmin);
                //Select the language
                EmailNotificationLanguage notificationLanguage = NotificationCore.GetLanguageResource(emailNotification, language);

                // Without a resource for the language there is no subject or body text, so no mail
                // is sent.
                if (notificationLanguage != null)
                {
                    // The base URL fills %URL% in the body only; the subject gets no %URL%
                    // substitution.
                    string url = RequestorConfig.loadedConfig.BaseUrl;

                    // Placeholders are filled with plain, case-sensitive string Replace, so every
                    // occurrence is substituted. %NAME% comes from a temporary MembershipUserR
                    // built from the target's name parts, so that class's FullName formats it. In
                    // HTML mode the URL becomes a link whose text is the URL itself. All addresses
                    // go into the To list of a single message.
                    Email email = new Email
                    {
                        Subject = notificationLanguage.Subject
                        .Replace("%USERNAME%", selectedUser.UserName)
                        .Replace("%PASSWORD%", newPassword)
                        .Replace("%EMAIL%", selectedUser.User.Email)
                        .Replace("%NAME%", new MembershipUserR()
                                                    { FirstName = selectedUser.FirstName, MiddleName = selectedUser.MiddleName, LastName = selectedUser.LastName, UserName = selectedUser.UserName }.FullName),

                        Body = notificationLanguage.Body
                            .Replace("%USERNAME%", selectedUser.UserName)
                            .Replace("%PASSWORD%", newPassword)
                            .Replace("%EMAIL%", selectedUser.User.Email)
                            .Replace("%NAME%", new MembershipUserR()
                                                            { FirstName = selectedUser.FirstName, MiddleName = selectedUser.MiddleName, LastName = selectedUser.LastName, UserName = selectedUser.UserName }.FullName)
                            .Replace("%URL%", RequestorConfig.loadedConfig.EmailNotificationsInHtml ? string.Format("<a href=\"{0}\">{0}</a>", url) : url),

                        Html = RequestorConfig.loadedConfig.EmailNotificationsInHtml,

                        To = emailList.Select(x => new EmailTo { EmailAddress = x }).ToArray(),
                    };

                    try
                    {
                        string message;
                        // SendEmail reports its own failures through a false result and message.
                        // Exceptions are handled below, logged with the method name, and returned
                        // as an error message.
                        if (!EmailCore.SendEmail(out message, email))
                        {
                            return Json(new OperationMessage("Email credentials problem: " + message, MessageType.Error));
                        }

                        return Json(new OperationMessage(ControllerResources.AccountController.EmailSentSuccessfully, MessageType.Success));
                    }
                    catch (Exception ex)
                    {
                        Logs.AddErrorLog(string.Format("ResetPasswordAdminComplete SendEmail Exception: {0}", ex.Message));

                        return Json(new OperationMessage(ex));
                    }
                }
                else
                {
                    return Json(new OperationMessage("EmailNotification has not been found.", MessageType.Error));
                }
            }
            else
            {
                // The caller failed the role gate, so no address is checked and no mail is sent.
                return Json(new OperationMessage("Access denied.", MessageType.Error));
            }
        }


        /// <summary>
        /// User Profile action
        /// </summary>
        /// <returns>PartialView</returns>
        public PartialViewResult PartialUserAccountChangePassword(string id)
        {
            // Returns the change-password form; id is not used.
            return PartialView("_UserAccount_ChangePassword");
        }

        /// <summary>
        /// Lets the logged-in user change their own password. The steps run in order: model
        /// validation, new and confirm match, SQL storage, verification of the current password,
        /// policy check, then the write through the user manager. Each failed step sets its own
        /// message and stops there.
        /// </summary>
        [HttpPost()]
        public JsonResult ChangePassword(UserAccountChangePasswordModel model)
        {
            OperationMessage om;

            if (ModelState.IsValid)
            {
                if (model.NewPassword == model.ConfirmPassword)
                {
                    MembershipUserR logUser = MembershipR.GetUser();

                    User user = logUser.User;

                    if (user.AccountStorage == UserAccountStorageEnum.SQL)
                    {
                        SQLUserManager userManager = user.GetUserManager() as SQLUserManager;

                        // The current password is verified through the membership layer with the
                        // SQL storage kind, so a wrong entry goes through the same validation as a
                        // logon rather than a local comparison.
                        if (MembershipR.ValidateUser(user.UserName, model.CurrentPassword, UserAccountStorageEnum.SQL, true)) //refused 3x will lockout account...
                        {
                            string error;

                            if (!(PasswordHelper.CheckPasswordPolicy(model.NewPassword, logUser, out error, true, true)))
                            {
                                om = new OperationMessage(error, MessageType.Error);
                            }
                            else
                            {
                                try
                                {
                                    // ResetPassword is enough here because the current password
                                    // has already been verified above.
                                    IdentityResult result = userManager.ResetPassword(user, model.NewPassword);

                                    if (result.Succeeded)
                                    {
                                        om = new OperationMessage(ControllerResources.AccountController.PasswordChangeSuccess, MessageType.Success);
                                    }
                                    else
                                    {
                                        om = new OperationMessage(ControllerResources.AccountController.PasswordChangeFailed, MessageType.Error);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions are logged here before being returned, unlike in
                                    // ResetPasswordAdmin.
                                    Logs.AddErrorLog(ex);

                                    om = new OperationMessage(ex);
                                }
                            }
                        }
                        else if (MembershipR.IsLockedOut(user))
                        {
                            // When the failed verification leaves the account locked out, the user
                            // is also signed out of forms authentication, which ends the current
                            // session.
                            om = new OperationMessage(ControllerResources.AccountController.LoginAccountLockedOut, MessageType.Error);
                            FormsAuthentication.SignOut();
                        }
                        else
                        {
                            // Reached when the current password was wrong but the account is not
                            // locked out.
                            om = new OperationMessage(ControllerResources.AccountController.CurrentPasswordIsNotValid, MessageType.Error);
                        }
                    }
                    else
                    {
                        om = new OperationMessage("Is not a requestor account.", MessageType.Error);
                    }
                }
                else
                {
                    om = new OperationMessage(ControllerResources.AccountController.PasswordsDoNotMatch, MessageType.Error);
                }
            }
            else
            {
                // Model-state errors are joined with spaces into one message.
                om = new OperationMessage(string.Join(" ", GetErrorsFromModelState()), MessageType.Error);
            }

            return Json(om);
        }

        /// <summary>
        /// User Change Name action
        /// </summary>
        /// <returns>PartialView</returns>
        [ExtendedAuthorize(Roles = "Administrator")]
        public PartialViewResult PartialUserAccountChangeUserName(string id)
        {
            // Administrator-only rename form, seeded with the target's provider key and current
            // user name; the new name is entered in the form.
            MembershipUserR selectedUser = MembershipR.GetUserByUserProviderKey(id);

            UserAccountChangeUserNameModel model = new UserAccountChangeUserNameModel()
                                                   {
                                                       UserProviderKey = id,
                                                       UserName = selectedUser.UserName
                                                   };

            return PartialView("_UserAccount_ChangeUserName", model);
        }

        /// <summary>
        /// User Change Name action
        /// </summary>
        /// <returns>Json</returns>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost()]
        public JsonResult ChangeUserName(UserAccountChangeUserNameModel model)
        {
            OperationMessage om;

            string objectError = null;

            if (ModelState.IsValid)
            {
                // The rename and its checks are handed to MembershipR, with the administrator's
                // provider key passed as the acting user.
                om = MembershipR.ChangeUserName(model.UserProviderKey, model.NewUserName, MembershipR.GetUser().UserProviderKey);
            }
            else
            {
                om = new OperationMessage(string.Join(" ", GetErrorsFromModelState()), MessageType.Error);
            }

            // Only the success flag and message are sent; ObjectError stays null on every path
            // here.
            return Json(new
                        {
                            om.Success,
                            Message = om.Message,
                            ObjectError = objectError,
                        });
        }

        /// <summary>
        /// user roles
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator,Operator")]
        public PartialViewResult PartialUserRoles(string id)
        {
            // Builds the editable role form with no result message.
            return PartialView("_UserRoles", LoadUserRolesModel(id)); 
        }

        /// <summary>
        /// user roles
        /// </summary>
        public PartialViewResult PartialUserRolesReadOnly(string id)
        {
            // The read-only role view is shown to administrators, to users viewing themselves, and
            // to operators viewing end or smart users; anyone else gets null instead of a view.
            MembershipUserR logUser = MembershipR.GetUser();
            MembershipUserR selectedUser = MembershipR.GetUserByUserProviderKey(id);

            if (logUser.IsAdministrator
                || (logUser.UserProviderKey == id)
                || (logUser.IsOperator && (selectedUser.IsEndUser || selectedUser.IsSmartUser))
                )
            {
                return PartialView("_UserRolesReadOnly", selectedUser);
            }

            return null;
        }

        /// <summary>
        /// The target is read again on each call, so the model built after a save shows its
        /// refreshed role; result carries the save message into the same partial.
        /// </summary>
        private UserRolesModel LoadUserRolesModel(string id, OperationMessage result = null)
        {
            MembershipUserR selectedUser = MembershipR.GetUserByUserProviderKey(id);            

            var ret = new UserRolesModel
            {
                Result = result,
                LoggedUser = MembershipR.GetUser(),
                User = selectedUser,
                UserProviderKey = selectedUser.UserProviderKey,
                Role = HighestRoles2ModelRole(selectedUser.HighestRole),
            };            

            return ret;
        }

        /// <summary>
        /// Maps the domain's highest role one-to-one onto the form enum, and a user with no highest
        /// role maps to None. Any RolesEnum value outside the five listed throws, so a new role
        /// needs a case here.
        /// </summary>
        private UserRolesModel.AccountRolesEnum HighestRoles2ModelRole(RolesEnum? role)
        {
            if (role.HasValue)
            {
                switch (role.Value)
                {
                    case RolesEnum.EndUser:
                        return UserRolesModel.AccountRolesEnum.EndUser;
                    case RolesEnum.SmartUser:
                        return UserRolesModel.AccountRolesEnum.SmartUser;
                    case RolesEnum.Operator:
                        return UserRolesModel.AccountRolesEnum.Operator;
                    case RolesEnum.SuperOperator:
                        return UserRolesModel.AccountRolesEnum.SuperOperator;
                    case RolesEnum.Administrator:
                        return UserRolesModel.AccountRolesEnum.Administrator;
                    default:
                        throw new Exception("HighestRoles2ModelRole");
                }
            }            

            return UserRolesModel.AccountRolesEnum.None;//it will select the default roles            
        }

        /// <summary>
        /// Inverse of HighestRoles2ModelRole: None becomes null, which SaveUserRole passes on to
        /// SetHighestUserRole, and an unlisted value throws.
        /// </summary>
        private RolesEnum? ModelRole2HighestRoles(UserRolesModel.AccountRolesEnum modelRole)
        {
            switch (modelRole)
            {
                case UserRolesModel.AccountRolesEnum.None:
                    return null;//it will select the default (or previous) roles
                case UserRolesModel.AccountRolesEnum.EndUser:
                    return RolesEnum.EndUser;
                case UserRolesModel.AccountRolesEnum.SmartUser:
                    return RolesEnum.SmartUser;
                case UserRolesModel.AccountRolesEnum.Operator:
                    return RolesEnum.Operator;
                case UserRolesModel.AccountRolesEnum.SuperOperator:
                    return RolesEnum.SuperOperator;
                case UserRolesModel.AccountRolesEnum.Administrator:
                    return RolesEnum.Administrator;
                default:
                    throw new Exception("ModelRole2HighestRoles");
            }
        }
        
        /// <summary>
        /// Save User Roles action
        /// </summary>
        /// <returns>PartialView</returns>
        [ExtendedAuthorize(Roles = "Administrator,Operator")]
        [HttpPost()]
        [ValidateAntiForgeryToken]
        public PartialViewResult SaveUserRole(UserRolesModel model)
        {
            // Saves the highest role chosen in the form and always re-renders the role partial
            // with the outcome.
            OperationMessage result;

            MembershipUserR selectedUser = MembershipR.GetUserByUserProviderKey(model.UserProviderKey);//user being edited
            MembershipUserR loggedUser = MembershipR.GetUser();//admin or operator

            if (ModelState.IsValid)
            {
                // A self-edit must keep Administrator, so any other choice for your own account is
                // refused, e.g. an administrator picking Operator for themselves. An operator
                // editing themselves is refused either here or by the next check.
                if (loggedUser.UserProviderKey == model.UserProviderKey && model.Role != UserRolesModel.AccountRolesEnum.Administrator)
                {
                    result = new OperationMessage(ControllerResources.AccountController.CannotRemoveAdministratorForYourself, MessageType.Error);
                }
                else if ((model.Role == UserRolesModel.AccountRolesEnum.Administrator
                 || model.Role == UserRolesModel.AccountRolesEnum.SuperOperator
                 || model.Role == UserRolesModel.AccountRolesEnum.Operator//only administrator can add as these profiles
                 || !(selectedUser.IsEndUser || selectedUser.IsSmartUser))//operators can edit only end users and smart users
                 && !loggedUser.IsAdministrator)
                {
                    // Non-administrators are refused when the chosen role is Administrator,
                    // SuperOperator or Operator, or when the target is not already an end or smart
                    // user. For example, an operator may move an end user to SmartUser but may not
                    // change an Operator.
                    result = new OperationMessage("Access denied.", MessageType.Error);
                }
                else
                {
                    // Order matters: the role is set first, then the update time and editor are
                    // stamped and the user is saved through the manager for its storage kind. The
                    // membership entry is then refreshed so the reloaded model shows the new role,
                    // and finally the UserUpdated automation events run.
                    RolesR.SetHighestUserRole(selectedUser.UserProviderKey, ModelRole2HighestRoles(model.Role), ActionInterfaceSourceEnum.Web);
                    selectedUser.User.LastUpdatedUtc = DateTime.UtcNow;
                    selectedUser.User.LastUpdatedByUserProviderKey = loggedUser.UserProviderKey;
                    UserManagers.GetUserManager(selectedUser.User.AccountStorage).Update(selectedUser.User);
                    MembershipR.RefreshUserByUserProviderKey(selectedUser.UserProviderKey);                
                    
                    result = new OperationMessage(GlobalResources.Global.SuccessfullySaved, MessageType.Success);

                    AutomationEventActionCore.CheckAndRunAutomationEvents(selectedUser.User, AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);
                }
            }
            else
            {
                // Model-state errors are joined with "; " here, unlike the other actions, which
                // use spaces.
                result = new OperationMessage(string.Join("; ", ModelState.Values.SelectMany(v => v.Errors.Select(b => b.ErrorMessage))), MessageType.Error);                   
            }

            return PartialView("_UserRoles", LoadUserRolesModel(model.UserProviderKey, result));
        }

        /// <summary>
        /// Tab user groups action
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator,Operator")]
        public PartialViewResult PartialUserGroups(string id, bool showAsCustomerOnly)
        {
            // Builds the editable group tab; showAsCustomerOnly is passed on to the model loader.
            return PartialView("_UserGroups", LoadUserGroupsModel(id, showAsCustomerOnly));
        }

        /// <summary>
        /// Tab user groups action
        /// </summary>
        public PartialViewResult PartialUserGroupsReadOnly(string id, bool showAsCustomerOnly)
        {
            // Same gate as the read-only role view: administrators, users viewing themselves, and
            // operators viewing end or smart users; anyone else gets null.
            MembershipUserR logUser = MembershipR.GetUser();
            MembershipUserR selectedUser = MembershipR.GetUserByUserProviderKey(id);

            if (logUser.IsAdministrator
                || (logUser.UserProviderKey == id)
                || (logUser.IsOperator && (selectedUser.IsEndUser || selectedUser.IsSmartUser))
                )
            {
                // Filled for every allowed viewer: the department flag, the user, and the user's
                // AD user groups sorted by name.
                var ret = new UserGroupsReadOnlyModel
                          {
                              AnyDepartmentAndWorkPosition = _companyOrganizationNodeService.AnyDepartmentAndWorkPosition(),
                              User = selectedUser,
                              AdUserGroups = _adUserGroupService.GetAdUserGroupsForUser(selectedUser.UserProviderKey).OrderBy(x => x.Name).ToList(),
                          };

                // The extra sections depend on the viewer's role, not the target's. End and smart
                // users also see the customer name and a comma-separated list of internal groups,
                // leaving out groups linked to an AD user group.
                if (logUser.IsEndUser || logUser.IsSmartUser)//user <- show only customers, internals and ad user groups...
                {
                    ret.Customer = _customerService.GetCustomerNameForUser(id);
                    ret.InternalGroups = string.Join(", ", _internalGroupService.GetInternalGroupsForUser(id).Where(g => g.AdUserGroup == null).Select(x => x.Name).ToArray());
                }

                // Operator viewers see the target's operator groups, also leaving out those linked
                // to an AD user group.
                if (logUser.IsOperator)
                {
                    ret.OperatorGroups = string.Join(", ", _operatorGroupService.GetOperatorGroupsForUser(id).Where(g => g.AdUserGroup == null).Select(x => x.Name).ToArray());
                }

                // Departments and work positions appear only for administrators, only when the
                // organization has any, and not in customer-only mode. Departments are found
                // through the work positions: the user's positions give department ids, and those
                // ids select the department titles.
                if (ret.AnyDepartmentAndWorkPosition 
                    && (!showAsCustomerOnly)
                    && logUser.IsAdministrator)
                {
                    var workPositions = _companyOrganizationNodeService.GetUserWorkPositions(id);
                    var departmentsIds = _companyOrganizationNodeService.GetDepartmentsForWorkPositions(workPositions.Select(x => x.Id).ToList());

                    var departments = _companyOrganizationNodeService.DepartmentsQuery().Where(x => departmentsIds.Contains(x.Id));

                    ret.Departments = string.Join(", ", departments.Select(x => x.Title));
                    ret.WorkPositions = string.Join(", ", workPositions.Select(x => x.Title));
                }

                return PartialView("_UserGroupsReadOnly", ret);
            }

            // Viewers who fail the gate get null instead of a view.
            return null;
        }

    }
}
