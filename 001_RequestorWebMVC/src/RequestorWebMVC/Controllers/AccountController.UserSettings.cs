/*
 * Builds the user-settings part of the account controller. It assembles user profile data, manages
 * operator availability for automatic ticket assignment, skills, e-mail signatures, TOTP
 * two-factor setup, CSV and PDF exports, GDPR anonymization and the start of an agenda transfer.
 * Most actions first load the logged-in user through MembershipR and then the target user by
 * provider key. Signature and TOTP actions share one access rule: the caller must be the target
 * user, an administrator, or an operator acting on a non-operator. Data access goes through the
 * injected services, and results are returned as partial views or JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Authenticator;
using Requestor.Application.Core;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using RequestorApiDataStructures;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using Requestor.Infrastructure.Repository.EF;
using Requestor.Application.Core.Config;
using System.Data;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.AutomationEvent;
using RequestorWebMVC.Areas.Admin.Models;
using System.Dynamic;
using System.Web;
using System.Web.Mvc;
using System.Data.SqlClient;

using System.Web.Routing;
using Newtonsoft.Json;

namespace RequestorWebMVC.Controllers
{
    public partial class AccountController : AccountBaseController
    {
        #region Private Methods
        /// <summary>
        /// Combines membership data, user detail data and the viewer's roles into one model; an
        /// empty or null key skips every lookup, so all fields stay null and RoleName becomes the
        /// "user does not exist" text.
        /// </summary>
        private UserInfoModel GetUserModel(string userproviderkey)
        {
            var loggedUser = MembershipR.GetUser();
            var user = !string.IsNullOrEmpty(userproviderkey) ? MembershipR.GetUserByUserProviderKey(userproviderkey, false) : null;
            var userDetail = !string.IsNullOrEmpty(userproviderkey) ? _userDetailService.Get(userproviderkey, false) : null;

            string roleName = "";
            Requestor.Application.Core.Roles.RolesEnum? highestPermissionLevel = null;

            if (user != null)
            {
                // RoleName stays empty when the user exists but has no highest role; Role is then
                // null as well.
                highestPermissionLevel = user.HighestRole;
                if (highestPermissionLevel != null)
                {
                    roleName = Languages.GetText(highestPermissionLevel.Value);
                }
            }
            else
            {
                roleName = ControllerResources.AccountController.UserDoesNotExist;
            }

            // The inventory count is queried only for operators; for anyone else it stays null
            // rather than zero.
            int? inventoryCount = user != null && user.IsOperator
                                 ? _inventoryService.CountConfirgurationItemForUser(user.UserProviderKey)
                                 : (int?)null;

            UserInfoModel model = new UserInfoModel
            {
                IsOperator = user != null ? user.IsOperator : false,
                UserProviderKey = userproviderkey,
                UserName = user != null ? user.UserName : null,
                FullName = user != null ? user.FullName : null,
                FirstName = user != null ? user.FirstName : null,
                LastName = user != null ? user.LastName : null,
                RoleName = roleName,
                Role = highestPermissionLevel != null ? (int)highestPermissionLevel : (int?)null,
                Email = user != null ? user.Email : null,
                Phones = user != null ? user.Phones : null,
                NoteBesideName = userDetail != null ? userDetail.NoteBesideName : null,
                SkypeName = userDetail != null ? userDetail.SkypeName : null,
                FacebookUrl = userDetail != null ? userDetail.FacebookUrl : null,
                TwitterUrl = userDetail != null ? userDetail.TwitterUrl : null,
                IcqNumber = userDetail != null ? userDetail.IcqNumber : null,
                AdditionalInformation = userDetail != null ? userDetail.AdditionalInformation : null,
                AdminNote = userDetail != null && loggedUser.IsAdministrator ? userDetail.AdminNote : null,
                OperatorNote = userDetail != null && loggedUser.IsOperator ? userDetail.OperatorNote : null,
                WorkPositions = user != null ? _companyOrganizationNodeService.GetUserWorkPositions(user.UserProviderKey) : null,
                InventoryCount = inventoryCount,
                User = user
            };

            return model;
        }
        #endregion

        #region Actions

        /// <summary>
        /// Returns the availability toolbar for the logged-in operator, in one of two layouts
        /// chosen by the AutomaticTicketAssignmentToolbarButtonStyle config value.
        /// </summary>
        [ExtendedAuthorize(Roles = "Operator")]
        public PartialViewResult PartialUserAutomaticTicketAssignments()
        {
            var loggedUser = MembershipR.GetUser();
            var model = new UserAutomaticTicketAssignmentsModel();

            // In the new style the view gets one row per assignment, and Available is true only
            // when an explicit availability record marks this user as available.
            if (RequestorConfig.loadedConfig.AutomaticTicketAssignmentToolbarButtonStyle == RequestorConfig.AutomaticTicketAssignmentToolbarButtonStyleEnum.NewStyle)
            {
                model.AutomaticTicketAssignments = _automaticTicketAssignmentService
                    .AutomaticTicketAssignmentsForUserQueryable(loggedUser.UserProviderKey)
                    .Select(sl => new UserAutomaticTicketAssignmentModel
                    {
                        Id = sl.Id,
                        Name = sl.Name,
                        AllowToOperatorsChangeHisAvailability = sl.AllowOperatorsToChangeTheirAvailability,
                        Available = sl.AutomaticTicketAssignmentUserAvailabilities.Any(y => y.UserId == loggedUser.UserProviderKey && y.Available)
                    })
                    .ToList();

                // Returning here means the aggregated Global* properties below are never filled in
                // the new style.
                return PartialView("_UserAutomaticTicketAssignments", model);
            }

            // The old style reduces all assignments to summary flags, and each flag runs its own
            // query against the assignments queryable.
            model.GlobalAnyAutomaticTicketAssignment = _automaticTicketAssignmentService
                .AutomaticTicketAssignmentsForUserQueryable(loggedUser.UserProviderKey)
                .Any();

            model.GlobalAllowToOperatorsChangeHisAvailability = _automaticTicketAssignmentService
              .AutomaticTicketAssignmentsForUserQueryable(loggedUser.UserProviderKey)
              .Any(or => or.AllowOperatorsToChangeTheirAvailability);

            // An assignment counts as available in one of two ways. If operators may change
            // availability, an explicit Available record is needed. Otherwise the user is
            // available unless a record marks them unavailable. For example, an assignment with
            // the flag off and no records counts as available, while one with the flag on and no
            // records does not.
            model.GlobalAnyAvailable = _automaticTicketAssignmentService
                .AutomaticTicketAssignmentsForUserQueryable(loggedUser.UserProviderKey)
                .Any(sl => sl.AllowOperatorsToChangeTheirAvailability
                            ? sl.AutomaticTicketAssignmentUserAvailabilities.Any(y => y.UserId == loggedUser.UserProviderKey && y.Available)
                            : !sl.AutomaticTicketAssignmentUserAvailabilities.Any(y => y.UserId == loggedUser.UserProviderKey && !y.Available));


            // The exact inverse of the rule above, so an operator with several assignments can
            // have both GlobalAnyAvailable and GlobalAnyUnavailable true at once.
            model.GlobalAnyUnavailable = _automaticTicketAssignmentService
                .AutomaticTicketAssignmentsForUserQueryable(loggedUser.UserProviderKey)
                .Any(sl => sl.AllowOperatorsToChangeTheirAvailability
                            ? !sl.AutomaticTicketAssignmentUserAvailabilities.Any(y => y.UserId == loggedUser.UserProviderKey && y.Available)
                            : sl.AutomaticTicketAssignmentUserAvailabilities.Any(y => y.UserId == loggedUser.UserProviderKey && !y.Available));

            // Names are ordered by Index and joined with HTML line breaks for direct display.
            model.GlobalAutomaticTicketAssignmentNames = string.Join("<br/>", _automaticTicketAssignmentService
                   .AutomaticTicketAssignmentsForUserQueryable(loggedUser.UserProviderKey).OrderBy(or => or.Index).Select(sl => sl.Name));

            return PartialView("_UserAutomaticTicketAssignments", model);
        }

        /// <summary>
        /// The assignment is chosen by id, but the change always applies to the logged-in user's
        /// own availability, never to another user's.
        /// </summary>
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult SetUserAvailablityForAutomaticTicketAssignment(int id, bool available)
        {
            var loggedUser = MembershipR.GetUser();

            _automaticTicketAssignmentService.SetUserAvailablityForAutomaticTicketAssignment(id, available, loggedUser.UserProviderKey);

            // Reports true once the service call returns; failures surface only as exceptions from
            // the service.
            return Json(true);
        }

        /// <summary>
        /// Changes availability across every assignment of the logged-in operator in one service
        /// call.
        /// </summary>
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult GlobalChangeAvailablityForAutomaticTicketAssignment(bool available)
        {
            var loggedUser = MembershipR.GetUser();

            _automaticTicketAssignmentService.GlobalChangeAvailablityForAutomaticTicketAssignment(available, loggedUser.UserProviderKey);

            return Json(true);
        }

        /// <summary>
        /// Renders the shared admin skills partial for the user identified by id.
        /// </summary>
        public PartialViewResult PartialUserSkills(string id)
        {
            var model = LoadUserSkillsModel(id);
            return PartialView("~/Areas/Admin/Views/UsersSkills/_UsersSkills.cshtml", model);
        }

        /// <summary>
        /// Rebuilds the user search index and returns the text from LuceneUsers.ReIndex as plain
        /// content after logging the run.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult ReIndex()
        {
            var result = LuceneUsers.ReIndex();
            Logs.AddLuceneLog("Reindex LuceneUsers byl spuštěn");
            return Content(result);
        }

        /// <summary>
        /// Builds two lists: every skill, with those already held by the user disabled so they
        /// cannot be picked twice, and the user's own skills.
        /// </summary>
        private UsersSkillModel LoadUserSkillsModel(string id, Requestor.Domain.Model.OperationMessages.OperationMessage result = null)
        {
            var user = MembershipR.GetUserByUserProviderKey(id, false);

            // ToList runs before the projection, so the check on each skill's UserSkills runs in
            // memory after the skills are loaded.
            var allSkils = _userService.GetAllSkillsAsQueryable()
                .OrderBy(or => or.Index)
                .ToList()
                .Select(sl => new SelectListItem()
                {
                    Disabled = sl.UserSkills.Any(an => an.UserId == id),
                    Value = sl.Id.ToString(),
                    Text = sl.Name
                })
                .ToList();

            // The user's skills are ordered by the Index on the user-skill link, not by the
            // skill's own Index as in the full list.
            var myselectedSkills = _userService.GetAllSkillsAsQueryable()
                .SelectMany(sl => sl.UserSkills)
                .Where(wh => wh.UserId == id)
                .OrderBy(or => or.Index)
                .Select(sl => new SelectListItem()
                {
                    Value = sl.SkillId.ToString(),
                    Text = sl.Skill.Name
                })
                .ToList();

            var model = new UsersSkillModel()
            {
                Result = result,
                LoggedUser = MembershipR.GetUser(),
                User = user,
                UserProviderKey = user.UserProviderKey,
                Skills = allSkils,
                MySkills = myselectedSkills
            };

            return model;
        }

        /// <summary>
        /// Returns the signature list with a mailbox selector; when the access rule fails, it
        /// returns null and no view.
        /// </summary>
        public PartialViewResult PartialUserSignatures(string id)
        {
            var loggedUser = MembershipR.GetUser();
            var selectedUser = MembershipR.GetUserByUserProviderKey(id, false);

            // Example: an operator opening another operator's signatures fails all three tests and
            // gets null; opening a plain user's signatures passes through the third test.
            if (id == loggedUser.UserProviderKey || loggedUser.IsAdministrator || (loggedUser.IsOperator && !selectedUser.IsOperator))
            {
                var model = _userDetailService.GetUserSignatures(id)
                .Select(s => new UserSignatureItemModel
                {
                    Id = s.Id,
                    Title = s.Title,
                    SelectedServiceMailboxes = s.ServiceMailboxes.Select(sm => sm.EmailAddressFrom),
                    AutomaticUse = s.AutomaticUse
                }).ToList();

                var serviceMailBoxes = _serviceService.GetServiceMailboxes();

                // Every service mailbox is offered, with its id as the value and the sender
                // address as the text.
                List<SelectListItem> serviceMailBoxesSelector = new List<SelectListItem>();

                foreach (ServiceMailbox serviceMailBox in serviceMailBoxes)
                {
                    serviceMailBoxesSelector.Add(new SelectListItem() { Text = serviceMailBox.EmailAddressFrom, Value = serviceMailBox.Id.ToString() });
                }

                return PartialView("_UserSignatures", new UserSignaturesModel()
                {
                    UserSignatures = model,
                    UserProviderKey = id,
                    ServiceMailboxes = serviceMailBoxesSelector

                });
            }

            return null;

        }

        /// <summary>
        /// Re-renders only the list partial after a change, under the same access rule and null
        /// result as PartialUserSignatures.
        /// </summary>
        public PartialViewResult PartialReloadUserSignatures(string id)
        {
            var loggedUser = MembershipR.GetUser();
            var selectedUser = MembershipR.GetUserByUserProviderKey(id, false);

            if (id == loggedUser.UserProviderKey || loggedUser.IsAdministrator || (loggedUser.IsOperator && !selectedUser.IsOperator))
            {
                var model = _userDetailService.GetUserSignatures(id)
                .Select(s => new UserSignatureItemModel
                {
                    Id = s.Id,
                    Title = s.Title,
                    SelectedServiceMailboxes = s.ServiceMailboxes.Select(sm => sm.EmailAddressFrom),
                    AutomaticUse = s.AutomaticUse
                }).ToList();

                return PartialView("_UserSignaturesList", model);
            }

            return null;

        }

        /// <summary>
        /// The access rule is checked against the signature's stored owner, not a user id from the
        /// request.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteUserSignature(int id)
        {
            var userSignature = _userDetailService.GetUserSignature(id);
            var loggedUser = MembershipR.GetUser();
            var selectedUser = MembershipR.GetUserByUserProviderKey(userSignature.UserId, false);

            if (userSignature.UserId == loggedUser.UserProviderKey || loggedUser.IsAdministrator || (loggedUser.IsOperator && !selectedUser.IsOperator))
            {
                _userDetailService.DeleteUserSignature(id);

                return Json(new OperationMessage("OK", MessageType.Success));
            }

            return Json(new OperationMessage("Access denied.", MessageType.Error));

        }

        /// <summary>
        /// Returns the signature with mailbox ids for an edit form; a denied caller gets false
        /// instead of a model.
        /// </summary>
        [HttpGet]
        public JsonResult GetUserSignature(int id)
        {
            var signature = _userDetailService.GetUserSignature(id);
            var loggedUser = MembershipR.GetUser();
            var selectedUser = MembershipR.GetUserByUserProviderKey(signature.UserId, false);

            if (signature.UserId == loggedUser.UserProviderKey || loggedUser.IsAdministrator || (loggedUser.IsOperator && !selectedUser.IsOperator))
            {
                var model = new UserSignatureDetailModel()
                {
                    Id = signature.Id,
                    Title = signature.Title,
                    SignatureText = signature.SignatureText,
                    AutomaticUse = signature.AutomaticUse,
                    SelectedServiceMailboxes = signature.ServiceMailboxes.Select(sm => sm.Id).ToList(),
                    UserId = signature.UserId
                };

                return Json(model, JsonRequestBehavior.AllowGet);
            }

            return Json(false);

        }

        /// <summary>
        /// Returns the signature text as raw HTML; a denied caller gets an empty string.
        /// </summary>
        [HttpGet]
        public HtmlString GetUserSignatureHtml(int id)
        {
            var signature = _userDetailService.GetUserSignature(id);
            var loggedUser = MembershipR.GetUser();
            var selectedUser = MembershipR.GetUserByUserProviderKey(signature.UserId, false);

            if (signature.UserId == loggedUser.UserProviderKey || loggedUser.IsAdministrator || (loggedUser.IsOperator && !selectedUser.IsOperator))
            {
                return new HtmlString(signature.SignatureText);
            }
            return new HtmlString("");

        }

        /// <summary>
        /// Id -1 marks a new signature; any other id loads the existing one and checks access
        /// against its current owner before anything is changed.
        /// </summary>
        [HttpPost]
        public JsonResult InsertOrUpdateUserSignature(UserSignatureDetailModel model)
        {
            var loggedUser = MembershipR.GetUser();
            var selectedUser = MembershipR.GetUserByUserProviderKey(model.UserId, false);
            var signature = new UserSignature();

            if (model.Id != -1)
            {
                signature = _userDetailService.GetUserSignature(model.Id);
                var signatureOwner = MembershipR.GetUserByUserProviderKey(signature.UserId, false);
                if (!(signature.UserId == loggedUser.UserProviderKey || loggedUser.IsAdministrator || (loggedUser.IsOperator && !signatureOwner.IsOperator)))
                {
                    return Json(new OperationMessage("Access denied.", MessageType.Error));
                }
            }

            signature.Title = model.Title;
            signature.SignatureText = model.SignatureText;
            signature.AutomaticUse = model.AutomaticUse;

            // Only administrators and operators editing a non-operator can assign the signature to
            // model.UserId. Anyone else always gets their own key, so a plain user posting someone
            // else's UserId still saves the signature as their own.
            signature.UserId = (loggedUser.IsAdministrator || (loggedUser.IsOperator && !selectedUser.IsOperator)) ? model.UserId : loggedUser.UserProviderKey;

            // The existing mailbox links are cleared first, so an edit with no selected mailboxes
            // leaves the signature with none.
            if (signature.ServiceMailboxes != null)
            {
                signature.ServiceMailboxes.Clear();
            }
            if (model.SelectedServiceMailboxes != null)
            {
                // Each selected id is resolved through a separate GetServiceMailbox call.
                signature.ServiceMailboxes = model.SelectedServiceMailboxes.Select(sm => _serviceService.GetServiceMailbox(sm)).ToList();
            }

            if (model.Id != -1)
            {
                _userDetailService.UpdateUserSignature(signature);
            }
            else
            {
                _userDetailService.InsertUserSignature(signature);
            }

            // Returns the same empty JSON result for both insert and update.
            return Json(new EmptyResult());

        }

        /// <summary>
        /// Zobrazení stránky k nastavení služeb operátora 
        /// </summary>
        /// <param name="id">User provider key uživatele</param>
        /// <returns>View</returns>
        public ActionResult UserServices(string id)
        {
            // Builds the services page for the user given by id, hiding the user column because
            // the filter is fixed to that user.
            var user = MembershipR.GetUserByUserProviderKey(id, false);
            var model = new UsersServicesModel()
            {
                FilterUserProviderKey = id,
                User = user,
                HideUser = true,
                HiddenUserIsOperator = user.IsOperator
            };
            // The rows are computed on the model before it is passed to the view.
            model.ComputeUsersServicesRows();
            return View(model);
        }

        /// <summary>
        /// Reports whether TOTP is on and also generates a fresh encrypted secret key with a
        /// barcode image URL on every render, whether or not TOTP is on.
        /// </summary>
        public PartialViewResult PartialMultiFactorAuthentication(string id)
        {
            var model = new Models.MultiFactorAuthenticationModel();
            model.TOTPAuthenticatorTurnOn = _multiFactorAuthenticationService.HasUserEnabledTOTPAuthentication(id);

            model.UserProviderKey = id;
            model.LoggedUser = MembershipR.GetUser();
            var user = MembershipR.GetUserByUserProviderKey(id, false);

            string barcodeImageUrl;
            // The user name is passed into the key generation together with the out parameter that
            // receives the barcode URL.
            model.TOTPAuthenticationEncryptedSecretKey = MultiFactorAuthenticationHelper.GenerateTOTPAuthenticationEncryptedSecretKey(user.UserName, out barcodeImageUrl);
            model.TOTPAuthenticationBarcodeImageUrl = barcodeImageUrl;            

            return PartialView("_MultiFactorAuthentication", model);
        }

        /// <summary>
        /// Disables TOTP for the target user under the shared access rule and returns the string
        /// "Ok" on success.
        /// </summary>
        [HttpPost]
        public JsonResult DeactivateTOTPAuthentication(string id)
        {
            var loggedUser = MembershipR.GetUser();
            var selectedUser = MembershipR.GetUserByUserProviderKey(id, false);
            if (!(id == loggedUser.UserProviderKey || loggedUser.IsAdministrator || (loggedUser.IsOperator && !selectedUser.IsOperator)))
            {
                return Json(new OperationMessage("Access denied.", MessageType.Error));
            }

            _multiFactorAuthenticationService.DisableTOTPAuthentication(id);

            return Json("Ok");           
        }

        /// <summary>
        /// Enables TOTP only after the submitted code checks against the submitted encrypted key.
        /// That key is the one PartialMultiFactorAuthentication generated, and it is stored only
        /// when the check passes.
        /// </summary>
        [HttpPost]
        public JsonResult ActivateTOTPAuthentication(string id, string authenticationCode, string encryptedSecretKey)
        {
            var loggedUser = MembershipR.GetUser();
            var selectedUser = MembershipR.GetUserByUserProviderKey(id, false);
            if (!(id == loggedUser.UserProviderKey || loggedUser.IsAdministrator || (loggedUser.IsOperator && !selectedUser.IsOperator)))
            {
                // Denial uses the same CheckResult and ErrorMessage shape as a failed code check,
                // so the caller handles a single response format.
                return Json(new
                {
                    CheckResult = false,
                    ErrorMessage = "Access denied."
                });
            }

            string checkResultErrorMessage;
            var checkResult = MultiFactorAuthenticationHelper.CheckTOTPAuthenticationCode(authenticationCode, encryptedSecretKey, out checkResultErrorMessage);

            if (checkResult)
            {
                _multiFactorAuthenticationService.EnableTOTPAuthentication(id, encryptedSecretKey);   

                return Json(new
                {
                    CheckResult = true,
                    ErrorMessage = "OK"
                });
            }

            // The helper's error text is passed back unchanged when the code does not match.
            return Json(new
            {
                CheckResult = false,
                ErrorMessage = checkResultErrorMessage
            });
        }


        /// <summary>
        /// Vrací CSV soubor s detailem Uživatele
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public FileResult CsvUserDetail(string id)
        {
            // The CSV uses a semicolon as the field separator.
            return new CsvUserDetailResult(_userDetailService.Get(id, false), "UserDetail.csv", ';');
        }

        /// <summary>
        /// Vrací PDF soubor s detailem Uživatele
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public FileResult PdfUserDetail(string id)
        {
            return new PdfUserDetailResult(_userDetailService.Get(id, false), "UserDetail.pdf");
        }


        #region GDPR

        /// <summary>
        /// Anonymizes a user's data. The administrator check is repeated inside the method, and the
        /// checks run in order: caller is an administrator, target is not the caller, target is not
        /// already anonymized.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult AnonymizeUser(string id)
        {
            var loggedUser = MembershipR.GetUser();
            var anonymizedUser = MembershipR.GetUserByUserProviderKey(id, false);

            if (!loggedUser.IsAdministrator)
            {
                return Json(new OperationMessage("You have no right to anonymize user.", MessageType.Error));
            }

            if (id == loggedUser.UserProviderKey)
            {
                return Json(new OperationMessage("You cannot anonymize yourself.", MessageType.Error));
            }

            if (anonymizedUser.User.Anonymized)
            {
                return Json(new OperationMessage("User is already anonymized.", MessageType.Error));
            }

            // Accounts stored in SQL get their password reset to a generated value before their
            // data is anonymized; other storage types skip this step.
            if (anonymizedUser.User.AccountStorage == UserAccountStorageEnum.SQL)
            {
                var userManager = anonymizedUser.User.GetUserManager() as SQLUserManager;
                userManager.ResetPassword(anonymizedUser.User, MembershipR.GeneratePassword());
            }

            // After the detail data is anonymized, the update stamp is set and the user is saved
            // through the manager for its storage type.
            _userDetailService.AnonymizeUser(id);

            anonymizedUser.User.LastUpdatedUtc = DateTime.UtcNow;
            anonymizedUser.User.LastUpdatedByUserProviderKey = loggedUser.UserProviderKey;
            UserManagers.GetUserManager(anonymizedUser.User.AccountStorage).Update(anonymizedUser.User);
            // The membership entry for this key is refreshed after the save.
            MembershipR.RefreshUserByUserProviderKey(id);

            // Automation events run as a user update from the web interface once the changes are
            // stored.
            AutomationEventActionCore.CheckAndRunAutomationEvents(anonymizedUser.User, AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);


            return Json(new OperationMessage(ControllerResources.AccountController.UserAnonymized, MessageType.Success));
        }

        #endregion

        /// <summary>
        /// Can be called without a login, and renders the avatar partial from the key, CSS class
        /// and title given.
        /// </summary>
        [AllowAnonymous]
        public ActionResult GetUserAvatar(string UserProviderKey, string Class, string Title)
        {
            return PartialView("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(UserProviderKey, Class, Title));
        }

        /// <summary>
        /// Starts a new agenda transfer with no source users and all tickets selected.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult AgendaTransfer()
        {
            AgendaTransferModel model = new AgendaTransferModel();
            model.UsersFrom = new List<UsersAjaxSelect2SelectListItem>();
            model.AllTickets = true;

            // Removing the stored transfer settings from the session means an earlier transfer's
            // settings are not carried into this one.
            Session.Remove(SessionAgendaTransferSettings);

            return View(model);
        }

        #endregion

    }

}
