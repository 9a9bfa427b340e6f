/*
 * Handles account administration on the web side: bulk changes to users, the queue of
 * self-registered users awaiting approval, and the logged-in user's own account page. Bulk and
 * approval actions are limited to administrators and answer jqGrid or AJAX calls with JSON, while
 * outcomes meant for a person are queued through SharedStuff.ShowMessage. User lookups and changes
 * go through the static MembershipR and RolesR helpers. Customers, groups, pending registrations,
 * user fields and notifications go through the injected services. The Active Directory helper
 * turns an organizational unit into user GUID strings by querying LDAP with the domain's
 * configured connection settings.
 */
using DataAnnotationsExtensions;
using Google.Authenticator;
using MvcSiteMapProvider;
using MvcSiteMapProvider.Web.Html;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Models.Shared;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Resources;
using System.Security.Claims;
using System.Security.Principal;
using System.ServiceModel;
using System.Web;
using System.Web.Mvc;
using PrincipalContext = System.DirectoryServices.AccountManagement.PrincipalContext;
using PrincipalSearcher = System.DirectoryServices.AccountManagement.PrincipalSearcher;
using UserPrincipal = System.DirectoryServices.AccountManagement.UserPrincipal;

// ReSharper disable Mvc.ActionNotResolved

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize]
    public partial class AccountController : AccountBaseController
    {
        /// <summary>
        /// Injected application services, all set once by the constructor; only some of them are
        /// used by the actions shown here.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private IUserDetailService _userDetailService;
        private ICustomerService _customerService;
        private IInternalGroupService _internalGroupService;
        private IOperatorGroupService _operatorGroupService;
        private IEventService _eventService;
        private INotificationEmailFilterService _notificationEmailFilterService;
        private IUserFieldService _userFieldService;
        private IUserService _userService;
        private IServiceService _serviceService;
        private IRequestorModuleService _requestorModuleService;
        private IProductService _productService;
        private IEmailNotificationService _emailNotificationService;
        private ITagService _tagService;
        private ICompanyOrganizationNodeService _companyOrganizationNodeService;
        private IAdUserGroupService _adUserGroupService;
        private ITicketService _ticketService;
        private IInventoryService _inventoryService;
        private IClientInstanceService _clientInstanceService;
        private IMultiFactorAuthenticationService _multiFactorAuthenticationService;
        private IAutomaticTicketAssignmentService _automaticTicketAssignmentService;
        private IAgendaTransferLogService _agendaTransferLogService;

        /// <summary>
        /// Session key under which SessionStateTempDataProvider keeps the TempData dictionary, and the
        /// TempData key of a log-on error set outside a controller (the OWIN sign-in notifications).
        /// </summary>
        public const string TempDataKey = "__ControllerTempData";
        public const string TempDataErrorKey = "LogOnError";

        /// <summary>
        /// Receives every dependency through constructor injection and only stores it, so no
        /// service is called while the controller is being built.
        /// </summary>
        public AccountController(IUnitOfWork unitOfWork, IUserDetailService userDetailService, ICustomerService customerService, IInternalGroupService internalGroupService, IOperatorGroupService operatorGroupService, IEventService eventService, INotificationEmailFilterService notificationEmailFilterService, IUserFieldService userFieldService, IUserService userService, IServiceService serviceService, IRequestorModuleService requestorModuleService, IProductService productService, IEmailNotificationService emailNotificationService, ITagService tagService, ICompanyOrganizationNodeService companyOrganizationNodeService, IAdUserGroupService adUserGroupService, ITicketService ticketService, IInventoryService inventoryService, IClientInstanceService clientInstanceService, IMultiFactorAuthenticationService multiFactorAuthenticationService, IAutomaticTicketAssignmentService automaticTicketAssignmentService, IAgendaTransferLogService agendaTransferLogService)
        {
            _unitOfWork = unitOfWork;
            _userDetailService = userDetailService;
            _customerService = customerService;
            _internalGroupService = internalGroupService;
            _operatorGroupService = operatorGroupService;
            _eventService = eventService;
            _notificationEmailFilterService = notificationEmailFilterService;
            _userFieldService = userFieldService;
            _userService = userService;
            _serviceService = serviceService;
            _requestorModuleService = requestorModuleService;
            _productService = productService;
            _emailNotificationService = emailNotificationService;
            _tagService = tagService;
            _companyOrganizationNodeService = companyOrganizationNodeService;
            _adUserGroupService = adUserGroupService;
            _ticketService = ticketService;
            _inventoryService = inventoryService;
            _clientInstanceService = clientInstanceService;
            _multiFactorAuthenticationService = multiFactorAuthenticationService;
            _automaticTicketAssignmentService = automaticTicketAssignmentService;
            _agendaTransferLogService = agendaTransferLogService;
        }

        /// <summary>
        /// Lists the GUID, as a string, of each user principal under an organizational unit of the
        /// given domain. The domain must match an LDAPDomain entry in the configured Active
        /// Directory domain controllers, because the settings of that entry are read without a null
        /// check.
        /// </summary>
        private List<string> GetOUPathUserProviderKeys(string ouPath, string domain)
        {
            var domainController = RequestorConfig.loadedConfig.AuthentificationModules
                .ActiveDirectoryLdap.DomainControllers.FirstOrDefault(d => d.LDAPDomain == domain);
            // The base context comes from the LDAP user manager and supplies the context type,
            // server name and root container that the narrower context reuses.
            PrincipalContext domainPrincipalContext = ((ADUserManager)UserManagers.StorageManagerList[Requestor.Domain.Model.Enumerations.UserAccountStorageEnum.LDAP]).GetADPrincipalContext(domainController);

            // Trailing commas are trimmed so the join never doubles a separator: "OU=A," plus a
            // container "DC=x" becomes "OU=A,DC=x".
            var fullPath = ouPath.TrimEnd(',') + "," + domainPrincipalContext.Container;

            PrincipalContext principalContext = null;

            string username = null;
            string password = null;
            ContextOptions options = ContextOptions.SimpleBind;
            // Credentials are used only when both the name and the password are configured.
            // Otherwise both stay null and the context binds with the credentials of the running
            // process.
            if (!String.IsNullOrEmpty(domainController.LDAPUserName) && !String.IsNullOrEmpty(domainController.LDAPPassword))
            {
                username = domainController.LDAPUserName;
                password = domainController.LDAPPassword;
            }
            // With SSL the bind uses Negotiate with SecureSocketLayer. Without it the SimpleBind
            // default is kept.
            if (domainController.Ssl)
            {
                options = ContextOptions.Negotiate | ContextOptions.SecureSocketLayer;
            }
            principalContext = new PrincipalContext(domainPrincipalContext.ContextType,
                domainPrincipalContext.Name,
                fullPath,
                options,
                username,
                password);

            // The using block disposes the OU context once the results have been materialized by
            // ToList, so the returned list does not depend on the open connection.
            using (principalContext)
            {
                // A UserPrincipal with no properties set works as a query-by-example filter that
                // matches every user object in the container.
                var searcher = new PrincipalSearcher(new UserPrincipal(principalContext));
                return searcher.FindAll().Where(x => x != null).Select(x => x.Guid.ToString()).ToList();
            }
        }

        /// <summary>
        /// Applies one bulk operation, chosen by multipleAction, to the selected users. Each case
        /// reports its own result through ShowMessage, and the JSON answer carries only the
        /// empty-selection check, so every case that completes returns Success true, even an
        /// unknown action.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult MultipleUsersAction(string multipleAction,
            List<string> userProviderKeys,
            UserAccountStorageEnum? userStorage,
            string role,
            int? customerId,
            int? internalGroupId,
            int? operatorGroupId
            )
        {
            if (userProviderKeys == null)
                return Json(new { Success = false, Message = ControllerResources.AdministrationController.NoUserSelected });
            // Only users stored in the requested account storage are affected, and SQL is assumed
            // when none is given. Keys that belong to another storage are dropped silently.
            UserAccountStorageEnum external = userStorage ?? UserAccountStorageEnum.SQL;

            var users = MembershipR.GetUsersByUserProviderKeys(userProviderKeys)
                .Where(x => x.AccountStorage == external);
            var loggedUser = MembershipR.GetUser();

            // Returns the same no-selection message when keys were sent but none matched the
            // chosen storage.
            if (users.Count() == 0)
            {
                return Json(new { Success = false, Message = ControllerResources.AdministrationController.NoUserSelected });
            }

            var changedUsers = new List<string>();
            switch (multipleAction)
            {
                case "Role":
                    // Enum.Parse throws for a name that is not a RolesEnum member. An empty role
                    // is taken as "no role".
                    var roleEnum = string.IsNullOrEmpty(role) ? (RolesEnum?)null : (RolesEnum?)Enum.Parse(typeof(RolesEnum), role);
                    List<RolesEnum> roleEnums;
                    // Administrator also grants SuperOperator. A null role maps
                    // to an empty list, which clears the user's roles. Any other parsed value
                    // leaves roleEnums null, so no user changes, but the message below is still
                    // shown.
                    switch (roleEnum)
                    {
                        case RolesEnum.EndUser:
                            roleEnums = new List<RolesEnum> { RolesEnum.EndUser };
                            break;
                        case RolesEnum.Operator:
                            roleEnums = new List<RolesEnum> { RolesEnum.Operator };
                            break;
                        case RolesEnum.SuperOperator:
                            roleEnums = new List<RolesEnum> { RolesEnum.SuperOperator };
                            break;
                        case RolesEnum.Administrator:
                            roleEnums = new List<RolesEnum> { RolesEnum.SuperOperator, RolesEnum.Administrator };
                            break;
                        case null:
                            roleEnums = new List<RolesEnum>();
                            break;
                        default:
                            roleEnums = null;
                            break;
                    }
                    if (roleEnums != null)
                    {
                        // The logged-in administrator and end or smart users are never given roles
                        // here, so an admin cannot change their own role through this path.
                        foreach (var user in users.Where(x => x.UserProviderKey != loggedUser.UserProviderKey && !(x.IsEndUser || x.IsSmartUser)))
                        {
                            RolesR.SetUserRoles(user.UserProviderKey, roleEnums.ToArray(), ActionInterfaceSourceEnum.Web);
                            changedUsers.Add(user.UserName);
                        }
                    }
                    // Changes are saved even when roleEnums is null or no user matched, and the
                    // message then lists no names.
                    _unitOfWork.SaveChanges();
                    // When a role was given, the message shows its localized name. Otherwise it
                    // shows the "without role" text.
                    SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.RoleSetup, string.Join(", ", changedUsers), roleEnum.HasValue ? Languages.GetText(roleEnum.Value) : ModelResources.Administration.UsersJqGridModel.WithoutRole));
                    break;
                // Customer assignment applies only to end and smart users. customerId must have a
                // value, because .Value is read both in the loop and for the message.
                case "Customer":
                    foreach (var user in users.Where(x => x.IsEndUser || x.IsSmartUser))
                    {
                        // The logged-in user's key is passed as the one who made the change.
                        _customerService.SetUserToCustomer(user.UserProviderKey, customerId.Value, loggedUser.UserProviderKey, ActionInterfaceSourceEnum.Web);
                        changedUsers.Add(user.UserName);
                    }
                    var customer = _customerService.Get(customerId.Value);
                    SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.CustomerSetup, string.Join(", ", changedUsers), customer.Name));
                    break;
                // Internal groups are likewise limited to end and smart users, and internalGroupId
                // must have a value.
                case "InternalGroup":
                    foreach (var user in users.Where(x => x.IsEndUser || x.IsSmartUser))
                    {
                        _internalGroupService.SetUserToInternalGroup(user.UserProviderKey, internalGroupId.Value, true, false);
                        changedUsers.Add(user.UserName);
                    }
                    var internalGroup = _internalGroupService.Get(internalGroupId.Value);
                    SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.InternalGroupSetup, string.Join(", ", changedUsers), internalGroup.Name));
                    break;
                // Operator groups apply only to users flagged as operators, and operatorGroupId
                // must have a value.
                case "OperatorGroup":
                    foreach (var user in users.Where(x => x.IsOperator))
                    {
                        _operatorGroupService.SetUserToOperatorGroup(user.UserProviderKey, operatorGroupId.Value, true, false);
                        changedUsers.Add(user.UserName);
                    }
                    var operatorGroup = _operatorGroupService.Get(operatorGroupId.Value);
                    SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.OperatorGroupSetup, string.Join(", ", changedUsers), operatorGroup.Name));
                    break;
                // Deletion runs user by user. The logged-in user is never deleted and is listed as
                // not deleted. A failed result or an exception marks only that user, so the rest
                // of the batch still runs.
                case "DeleteUsers":
                    var notDeletedUsers = new List<string>();
                    foreach (var user in users)
                    {
                        if (user.UserProviderKey == loggedUser.UserProviderKey)
                        {
                            notDeletedUsers.Add(user.UserName);
                            continue;
                        }
                        try
                        {
                            bool omitEffectiveSecurity;
                            // The omitEffectiveSecurity output is received but not used here.
                            if (!MembershipR.DeleteUser(user.UserProviderKey, ActionInterfaceSourceEnum.Web, out omitEffectiveSecurity).Success)
                            {
                                notDeletedUsers.Add(user.UserName);
                            }
                            else
                            {
                                changedUsers.Add(user.UserName);
                            }
                        }
                        catch (Exception)
                        {
                            notDeletedUsers.Add(user.UserName);
                        }
                    }
                    // Success and failure messages are both shown when the batch was mixed. The
                    // error message uses MessageType.Error.
                    if (changedUsers != null && changedUsers.Any())
                        SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.DeletedUsers, string.Join(", ", changedUsers)));

                    if (notDeletedUsers != null && notDeletedUsers.Any())
                    {
                        SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.NotDeletedUsers, string.Join(", ", notDeletedUsers)), MessageType.Error);
                    }
                    break;
                // Disabling clears the approved flag with the same self-protection and per-user
                // error capture as deletion.
                case "DisableUsers":
                    var notDisabledUsers = new List<string>();
                    foreach (var user in users)
                    {
                        if (user.UserProviderKey == loggedUser.UserProviderKey)
                        {
                            notDisabledUsers.Add(user.UserName);
                            continue;
                        }
                        try
                        {
                            if (!MembershipR.ChangeUserApproved(user.UserProviderKey, false, ActionInterfaceSourceEnum.Web).Success)
                            {
                                notDisabledUsers.Add(user.UserName);
                            }
                            else
                            {
                                changedUsers.Add(user.UserName);
                            }
                        }
                        catch (Exception)
                        {
                            notDisabledUsers.Add(user.UserName);
                        }
                    }
                    if (changedUsers != null && changedUsers.Any())
                        SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.DisabledUsers, string.Join(", ", changedUsers)));

                    if (notDisabledUsers != null && notDisabledUsers.Any())
                    {
                        SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.NotDisabledUsers, string.Join(", ", notDisabledUsers)), MessageType.Error);
                    }
                    break;
                // Enabling sets the approved flag for every matched user. Unlike deletion and
                // disabling, it has no check for the logged-in user.
                case "EnableUsers":
                    var notEnabledUsers = new List<string>();
                    foreach (var user in users)
                    {
                        try
                        {
                            if (!MembershipR.ChangeUserApproved(user.UserProviderKey, true, ActionInterfaceSourceEnum.Web).Success)
                            {
                                notEnabledUsers.Add(user.UserName);
                            }
                            else
                            {
                                changedUsers.Add(user.UserName);
                            }
                        }
                        catch (Exception)
                        {
                            notEnabledUsers.Add(user.UserName);
                        }
                    }
                    if (changedUsers != null && changedUsers.Any())
                        SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.EnabledUsers, string.Join(", ", changedUsers)));

                    if (notEnabledUsers != null && notEnabledUsers.Any())
                    {
                        SharedStuff.ShowMessage(this, string.Format(ControllerResources.AdministrationController.NotEnabledUsers, string.Join(", ", notEnabledUsers)), MessageType.Error);
                    }
                    break;
                default:
                    SharedStuff.ShowMessage(this, "Unknown action.", MessageType.Error);
                    break;
            }
            return Json(new { Success = true, Message = "OK" });
        }

        /// <summary>
        /// Shows the grid page of pending self-registrations. Its rows are loaded separately
        /// through ApproveData.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Approve()
        {
            var model = new UsersWaitingForApprovalJqGrid();
            return View(model);
        }

        /// <summary>
        /// Returns one page of pending self-registrations in the shape jqGrid expects: page,
        /// records, rows and total.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult ApproveData(JqGridViewModel model)
        {
            // The logged-in user's time zone is used to turn each stored UTC registration time
            // into local time for display.
            var loggedUser = MembershipR.GetUser();
            var jqgridModel = new UsersWaitingForApprovalJqGrid();
            //construct query
            var query = _userDetailService.GetAllUsersAwaitingForApprovalQuery();

            //count the items before paging
            var totalRecordsCount = query.Count();

            //sorting
            query = model.sord == "asc" ? query.OrderBy(model.sidx) : query.OrderBy(model.sidx + " descending");

            //paging
            var result = query.Skip((model.page - 1) * model.rows).Take(model.rows).ToList().Select(x => new
            {
                id = x.Id,
                dateAddUtc = TimeZoneInfo.ConvertTimeFromUtc(x.DateAddUTC, loggedUser.TimeZone),
                userName = x.UserName,
                firstName = x.FirstName,
                lastName = x.LastName,
                email = x.Email
            })
                    .ToList();

            // Page count is a ceiling division done with integers: 25 records at 10 rows gives 24
            // / 10 + 1 = 3. With 0 records, -1 / 10 truncates to 0, so the grid still gets 1 page.
            int totalPagesCount = (totalRecordsCount - 1) / model.rows + 1;

            // The page number is echoed back unchanged, even if it is past the last page, in which
            // case the Skip above simply yields no rows.
            return Json(new
            {
                page = model.page,
                records = totalRecordsCount,
                rows = result,
                total = totalPagesCount
            });
        }

        /// <summary>
        /// Removes pending registrations without notifying anyone. A null id list does nothing, and
        /// the answer is always Success true.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public ActionResult DeleteApprovalItems(List<int> ids)
        {
            if (ids != null)
            {
                _userDetailService.DeleteUserAwaitingForApprovals(ids);
            }
            return Json(new { Success = true, Message = "OK" });
        }

        /// <summary>
        /// Approves or rejects each pending registration in order. Ids that no longer resolve are
        /// skipped.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public ActionResult ApproveOrReject(List<int> ids, bool approve)
        {
            if (ids != null)
            {
                foreach (var id in ids)
                {
                    var userAwaitingForApproval = _userDetailService.GetUserAwaitingForApproval(id);
                    if (userAwaitingForApproval != null)
                    {
                        // Approval creates the real account with the pending role, names and
                        // language, the configured default time zone, the first linked customer if
                        // any (null otherwise) and all linked internal groups, and sends an
                        // invitation.
                        if (approve)
                        {
                            MembershipUserR createdUser;
                            bool omitEffectiveSecurity;
                            var message = MembershipR.CreateUserAndSendInvitation(userAwaitingForApproval.UserName,
                                userAwaitingForApproval.Email,
                                userAwaitingForApproval.Role,
                                userAwaitingForApproval.FirstName,
                                userAwaitingForApproval.LastName,
                                RequestorConfig.loadedConfig.DefaultTimeZone,
                                userAwaitingForApproval.Customers.Select(x => (int?)x.CustomerId).FirstOrDefault(),
                                userAwaitingForApproval.InternalGroups.Select(x => x.Id).ToList(),
                                null,
                                userAwaitingForApproval.Language,
                                null,
                                out createdUser,
                                out omitEffectiveSecurity);

                            // The pending record is removed only when an account was actually
                            // created, so a failed creation leaves it in the queue.
                            if (createdUser != null)
                                _userDetailService.DeleteUserAwaitingForApproval(id);

                            // The first failed creation ends the loop and returns its message. Ids
                            // handled before it stay approved, and ids after it are left
                            // untouched.
                            if (!message.Success)
                            {
                                return Json(new { Success = false, Message = message.Message });
                            }
                        }
                        else
                        {
                            // Rejection deletes the pending record first. A rejection email is
                            // queued only if the notification filter allows it for that address.
                            _userDetailService.DeleteUserAwaitingForApproval(id);
                            if (_notificationEmailFilterService.CanSendNotification(userAwaitingForApproval.Email, NotificationResourceEnum.UserAwaitingForApprovalRejectUser))
                            {
                                EmailCore.InsertAutomaticReplyEmailToQueue(userAwaitingForApproval.Email, userAwaitingForApproval.UserName, NotificationResourceEnum.UserAwaitingForApprovalRejectUser, null);
                            }
                        }
                    }
                }
            }
            return Json(new { Success = true, Message = "OK" });
        }

        /// <summary>
        /// Renders the custom fields a pending user filled in at registration, refreshed with the
        /// current field definitions. It returns null when the id does not exist.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public PartialViewResult SelfRegistrationPreviewPartial(int id)
        {
            var userAwaitingForApproval = _userDetailService.GetUserAwaitingForApproval(id);
            if (userAwaitingForApproval != null)
            {
                List<UserFieldModel> selectedUserFields;
                // The answers are stored as an XML-serialized List<UserFieldModel> in the Fields
                // column and are read back with the same type.
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<UserFieldModel>));
                using (System.IO.TextReader reader = new System.IO.StringReader(userAwaitingForApproval.Fields))
                {
                    selectedUserFields = (List<UserFieldModel>)serializer.Deserialize(reader);
                }

                var savedFieldIds = selectedUserFields.Select(f => f.Id).ToList();

                // dbUserFields stays an IQueryable, so each FirstOrDefault and the final Contains
                // check runs against the current database definitions.
                var dbUserFields = _userFieldService.GetAllAsQueryable().Where(x => savedFieldIds.Contains(x.Id));
                foreach (var field in selectedUserFields)
                {
                    var dbUserField = dbUserFields.FirstOrDefault(x => x.Id == field.Id);
                    if (dbUserField != null)
                    {
                        // Type and title come from the database, not from the stored XML, so the
                        // preview follows later changes to the field definitions.
                        field.FieldType = dbUserField.FieldType;
                        field.CustomFieldType = dbUserField.CustomFieldType;
                        field.CustomFieldTitle = dbUserField.CustomFieldTitle;
                        if (dbUserField.FieldType == UserFieldTypeEnum.Custom)
                        {
                            if (dbUserField.CustomFieldType == CustomFieldTypeEnum.DropDown)
                            {
                                // For drop-downs the stored selected item id is turned into its
                                // current title. If that item has since been removed, StringValue
                                // becomes null.
                                field.StringValue = dbUserField.UserFieldItems.FirstOrDefault(x => x.Id == field.SelectedItem)?.Title;
                            }
                        }
                    }
                }

                // Fields whose definitions were deleted after registration are left out of the
                // preview.
                var userFieldsToSelect = selectedUserFields.Where(x => dbUserFields.Select(d => d.Id).Contains(x.Id)).ToList();

                return PartialView("_SelfRegistrationPreview", userFieldsToSelect);
            }
            return null;
        }

        /// <summary>
        /// Builds the logged-in user's own account page, where the user is both the subject and the
        /// viewer.
        /// </summary>
        public ActionResult Index()
        {
            var userInfo = MembershipR.GetUser();
            var model = new UserModel()
            {
                User = userInfo,
                LoggedUser = userInfo,
                AnySkill = _userService.GetAllSkillsAsQueryable().Any(),
                TotalEventsCount = _eventService.GetAllAsQueryable(userInfo.UserProviderKey, null, null, new List<string> { userInfo.UserProviderKey }, null).Count(),
                TotalUserSignaturesCount = _userDetailService.GetUserSignatures(userInfo.UserProviderKey).Count(),
                UserServicesAccessCounts = userInfo.IsInAnyRole ? _serviceService.GetUserServicesAccessCounts(userInfo.UserProviderKey, userInfo.IsOperator) : null,
                Show2FA = MultiFactorAuthenticationHelper.IsActivatedSome2FA()
            };
            return View("User", model);
        }
    }
}
