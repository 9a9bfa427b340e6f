/*
 * Admin-only MVC controller that reads and edits user-registration settings held in two loaded
 * configuration objects, RequestorConfig.loadedConfig and CustomPagesConfig.loadedConfig. Index
 * renders the page, and three GET/POST pairs of partial actions each render one settings section.
 * On a valid post, an action copies the model onto the loaded config, saves it, and re-renders the
 * section with an OperationMessage. Posted models carry only ids, so private helpers rebuild the
 * select lists (customers, groups, roles, users, domains) before every render. Active Directory
 * settings are kept as one entry per domain, and a JSON action returns one domain's values.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The class-level role requirement covers every action, including the JSON endpoint; the
    /// attributes repeated on the AD actions name the same role.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class UserSettingsController : Controller
    {
        /// <summary>
        /// Set once by the constructor; only _customerService is read in this controller, to look
        /// up the selected customer's name.
        /// </summary>
        private ICustomerService _customerService;
        private IInternalGroupService _internalGroupService;
        private IOperatorGroupService _operatorGroupService;

        public UserSettingsController(ICustomerService customerService, IInternalGroupService internalGroupService, IOperatorGroupService operatorGroupService)
        {
            _customerService = customerService;
            _internalGroupService = internalGroupService;
            _operatorGroupService = operatorGroupService;
        }

        // GET: Admin/UserSettings
        public ActionResult Index()
        {
            // HasAnyDomain is true only when the LDAP module is active and at least one domain
            // controller is configured; the null check keeps Any() from running on a missing list.
            var model = new UserSettingsModel() { HasAnyDomain = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active && RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers != null && RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Any() };
            return View(model);
        }

        public PartialViewResult _SelfRegistrationSettings()
        {
            // The config stores -1 for "no customer", which is mapped to null here; for example, a
            // stored -1 gives CustomerId null and an empty customer list.
            var model = new SelfRegistrationSettingsModel()
            {
                AllowRegisterOnLogOnPage = CustomPagesConfig.loadedConfig.NewUserRegistration.AllowRegisterOnLogOnPage,
                NewUserCaptcha = CustomPagesConfig.loadedConfig.NewUserRegistration.NewUserCaptcha,
                ApproveNewUser = CustomPagesConfig.loadedConfig.NewUserRegistration.ApproveNewUser,
                NotificationUsers = CustomPagesConfig.loadedConfig.NewUserRegistration.NotificationUsers,
                InternalGroupIds = CustomPagesConfig.loadedConfig.NewUserRegistration.InternalGroupIds,
                CustomerId = (CustomPagesConfig.loadedConfig.NewUserRegistration.CustomerId == -1) ? null : CustomPagesConfig.loadedConfig.NewUserRegistration.CustomerId,
                SelectedRole = CustomPagesConfig.loadedConfig.NewUserRegistration.RoleForNewUser
            };

            // Adds the option lists to the model; the scalar values above are left as read from
            // the config.
            FillSelfRegistrationSettingsModel(ref model);

            return PartialView(model);
        }

        [HttpPost]
        public PartialViewResult _SelfRegistrationSettings(SelfRegistrationSettingsModel model)
        {
            // On a valid post, each value goes straight into the loaded config object before Save
            // persists it.
            if (ModelState.IsValid)
            {
                CustomPagesConfig.loadedConfig.NewUserRegistration.AllowRegisterOnLogOnPage = model.AllowRegisterOnLogOnPage;
                CustomPagesConfig.loadedConfig.NewUserRegistration.NewUserCaptcha = model.NewUserCaptcha;
                CustomPagesConfig.loadedConfig.NewUserRegistration.ApproveNewUser = model.ApproveNewUser;
                CustomPagesConfig.loadedConfig.NewUserRegistration.NotificationUsers = model.NotificationUsers;
                CustomPagesConfig.loadedConfig.NewUserRegistration.InternalGroupIds = model.InternalGroupIds;
                CustomPagesConfig.loadedConfig.NewUserRegistration.CustomerId = model.CustomerId;
                CustomPagesConfig.loadedConfig.NewUserRegistration.RoleForNewUser = model.SelectedRole;
                CustomPagesConfig.loadedConfig.Save();

                ViewBag.Result = new OperationMessage(MessageType.Success);
                // Re-runs the GET action so the section is rebuilt from the config just saved;
                // ViewBag.Result set above is still present in this same request.
                return _SelfRegistrationSettings();
            }
            else
            {
                // Joins every model-state error with "; "; two errors "A" and "B" become "A; B".
                ViewBag.Result = new OperationMessage(String.Join("; ", ModelState.Values.SelectMany(v => v.Errors.Select(b => b.ErrorMessage))), MessageType.Error);
            }

            // Only the invalid path reaches here, so the user's posted values are redisplayed with
            // freshly built option lists.
            FillSelfRegistrationSettingsModel(ref model);

            return PartialView(model);
        }

        private void FillSelfRegistrationSettingsModel(ref SelfRegistrationSettingsModel model)
        {
            var customerId = model.CustomerId;
            if (customerId != null)
            {
                // Holds at most the one matching customer, pre-selected; if the id no longer
                // matches any customer, the list comes out empty.
                model.Customers = _customerService.GetAllAsQueryable().Where(wh => wh.Id == customerId).Select(sl => new ExtendedSelectListItem()
                {
                    Selected = true,
                    Text = sl.Name,
                    Value = sl.Id.ToString()
                }).ToList();
            }
            else
            {
                model.Customers = new List<ExtendedSelectListItem>();
            }

            // Turns the stored internal-group ids into pre-selected entries for the group picker.
            model.InternalGroups = InternalGroupsAjaxSelect2HtmlHelper.GetSelectedInternalGroups(model.InternalGroupIds);

            // Self-registration offers only these two roles, each marked selected when it equals
            // the stored role.
            model.Roles = new List<SelectListItem>()
            {
                new SelectListItem(){ Text = Languages.GetText(RolesEnum.SmartUser), Value = RolesEnum.SmartUser.ToString(), Selected = (model.SelectedRole == RolesEnum.SmartUser) },
                new SelectListItem(){ Text = Languages.GetText(RolesEnum.Operator), Value = RolesEnum.Operator.ToString(), Selected = (model.SelectedRole == RolesEnum.Operator) }
            };

            // Notification users are stored as provider keys and resolved here to name/key pairs,
            // all selected; a null key list yields an empty list.
            model.SelectedNotificationUsers = (model.NotificationUsers != null) ? MembershipR.GetUsersByUserProviderKeys(model.NotificationUsers).Select(x => new SelectListItem() { Text = x.FullName, Value = x.UserProviderKey, Selected = true }).ToList() : new List<SelectListItem>();
        }

        public PartialViewResult _UserRegistrationByOperatorsSettings()
        {
            // Copies the two operator-registration flags from the loaded config into the model.
            var model = new UserRegistrationByOperatorsSettingsModel() { UserRegistrationByOperatorsForm = RequestorConfig.loadedConfig.UserRegistrationByOperatorsForm, UserRegistrationCompanyRequired = RequestorConfig.loadedConfig.UserRegistrationCompanyRequired };
            return PartialView(model);
        }

        [HttpPost]
        public PartialViewResult _UserRegistrationByOperatorsSettings(UserRegistrationByOperatorsSettingsModel model)
        {
            if (ModelState.IsValid)
            {
                RequestorConfig.loadedConfig.UserRegistrationByOperatorsForm = model.UserRegistrationByOperatorsForm;
                RequestorConfig.loadedConfig.UserRegistrationCompanyRequired = model.UserRegistrationCompanyRequired;
                RequestorConfig.loadedConfig.Save(false);

                ViewBag.Result = new OperationMessage(MessageType.Success);
                // As with self-registration, the success path re-renders from the saved config
                // rather than from the posted model.
                return _UserRegistrationByOperatorsSettings();
            }
            else
            {
                ViewBag.Result = new OperationMessage(String.Join("; ", ModelState.Values.SelectMany(v => v.Errors.Select(b => b.ErrorMessage))), MessageType.Error);
            }

            return PartialView(model);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public PartialViewResult _ADUserRegistrationSettings()
        {
            return PartialView(LoadADUserRegistrationSettingsModel());
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public PartialViewResult _ADUserRegistrationSettings(ADUserRegistrationSettingsModel model)
        {
            OperationMessage result;

            if (ModelState.IsValid)
            {
                // Settings are looked up by exact domain string, and the first match is taken.
                RequestorConfig.ADUserRegistrationSetting adurs = RequestorConfig.loadedConfig.ADUserRegistrationSettings.FirstOrDefault(x => x.Domain == model.Domain);
                // Choosing the None role means "delete this domain's entry" rather than storing a
                // None role.
                bool remove = (model.Role == RequestorWebMVC.Models.UserRolesModel.AccountRolesEnum.None);

                if (remove)
                {
                    // When the domain has no entry, nothing is removed, but Save is still called.
                    if (adurs != null)
                        RequestorConfig.loadedConfig.ADUserRegistrationSettings.Remove(adurs);
                    RequestorConfig.loadedConfig.Save(false);
                }
                else
                {
                    // Creates the domain's entry on first save; otherwise the existing entry is
                    // updated in place.
                    if (adurs == null)
                    {
                        adurs = new RequestorConfig.ADUserRegistrationSetting();
                        SetADUserRegistrationSetting(ref adurs, model);
                        RequestorConfig.loadedConfig.ADUserRegistrationSettings.Add(adurs);
                    }
                    else
                    {
                        SetADUserRegistrationSetting(ref adurs, model);
                    }
                    RequestorConfig.loadedConfig.Save(false);
                }

                result = new OperationMessage(GlobalResources.Global.SuccessfullySaved, MessageType.Success);
            }
            else
            {
                result = new OperationMessage(String.Join("; ", ModelState.Values.SelectMany(v => v.Errors.Select(b => b.ErrorMessage))), MessageType.Error);
            }

            // Passing model.Domain keeps the same domain selected after saving, and the message
            // travels in model.Result instead of ViewBag.
            return PartialView("_ADUserRegistrationSettings", LoadADUserRegistrationSettingsModel(model.Domain, result));
        }

        private ADUserRegistrationSettingsModel LoadADUserRegistrationSettingsModel(string domain = null, OperationMessage result = null)
        {
            var model = new ADUserRegistrationSettingsModel();
            // Domain choice: the requested domain, or else the first configured entry's domain, or
            // else null. When it is null, the defaults from GetDomainRegistrationSetting apply.
            model.Domain = (!String.IsNullOrEmpty(domain)) ? domain : (RequestorConfig.loadedConfig.ADUserRegistrationSettings != null && RequestorConfig.loadedConfig.ADUserRegistrationSettings.Any() ? RequestorConfig.loadedConfig.ADUserRegistrationSettings[0].Domain : null);

            // Returns None with empty lists when the domain has no entry.
            var ds = GetDomainRegistrationSetting(model.Domain);
            model.Role = ds.Role;
            model.InternalGroupIds = ds.InternalGroupIds;
            model.OperatorGroupIds = ds.OperatorGroupIds;
            model.Result = result;

            // Gathers the group ids of every domain, not just the selected one, so the pickers can
            // show any domain's groups; Distinct merges repeats, e.g. [1,2] and [2,3] become
            // [1,2,3].
            var internalGroupIds = new List<int>();
            var operatorGroupIds = new List<int>();
            if (RequestorConfig.loadedConfig.ADUserRegistrationSettings != null)
            {
                foreach (var adSettings in RequestorConfig.loadedConfig.ADUserRegistrationSettings)
                {
                    if (adSettings.InternalGroups != null && adSettings.InternalGroups.Any())
                        internalGroupIds.AddRange(adSettings.InternalGroups);
                    if (adSettings.OperatorGroups != null && adSettings.OperatorGroups.Any())
                        operatorGroupIds.AddRange(adSettings.OperatorGroups);
                }
            }

            // Lists each configured domain controller's LDAPDomain as both text and value.
            model.Domains = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Select(x => new SelectListItem() { Text = x.LDAPDomain, Value = x.LDAPDomain }).ToList();
            model.InternalGroups = InternalGroupsAjaxSelect2HtmlHelper.GetSelectedInternalGroups(internalGroupIds.Distinct().ToList());
            model.OperatorGroups = OperatorGroupsAjaxSelect2HtmlHelper.GetSelectedOperatorGroups(operatorGroupIds.Distinct().ToList());

            return model;
        }

        private void SetADUserRegistrationSetting(ref RequestorConfig.ADUserRegistrationSetting ADSettings, ADUserRegistrationSettingsModel model)
        {
            ADSettings.Domain = model.Domain;
            // Converts between the two role enums by name; Enum.Parse throws if the name does not
            // exist in RolesEnum.
            ADSettings.Role = (RolesEnum)Enum.Parse(typeof(RolesEnum), model.Role.ToString());
            // An Operator keeps only operator groups and any other role keeps only internal
            // groups; the unused list is stored empty.
            ADSettings.InternalGroups = (model.Role != RequestorWebMVC.Models.UserRolesModel.AccountRolesEnum.Operator) ? model.InternalGroupIds : new List<int>();
            ADSettings.OperatorGroups = (model.Role == RequestorWebMVC.Models.UserRolesModel.AccountRolesEnum.Operator) ? model.OperatorGroupIds : new List<int>();
        }

        /// <summary>
        /// Lets the page reload a domain's stored values when the domain selection changes;
        /// AllowGet permits this over HTTP GET, and the role is sent as its name.
        /// </summary>
        public JsonResult GetADUserRegistrationSetting(string domain)
        {
            var ds = GetDomainRegistrationSetting(domain);
            return Json(new
            {
                role = ds.Role.ToString(),
                internalGroupIds = ds.InternalGroupIds,
                operatorGroupIds = ds.OperatorGroupIds
            }, JsonRequestBehavior.AllowGet);
        }

        public DomainRegistrationSetting GetDomainRegistrationSetting(string domain)
        {
            var ds = new DomainRegistrationSetting();

            if (RequestorConfig.loadedConfig.ADUserRegistrationSettings != null && !String.IsNullOrEmpty(domain))
            {
                RequestorConfig.ADUserRegistrationSetting adSettings = RequestorConfig.loadedConfig.ADUserRegistrationSettings.FirstOrDefault(adurs => adurs.Domain == domain);
                if (adSettings != null)
                {
                    // Reverse mapping: finds the first AccountRolesEnum value whose name also
                    // exists in RolesEnum and parses to the stored role. If none matches,
                    // FirstOrDefault yields the enum's zero value.
                    ds.Role = Enum.GetValues(typeof(RequestorWebMVC.Models.UserRolesModel.AccountRolesEnum)).Cast<RequestorWebMVC.Models.UserRolesModel.AccountRolesEnum>().FirstOrDefault(r => Enum.IsDefined(typeof(RolesEnum), r.ToString()) && (RolesEnum)Enum.Parse(typeof(RolesEnum), r.ToString()) == adSettings.Role);
                    ds.InternalGroupIds = adSettings.InternalGroups;
                    ds.OperatorGroupIds = adSettings.OperatorGroups;
                }
            }

            return ds;
        }

        /// <summary>
        /// Plain result holder whose defaults (None and empty lists) are what callers get for an
        /// unknown or empty domain.
        /// </summary>
        public class DomainRegistrationSetting
        {
            public RequestorWebMVC.Models.UserRolesModel.AccountRolesEnum Role = RequestorWebMVC.Models.UserRolesModel.AccountRolesEnum.None;
            public List<int> InternalGroupIds = new List<int>();
            public List<int> OperatorGroupIds = new List<int>();
        }
    }
}
