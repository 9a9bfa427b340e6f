/*
 * Creates new user accounts from a posted list of configurable profile fields, checking each field
 * against its stored definition and rendering either the confirmation or the form again with
 * errors. RegisterUser first validates: registration settings, role rights, per-field rules
 * through AreRegistrationFieldsValid, and department and work position pairing. All of these write
 * into ModelState. If ModelState is valid, it creates the account by a password or by an email
 * invitation. It then copies field values into the user's UserDetail through
 * FillUserDetailFromFields, saves custom field data and tags, and answers with JSON for AJAX calls
 * or with a view otherwise. Shared configuration comes from RequestorConfig.loadedConfig, and the
 * services are resolved once per controller instance.
 */
using Requestor.Application.Interfaces;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Security;
using Newtonsoft.Json;
using Requestor.Application.Core.AutomationEvent;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.IoC;
using RequestorApiDataStructures;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Xml.Serialization;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Abstract base for account controllers; the class-level attribute applies to every action
    /// here, and RegisterUser adds its own role restriction on top.
    /// </summary>
    [ExtendedAuthorize]
    public abstract class AccountBaseController : Controller
    {
        /// <summary>
        /// Services are resolved from the IoC container when the controller instance is built, so
        /// each request's controller gets its own references; _unitOfWork is used only to commit
        /// the customer audit stamps after a password-based registration.
        /// </summary>
        private IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
        private IEmailNotificationService _emailNotificationService = IoCWorker.Resolve<IEmailNotificationService>();
        private IUserDetailService _userDetailService = IoCWorker.Resolve<IUserDetailService>();
        private IUserFieldService _userFieldService = IoCWorker.Resolve<IUserFieldService>();
        private ITagService _tagService = IoCWorker.Resolve<ITagService>();

        #region User Register

        /// <summary>
        /// Builds a new account from the posted field list. Validation errors and creation failures
        /// both fall through to the end, where the form is refilled and shown again; success
        /// returns early with JSON, the created view or a redirect.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator, Operator")]
        [HttpPost]
        public ActionResult RegisterUser(RegisterUserModel model)
        {
            // The quick form has no choice of authentication mode, so it is forced to a generated
            // password with no change required at first login, whatever the client posted.
            if (!model.UseFullRegistration)
            {
                model.AutheticationType = RegisterUserModel.AutheticationTypeEnum.GeneratePassword;
                model.ChangePasswordAfterLogging = false;
            }

            // The account whose provider key is stamped below as creator and last updater, and
            // whose IsAdministrator flag limits which roles may be assigned.
            Requestor.Application.Core.Users.MembershipUserR operatorUser = Requestor.Application.Core.Users.MembershipR.GetUser();

            // When the SQL authentication module is off, this model-level error keeps ModelState
            // invalid, so no creation path below runs.
            if (!RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
                ModelState.AddModelError("", "Requestor accounts are not allowed.");

            // A null CustomerId is only an error when configuration requires a company for
            // registrations.
            if (model.CustomerId == null && RequestorConfig.loadedConfig.UserRegistrationCompanyRequired)
                ModelState.AddModelError("CustomerId", ControllerResources.AccountBaseController.CompanyRequired);

            // The boolean result is not used; the errors this call adds to ModelState are what
            // stop creation. It also overwrites each field's FieldType from its stored definition,
            // which the role and value lookups below depend on.
            AreRegistrationFieldsValid(model.Fields, null, false, true, model.ApproveId);

            // A caller who is not an administrator may not assign the Administrator, Operator or
            // SmartUser role. When no Role field is posted, the lookup yields null and none of
            // these checks fire.
            if (operatorUser.IsAdministrator == false) // check rights
            {
                if (model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Role)?.SelectedItem == (int)RolesEnum.Administrator)
                    ModelState.AddModelError("", "You have no right to create an user account of this role.");

                if (model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Role)?.SelectedItem == (int)RolesEnum.Operator)
                    ModelState.AddModelError("", "You have no right to create an user account of this role.");

                if (model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Role)?.SelectedItem == (int)RolesEnum.SmartUser)
                    ModelState.AddModelError("", "You have no right to create an user account of this role.");
            }

            // A password is only entered in manual mode. Removing its ModelState entry keeps
            // binding or validation errors on Password from failing the form in the
            // generated-password and email-verification modes.
            if (model.AutheticationType != RegisterUserModel.AutheticationTypeEnum.ManualPassword)
                ModelState.Remove("Password");

            //validate department/work position
            if (model.SelectedDepartmentIds != null && model.SelectedDepartmentIds.Any())
            {
                // Picking departments requires at least one work position; an empty or missing
                // department list needs none.
                if (model.SelectedWorkPositionIds == null || !model.SelectedWorkPositionIds.Any())
                {
                    ModelState.AddModelError("SelectedDepartmentIds", ControllerResources.AccountController.YouMustSelectWorkPosition);
                }
            }

            // Reached with an invalid state, or with an authentication type outside the three
            // handled below, the method skips creation and re-renders the form.
            if (ModelState.IsValid)
            {
                // Both password modes share one path; only where the password comes from differs.
                if (model.AutheticationType == RegisterUserModel.AutheticationTypeEnum.GeneratePassword || model.AutheticationType == RegisterUserModel.AutheticationTypeEnum.ManualPassword)
                {
                    MembershipRCreateResult createResult;

                    // In generated mode this plain-text password is kept in a local so that it can
                    // be shown on the confirmation model below.
                    string password = model.AutheticationType == RegisterUserModel.AutheticationTypeEnum.ManualPassword ? model.Password : Requestor.Application.Core.Users.MembershipR.GeneratePassword();

                    string operatorUserProviderKey = operatorUser.UserProviderKey;
                    try
                    {
                        // The login name comes from the UserName field when logins use usernames,
                        // and from the Email field otherwise. The Email and Role lookups are
                        // dereferenced without a null check, so the posted list must contain both
                        // fields. TimeZone and Language fall back to the configured defaults when
                        // their field is missing or empty.
                        createResult = Requestor.Application.Core.Users.MembershipR.CreateUser(
                            (string)model.Fields.FirstOrDefault(fr => fr.FieldType == (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Username ? UserFieldTypeEnum.UserName : UserFieldTypeEnum.Email)).StringValue,
                            password,
                            (string)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Email).StringValue,
                            (RolesEnum)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Role).SelectedItem,
                            (string)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.FirstName)?.StringValue,
                            (string)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.LastName)?.StringValue,
                            null,
                            model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.TimeZone)?.TimeZoneValue ?? RequestorConfig.loadedConfig.DefaultTimeZone,
                            model.CustomerId,
                            model.InternalGroupIds,
                            model.OperatorGroupIds,
                            null,
                            model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem != null ? (LanguageEnum)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem.Value : RequestorConfig.loadedConfig.DefaultLanguage,
                            model.ChangePasswordAfterLogging,
                            null,
                            model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Email)?.StringValues,
                            null,
                            null,
                            operatorUserProviderKey);

                        // A failed create leaves the user uncreated, and the same error is set
                        // again on model.Result after the try block.
                        if (createResult.Succeeded == false)
                        {
                            model.Result = new OperationMessage(createResult.Error, MessageType.Error);
                        }
                        else
                        {
                            // For a registration that comes from an approval request, the stored
                            // request holds its fields as an XML-serialized List<UserFieldModel>.
                            // Any stored field whose Id is not in the posted list is appended. For
                            // example, posted Ids {1, 2} and stored Ids {1, 2, 5} add field 5,
                            // with its types reloaded from the field service.
                            if (model.ApproveId != null)
                            {
                                var userAwaitingForApproval = this._userDetailService.GetUserAwaitingForApproval(model.ApproveId.Value);
                                var serializer = new XmlSerializer(typeof(List<UserFieldModel>));
                                using (TextReader reader = new StringReader(userAwaitingForApproval.Fields))
                                {
                                    List<UserFieldModel> pp = (List<UserFieldModel>)serializer.Deserialize(reader);
                                    foreach (var x in pp)
                                    {
                                        if (model.Fields.Any(a => a.Id == x.Id) == false)
                                        {
                                            var cuF = this._userFieldService.Get(x.Id);
                                            x.CustomFieldType = cuF.CustomFieldType;
                                            x.FieldType = cuF.FieldType;
                                            model.Fields.Add(x);
                                        }
                                    }
                                }
                            }

                            // Defaults go in first so that a form without a TimeZone or Language
                            // field still gets the configured values. FillUserDetailFromFields
                            // overwrites only what the fields provide.
                            // The details that creating the user wrote, as the unit of work tracks them.
                            UserDetail ud = _userDetailService.Get(createResult.User.UserProviderKey, true);
                            // These defaults are written before FillUserDetailFromFields. When a
                            // TimeZone or Language field is absent, FillUserDetailFromFields
                            // leaves these two properties as set here.
                            ud.Language = RequestorConfig.loadedConfig.DefaultLanguage;
                            ud.TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone;

                            FillUserDetailFromFields(ref ud, model.Fields);

                            // Each posted field whose type converts to 1000 becomes one
                            // UserFieldData row for the new user. Every value slot is copied,
                            // whichever one that field's type actually uses.
                            _userDetailService.Update(
                                ud,
                                model.Fields.Where(wh => (int)(wh.FieldType) == 1000).Select(sl => new UserFieldData()
                                {
                                    UserFieldId = sl.Id,
                                    CheckBoxValue = sl.BoolValue,
                                    DateValue = sl.DateValue,
                                    DoubleValue = sl.DoubleValue,
                                    LongValue = sl.LongValue,
                                    TextBoxValue = sl.StringValue,
                                    UserFieldItemId = sl.SelectedItem,
                                    UserId = createResult.User.UserProviderKey
                                }).ToList());
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the try block, including one thrown after CreateUser
                        // succeeded, replaces the result with a failure carrying the exception
                        // message. The form is then shown again with that message instead of the
                        // confirmation.
                        createResult = new MembershipRCreateResult(ex.Message);
                        Logs.AddErrorLog(ex);
                    }

                    if (createResult.Succeeded)
                    {
                        // The pending approval record is deleted only once creation has succeeded,
                        // so a failed attempt can be retried from the same request.
                        if (model.ApproveId != null)
                            this._userDetailService.DeleteUserAwaitingForApproval(model.ApproveId.Value);

                        var user = createResult.User;
                        // The creation is stamped on the user and saved through the user manager
                        // for the account storage that user belongs to.
                        user.User.LastUpdatedUtc = DateTime.UtcNow;
                        user.User.LastUpdatedByUserProviderKey = operatorUser.UserProviderKey;
                        Requestor.Application.Security.UserManagerExtensions.Update(UserManagers.GetUserManager(user.User.AccountStorage), user.User);

                        // Tags are de-duplicated before saving, so posting "a, a, b" stores two
                        // tags. With no Tags field the list is null.
                        _tagService.SetTagsTo(
                            null,
                            user.UserProviderKey,
                            model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Tags)?.StringValues?.Distinct().ToList(),
                            operatorUser.UserProviderKey,
                            TagTypeEnum.UserAndCompany);

                        // Automation rules for user creation run only after the account, its
                        // details and its tags are saved, so any rule that reads them sees the
                        // final data.
                        AutomationEventActionCore.CheckAndRunAutomationEvents(createResult.User.User, AutomationEventSourceEnum.UserCreated, ActionInterfaceSourceEnum.Web);

                        // Only the first linked customer gets the update stamp. These entity
                        // changes are committed by the SaveChanges call below.
                        if (user.User?.CustomerUsers?.FirstOrDefault() != null)
                        {
                            user.User.CustomerUsers.First().Customer.LastUpdatedUtc = DateTime.UtcNow;
                            user.User.CustomerUsers.First().Customer.LastUpdatedByUserProviderKey = operatorUser.UserProviderKey;
                            _unitOfWork.SaveChanges(); // bacause of LastUser.. ..
                        }

                        // Confirmation data for the created view. It includes the plain password
                        // and marks it to be sent to the primary email. ReturnToCustomerId is set
                        // only when the caller asked to return and a customer was chosen.
                        var userModel = new RegisterUserCreatedModel()
                        {
                            AutheticationType = model.AutheticationType,
                            UserProviderKey = user.UserProviderKey,
                            UserName = (string)model.Fields.FirstOrDefault(fr => fr.FieldType == (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Username ? UserFieldTypeEnum.UserName : UserFieldTypeEnum.Email)).StringValue,
                            Email = (string)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Email).StringValue,
                            Password = password,
                            Language = model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem != null ? (LanguageEnum)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem.Value : RequestorConfig.loadedConfig.DefaultLanguage,
                            SendPasswordToEmail = true,
                            SendPasswordToEmails = (string)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Email).StringValue,
                            ReturnToCustomerId = model.ReturnToCustomer && model.CustomerId != null ? model.CustomerId : null
                        };

                        // AJAX callers get the new user's summary. The rendered confirmation HTML
                        // is included only for the full form; the quick form gets null and relies
                        // on the summary.
                        if (Request.IsAjaxRequest())
                        {
                            return Json(new
                            {
                                success = true,
                                user = new
                                {
                                    UserProviderKey = user.UserProviderKey,
                                    FullName = user.FullName,
                                    Email = user.User.Email,
                                    CustomerName = user.Customer?.Name
                                },
                                html = model.UseFullRegistration ? this.RenderPartialViewToString("~/Views/Account/RegisterUserCreated.cshtml", userModel) : null
                            });
                        }
                        else
                        {
                            // Non-AJAX quick registrations skip the confirmation page and go
                            // straight to the new user's page.
                            if (model.UseFullRegistration)
                                return View("~/Views/Account/RegisterUserCreated.cshtml", userModel);
                            return RedirectToAction("User", new { id = user.UserProviderKey });
                        }
                    }
                    else
                    {
                        // Reached when creation failed or threw an exception. The error travels
                        // back with the re-rendered form through model.Result.
                        model.Result = new OperationMessage(createResult.Error, MessageType.Error);
                    }
                }
                else if (model.AutheticationType == RegisterUserModel.AutheticationTypeEnum.EmailVerification)
                {
                    // The username lookup is dereferenced without a null check, unlike the email
                    // lookup. When logins use email addresses, both values come from the same
                    // Email field.
                    string username = (string)model.Fields.FirstOrDefault(fr => fr.FieldType == (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Username ? UserFieldTypeEnum.UserName : UserFieldTypeEnum.Email)).StringValue;
                    string email = (string)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Email)?.StringValue;

                    // Creates the account without a password and reports through out parameters.
                    // newUser is null when creation failed; verificationEmailSent tells whether
                    // the invitation went out. The returned message is kept for display in either
                    // case.
                    var createOK = Requestor.Application.Core.Users.MembershipR.CreateUserAndSendInvitation(username, email,
                        (RolesEnum)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Role).SelectedItem,
                        (string)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.FirstName)?.StringValue, (string)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.LastName)?.StringValue,
                        model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.TimeZone)?.TimeZoneValue ?? RequestorConfig.loadedConfig.DefaultTimeZone, model.CustomerId, model.InternalGroupIds, model.OperatorGroupIds,
                        model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem != null ? (LanguageEnum)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem.Value : RequestorConfig.loadedConfig.DefaultLanguage,
                        model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Email)?.StringValues,
                        out Requestor.Application.Core.Users.MembershipUserR newUser, out bool verificationEmailSent);

                    if (newUser != null)
                    {
                        // A successful creation ends the approval request, whether or not the
                        // invitation email was sent.
                        if (model.ApproveId != null)
                            this._userDetailService.DeleteUserAwaitingForApproval(model.ApproveId.Value);

                        // The details that creating the user wrote, as the unit of work tracks them.
                        UserDetail ud = _userDetailService.Get(newUser.UserProviderKey, true);
                        ud.Language = RequestorConfig.loadedConfig.DefaultLanguage;
                        ud.TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone;

                        // Same defaults-then-fields order as the password path, so absent TimeZone
                        // or Language fields keep the configured values.
                        FillUserDetailFromFields(ref ud, model.Fields);

                        // In this branch tags are saved before the details update, and no customer
                        // audit stamps or automation events follow.
                        _tagService.SetTagsTo(
                            null,
                            newUser.UserProviderKey,
                            model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Tags)?.StringValues?.Distinct().ToList(),
                            operatorUser.UserProviderKey,
                            TagTypeEnum.UserAndCompany);

                        // Same custom field mapping as the password path, keyed to the invited
                        // user's provider key.
                        _userDetailService.Update(
                            ud,
                            model.Fields.Where(wh => (int)(wh.FieldType) == 1000).Select(sl => new UserFieldData()
                            {
                                UserFieldId = sl.Id,
                                CheckBoxValue = sl.BoolValue,
                                DateValue = sl.DateValue,
                                DoubleValue = sl.DoubleValue,
                                LongValue = sl.LongValue,
                                TextBoxValue = sl.StringValue,
                                UserFieldItemId = sl.SelectedItem,
                                UserId = newUser.UserProviderKey
                            }).ToList());

                        // No password exists in this mode. The model carries instead whether the
                        // invitation email was sent and the creation message.
                        var userModel = new RegisterUserCreatedModel()
                        {
                            AutheticationType = model.AutheticationType,
                            UserProviderKey = newUser.UserProviderKey,
                            UserName = (string)model.Fields.FirstOrDefault(fr => fr.FieldType == (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Username ? UserFieldTypeEnum.UserName : UserFieldTypeEnum.Email)).StringValue,
                            Email = (string)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Email).StringValue,
                            Language = model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem != null ? (LanguageEnum)model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem.Value : RequestorConfig.loadedConfig.DefaultLanguage,
                            VerificationEmailSent = verificationEmailSent,
                            Result = createOK
                        };

                        // Unlike the password path, the AJAX response here always includes the
                        // confirmation HTML, whatever form was used.
                        if (Request.IsAjaxRequest())
                        {
                            return Json(new
                            {
                                success = true,
                                user = new
                                {
                                    UserProviderKey = newUser.UserProviderKey,
                                    FullName = newUser.FullName,
                                    Email = newUser.User.Email,
                                    CustomerName = newUser.Customer?.Name
                                },
                                html = this.RenderPartialViewToString("~/Views/Account/RegisterUserCreated.cshtml", userModel)
                            });
                        }
                        else
                            return View("~/Views/Account/RegisterUserCreated.cshtml", userModel);
                    }
                    else
                    {
                        // Creation failed; the message returned by the create call becomes the
                        // form's result.
                        model.Result = createOK;
                    }
                }
            }

            // Refills the model's lists before re-rendering, so the form can be shown again with
            // the posted values and the errors collected above.
            model.FillRegisterUserModel(model.ShowAsCustomerOnly, null);

            // AJAX callers get the dialog partial, and other callers get the full page, both bound
            // to the same model.
            if (Request.IsAjaxRequest())
                return PartialView("~/Views/Account/RegisterUserDialog.cshtml", model);
            else
                return View("~/Views/Account/RegisterUser.cshtml", model);
        }

        /// <summary>
        /// Returns a fresh generated password as plain text, so the form can fill the password box
        /// before submitting.
        /// </summary>
        [HttpGet]
        public string GeneratePassword()
        {
            return Requestor.Application.Core.Users.MembershipR.GeneratePassword();
        }

        #endregion User Register

        /// <summary>
        /// Flattens every error message from all ModelState keys into one sequence, in key order.
        /// An entry with no errors adds nothing, and an empty state yields an empty sequence.
        /// </summary>
        public IEnumerable<string> GetErrorsFromModelState()
        {
            return from x in ModelState
                   from error in x.Value.Errors
                   select error.ErrorMessage;
        }

        /// <summary>
        /// Validates each posted field against its stored definition and adds keyed errors to
        /// ModelState. It returns true only if no field failed. Before validating, it overwrites
        /// FieldType, CustomFieldType and PleaseSelect on every posted field from the stored field,
        /// so the checks and any later lookups use the stored types, not posted ones.
        /// userProviderKey is passed on to the uniqueness check of multi-line fields, and
        /// approvalId is passed on to the pending-approval checks. edit relaxes the email and
        /// username rules.
        /// </summary>
        protected bool AreRegistrationFieldsValid(List<UserFieldModel> fields, string userProviderKey, bool edit = false, bool validEmail = true, int? approvalId = null)
        {
            bool isError = false;

            for (int i = 0; i < fields.Count; i++)
            {
                UserFieldModel field = fields[i];

                // The stored definition is looked up by the posted Id; its Required, IsUnique and
                // length limits drive every rule below.
                var userField = this._userFieldService.Get(field.Id);
                field.FieldType = userField.FieldType;
                field.CustomFieldType = userField.CustomFieldType;
                field.PleaseSelect = userField.PleaseSelect;

                switch (field.FieldType)
                {
                    // Tags and Language have no validation rules here; their values are used as
                    // posted.
                    case UserFieldTypeEnum.Tags:
                    case UserFieldTypeEnum.Language:
                        //ignore
                        break;
                    // Email is checked in up to three stages: required, format, and uniqueness
                    // when configured. When logins use email addresses, it is also checked as the
                    // login name. An empty required email under email login therefore gets both
                    // EmailIsRequired and FieldIsRequired on the same key.
                    case UserFieldTypeEnum.Email:
                        // In edit mode, a false validEmail turns off every email check.
                        if (edit && !validEmail)
                        {
                            //ignore
                            break;
                        }
                        if (userField.Required && string.IsNullOrEmpty(field.StringValue))
                        {
                            isError = true;
                            // Errors are keyed "Fields[i].Property" so that MVC shows them beside
                            // the matching input of the posted list.
                            ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.EmailIsRequired);
                        }
                        if (!string.IsNullOrEmpty(field.StringValue) && StringUtils.IsValidEmail(field.StringValue) == false)
                        {
                            isError = true;
                            ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.EmailIsNotValid);
                        }
                        else if (!string.IsNullOrEmpty(field.StringValue) && RequestorConfig.loadedConfig.AuthentificationModules.Sql.RequireUniqueEmail)
                        {
                            if (Microsoft.AspNet.Identity.UserManagerExtensions.FindByEmail(UserManagers.GetUserManager(UserAccountStorageEnum.SQL), field.StringValue) != null)
                            {
                                isError = true;
                                ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.ThisEmailExists);
                            }
                            else if (this._userDetailService.DoesExistEmailInUserAwaitingForApproval(field.StringValue, approvalId))
                            {
                                isError = true;
                                ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.ThisEmailWaitForApprove);
                            }
                        }
                        // Under email login the email is the username. It must not match an
                        // existing SQL login or a pending request's username, other than
                        // approvalId's.
                        if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Email)
                        {
                            if (!string.IsNullOrEmpty(field.StringValue))
                            {
                                if (Requestor.Application.Core.Users.MembershipR.GetUser(new DomainUserName(field.StringValue), UserAccountStorageEnum.SQL) != null)
                                {
                                    isError = true;
                                    ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.ThisUsernameExists);
                                }
                                else if (this._userDetailService.DoesExistUserNameInUserAwaitingForApproval(field.StringValue, approvalId))
                                {
                                    isError = true;
                                    ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.ThisUsenameWaitForApprove);
                                }
                            }
                            else
                            {
                                isError = true;
                                ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.FieldIsRequired);
                            }
                        }
                        break;
                    // Usernames are never checked when editing. They are only validated when
                    // logins use usernames; under email login a posted UserName field passes
                    // unchecked.
                    case UserFieldTypeEnum.UserName:
                        if (edit)
                        {
                            //ignore
                            break;
                        }
                        if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Username)
                        {
                            if (!string.IsNullOrEmpty(field.StringValue))
                            {
                                if (Requestor.Application.Core.Users.MembershipR.GetUser(new DomainUserName(field.StringValue), UserAccountStorageEnum.SQL) != null)
                                {
                                    isError = true;
                                    ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.ThisUsernameExists);
                                }
                                else if (this._userDetailService.DoesExistUserNameInUserAwaitingForApproval(field.StringValue, approvalId))
                                {
                                    isError = true;
                                    ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.ThisUsenameWaitForApprove);
                                }
                            }
                            else
                            {
                                isError = true;
                                ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.UsernameIsRequired);
                            }
                        }

                        break;
                    case UserFieldTypeEnum.FirstName:
                    case UserFieldTypeEnum.LastName:
                    case UserFieldTypeEnum.NoteBesideName:
                    case UserFieldTypeEnum.DisplayName:
                    case UserFieldTypeEnum.AdditionalInformation:
                        // Plain text fields only have the required rule; no length or format is
                        // enforced here.
                        if (userField.Required && string.IsNullOrEmpty(field.StringValue))
                        {
                            isError = true;
                            ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.FieldIsRequired);
                        }
                        break;
                    case UserFieldTypeEnum.TimeZone:
                        if (userField.Required && field.TimeZoneValue == null)
                        {
                            isError = true;
                            ModelState.AddModelError("Fields[" + i.ToString() + "].TimeZoneValue", ControllerResources.AccountController.FieldIsRequired);
                        }
                        break;
                    case UserFieldTypeEnum.Role:
                        // A Role field without a selection fails only when the stored field is
                        // required. RegisterUser later casts SelectedItem to a role without a null
                        // check.
                        if (userField.Required && field.SelectedItem.HasValue == false)
                        {
                            isError = true;
                            ModelState.AddModelError("Fields[" + i.ToString() + "].SelectedItem", ControllerResources.AccountController.FieldIsRequired);
                        }
                        break;
                    case UserFieldTypeEnum.Custom:
                        // Custom fields are checked by their stored custom type; a custom field
                        // without one passes.
                        if (userField.CustomFieldType != null)
                        {
                            switch (userField.CustomFieldType.Value)
                            {
                                case CustomFieldTypeEnum.Url:
                                    if (userField.Required && string.IsNullOrEmpty(field.StringValue))
                                    {
                                        isError = true;
                                        ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.FieldIsRequired);
                                    }
                                    if (!string.IsNullOrEmpty(field.StringValue) && System.Text.RegularExpressions.Regex.IsMatch(field.StringValue, @"^(\w+:\/\/|(www\.)).*$") == false)
                                    {
                                        isError = true;
                                        ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.FieldIsNotValid);
                                    }
                                    break;

                                case CustomFieldTypeEnum.Textbox:
                                    if (userField.Required && string.IsNullOrEmpty(field.StringValue))
                                    {
                                        isError = true;
                                        ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.FieldIsRequired);
                                    }
                                    break;

                                case CustomFieldTypeEnum.MultiLine:
                                    if (userField.Required && string.IsNullOrEmpty(field.StringValue))
                                    {
                                        isError = true;
                                        ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.FieldIsRequired);
                                    }
                                    // Uniqueness compares the value with other users' values of
                                    // this field. During registration userProviderKey is null.
                                    if (!string.IsNullOrEmpty(field.StringValue) && userField.IsUnique && _userFieldService.CheckValueAlreadyExists(userProviderKey, field.StringValue, userField.Id))
                                    {
                                        isError = true;
                                        ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.FieldIsNotUnique);
                                    }

                                    // The length word follows the limit: a limit of 1 uses char1,
                                    // 2 to 4 use chars2to4, and 5 or more use chars5more. For
                                    // example, MinLength 3 with the input "ab" reports the limit 3
                                    // with chars2to4.
                                    if (!string.IsNullOrEmpty(field.StringValue) && userField.MinLength != null && field.StringValue.Length < userField.MinLength)
                                    {
                                        isError = true;
                                        ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue",
                                            string.Format(
                                                ControllerResources.AccountController.FieldMinimumLength,
                                                userField.MinLength,
                                                userField.MinLength == 1 ? ControllerResources.AccountController.char1 : (userField.MinLength <= 4 ? ControllerResources.AccountController.chars2to4 : ControllerResources.AccountController.chars5more)
                                            ));
                                    }

                                    if (!string.IsNullOrEmpty(field.StringValue) && userField.MaxLength != null && field.StringValue.Length > userField.MaxLength)
                                    {
                                        isError = true;
                                        ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue",
                                            string.Format(
                                                ControllerResources.AccountController.FieldMaximumLength,
                                                userField.MaxLength,
                                                userField.MaxLength == 1 ? ControllerResources.AccountController.char1 : (userField.MaxLength <= 4 ? ControllerResources.AccountController.chars2to4 : ControllerResources.AccountController.chars5more)
                                            ));
                                    }
                                    break;

                                case CustomFieldTypeEnum.Numeric:
                                    // Numeric fields are bound to LongValue, so only a missing
                                    // value can fail here.
                                    if (userField.Required)
                                    {
                                        if (field.LongValue == null)
                                        {
                                            isError = true;
                                            ModelState.AddModelError("Fields[" + i.ToString() + "].LongValue", ControllerResources.AccountController.FieldIsRequired);
                                        }
                                    }
                                    break;

                                case CustomFieldTypeEnum.Decimal:
                                    {
                                        // Decimal input arrives as text. It is parsed with the
                                        // current culture into DoubleValue, and StringValue is
                                        // then cleared so that only the number is saved. For "2.5"
                                        // the result is DoubleValue 2.5 and StringValue null.
                                        // Empty input leaves DoubleValue null.
                                        double? dblValue = null;
                                        double dblParsed = 0;
                                        if (userField.Required)
                                        {
                                            if (string.IsNullOrEmpty(field.StringValue))
                                            {
                                                isError = true;
                                                ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.FieldIsRequired);
                                            }
                                        }

                                        if (!string.IsNullOrEmpty(field.StringValue))
                                        {
                                            if (!double.TryParse(field.StringValue, out dblParsed))
                                            {
                                                isError = true;
                                                ModelState.AddModelError("Fields[" + i.ToString() + "].StringValue", ControllerResources.AccountController.FieldIsNotValid);
                                            }

                                            // When parsing fails, TryParse has set dblParsed to 0,
                                            // so DoubleValue becomes 0; the error added above
                                            // still keeps ModelState invalid.
                                            dblValue = dblParsed;
                                        }

                                        field.DoubleValue = dblValue;
                                        field.StringValue = null;
                                    }
                                    break;

                                case CustomFieldTypeEnum.Date:
                                    // A required date fails when no DateValue was posted. The
                                    // error is recorded under the DoubleValue key of this field.
                                    if (userField.Required && field.DateValue == null)
                                    {
                                        isError = true;
                                        ModelState.AddModelError("Fields[" + i.ToString() + "].DoubleValue", ControllerResources.AccountController.FieldIsRequired);
                                    }
                                    break;

                                case CustomFieldTypeEnum.DropDown:
                                    // A required drop-down fails when no item is selected.
                                    if (userField.Required && field.SelectedItem == null)
                                    {
                                        isError = true;
                                        ModelState.AddModelError("Fields[" + i.ToString() + "].SelectedItem", ControllerResources.AccountController.FieldIsRequired);
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }

            return !isError;
        }

        /// <summary>
        /// Copies standard field values onto the UserDetail. A property changes only when a field
        /// of its type is present, so callers can set defaults first. A present field with a null
        /// value sets its text property to null. The four name-like strings are trimmed, while
        /// AdditionalInformation is kept as posted.
        /// </summary>
        protected void FillUserDetailFromFields(ref UserDetail ud, List<UserFieldModel> fields)
        {
            if (fields.Any(fr => fr.FieldType == UserFieldTypeEnum.FirstName))
                ud.FirstName = fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.FirstName)?.StringValue?.Trim();

            if (fields.Any(fr => fr.FieldType == UserFieldTypeEnum.LastName))
                ud.LastName = fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.LastName)?.StringValue?.Trim();

            if (fields.Any(fr => fr.FieldType == UserFieldTypeEnum.NoteBesideName))
                ud.NoteBesideName = fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.NoteBesideName)?.StringValue?.Trim();

            if (fields.Any(fr => fr.FieldType == UserFieldTypeEnum.DisplayName))
                ud.DisplayName = fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.DisplayName)?.StringValue?.Trim();

            if (fields.Any(fr => fr.FieldType == UserFieldTypeEnum.AdditionalInformation))
                ud.AdditionalInformation = fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.AdditionalInformation)?.StringValue;

            // A present TimeZone field with no value falls back to the configured default, not to
            // the value already on ud.
            if (fields.Any(fr => fr.FieldType == UserFieldTypeEnum.TimeZone))
                ud.TimeZone = fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.TimeZone)?.TimeZoneValue ?? RequestorConfig.loadedConfig.DefaultTimeZone;

            // Same rule for Language: a present field without a selected item yields the
            // configured default language.
            if (fields.Any(fr => fr.FieldType == UserFieldTypeEnum.Language))
                ud.Language = fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem != null ? (LanguageEnum)fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language)?.SelectedItem.Value : RequestorConfig.loadedConfig.DefaultLanguage;
        }
    }
}
