/*
 * Serves the dashboard screens: the page with the dashboard picker, the create and edit dialog,
 * and JSON actions that create, update, delete, favorite and clone dashboards. Each action reads
 * the signed-in user through MembershipR.GetUser() and passes that user's UserProviderKey to
 * IDashboardService, which scopes the work to that user. Index and ReloadDashboards build the
 * picker items. Get and GetNewPartial fill the same dialog partial, whose posted form returns to
 * CreateOrUpdate. The IsNew flag in that model decides whether a dashboard is created or updated.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using System.Collections.Generic;
using System.Security.Permissions;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System.Globalization;
using Requestor.Application.Services;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize]
    public partial class DashboardController : Controller
    {
        /// <summary>
        /// Every service comes from the constructor and is stored as-is, with no null check.
        /// </summary>
        private readonly IDashboardService _dashboardService;
        private readonly IPriorityService _priorityService;
        private readonly ISatisfactionService _satisfactionService;
        private readonly IInternalGroupService _internalGroupService;
        private readonly IOperatorGroupService _operatorGroupService;
        private readonly ICustomerService _customerService;
        private readonly IServiceService _serviceService;
        private readonly ITicketService _ticketService;
        private readonly ISlaService _slaService;
        private readonly ICategoryService _categoryService;
        private readonly ICallService _callService;
        private readonly IChatService _chatService;
        private readonly IProductService _productService;
        private const int DefaultTop = 20;
        /// <summary>
        /// Uses the signed-in user's culture. Falls back to the configured default when GetUser()
        /// returns null or the user has no Culture, because the ?? covers the whole chain.
        /// </summary>
        private CultureInfo currentCulture => MembershipR.GetUser()?.Culture ?? RequestorConfig.loadedConfig.DefaultCulture;

        /// <summary>
        /// Each parameter is assigned to its matching field by name, so the parameter order does
        /// not matter.
        /// </summary>
        public DashboardController(
            IDashboardService dashboardService,
            IInternalGroupService internalGroupService,
            IOperatorGroupService operatorGroupService,
            ICustomerService customerService,
            IServiceService serviceService,
            ITicketService ticketService,
            IPriorityService priorityService,
            ISatisfactionService satisfactionService,
            ISlaService slaService,
            ICategoryService categoryService,
            ICallService callService,
            IChatService chatService,
            IProductService productService
        )
        {
            _satisfactionService = satisfactionService;
            _priorityService = priorityService;
            _dashboardService = dashboardService;
            _internalGroupService = internalGroupService;
            _operatorGroupService = operatorGroupService;
            _customerService = customerService;
            _serviceService = serviceService;
            _ticketService = ticketService;
            _slaService = slaService;
            _categoryService = categoryService;
            _callService = callService;
            _chatService = chatService;
            _productService = productService;
        }

        // GET: Dashboard
        public ActionResult Index()
        {
            // This user's UserProviderKey scopes both dashboard queries and the ownership flag on
            // each item.
            var user = MembershipR.GetUser();

            // SelectedDashboard flattens the user settings of every visible dashboard, keeps only
            // this user's rows and takes the DashboardId of the first favorite. For example, if
            // the user's setting on dashboard 7 has IsFavorite set, the value is 7; with no
            // favorite it stays null. Each picker item carries the dashboard colour and whether
            // the current user owns it.
            var model = new DashboardIndexModel()
            {
                SelectedDashboard = _dashboardService.AllDashboards(user.UserProviderKey).SelectMany(sl => sl.DashboardUserSettings).Where(wh => wh.UserProviderKey == user.UserProviderKey).FirstOrDefault(fr => fr.IsFavorite)?.DashboardId,
                Dashboards = _dashboardService.AllDashboards(user.UserProviderKey).OrderBy(or => or.Name).Select(
                    sl => new ExtendedSelectListItem()
                    {
                        Text = sl.Name,
                        Value = sl.Id.ToString(),
                        HtmlAttributes = new
                        {
                            data_color = sl.Color,
                            data_ismy = sl.OwnerKey == user.UserProviderKey
                        }
                    }
                ).ToList()
            };

            // Dashboards from the admin list are added after the user's own list, each list sorted
            // by name on its own. Only these added items get the fixed option group, so the picker
            // shows them in their own section.
            model.Dashboards.AddRange(
                _dashboardService.AllDashboardsForAdmin(user.UserProviderKey).OrderBy(or => or.Name).Select(
                sl => new ExtendedSelectListItem()
                {
                    Text = sl.Name,
                    Value = sl.Id.ToString(),
                    HtmlAttributes = new
                    {
                        data_color = sl.Color,
                        data_ismy = sl.OwnerKey == user.UserProviderKey
                    },
                    Group = new SelectListGroup() {Name = "Správa sdílených pohledů"}
                }
            ).ToList());

            return View(model);
        }

        public PartialViewResult Get(int id)
        {
            var user = MembershipR.GetUser();
            // The service looks up the dashboard with both the user key and the id.
            var dashboard = _dashboardService.Get(user.UserProviderKey, id);
            // Maps the stored dashboard onto the dialog model. Layout and share enums are cast to
            // int for the form and cast back in CreateOrUpdate. Customers become pre-selected
            // items. Users are resolved from the DashboardUsers keys through MembershipR. Group
            // items come from the select2 helpers using the stored ids. The public Url joins
            // BaseUrl, "/Dashboard/Public/" and the UniqueId.
            return PartialView("_DialogNewOrEditDashboard",
                new NewOrUpdateDashboardModel()
                {
                    Name = dashboard.Name,
                    Color = dashboard.Color,
                    AllOperators = dashboard.AllOperators,
                    AllUsers = dashboard.AllUsers,
                    SelectedCustomers = dashboard.Customers.Select(sl => sl.Id).ToList(),
                    Customers = dashboard.Customers.Select(sl => new ExtendedSelectListItem()
                    {
                        Text = sl.Name,
                        Value = sl.Id.ToString(),
                        Selected = true
                    }).ToList(),
                    Users = MembershipR.GetUsersByUserProviderKeys(dashboard.DashboardUsers.Select(sl => sl.UserProviderKey).ToList()).Select(sl => new UsersAjaxSelect2SelectListItem(sl)).ToList(),
                    SelectedUsers = dashboard.DashboardUsers.Select(sl => sl.UserProviderKey).ToList(),
                    Id = dashboard.Id,
                    SelectedInternalGroups = dashboard.InternalGroups.Select(sl => sl.Id).ToList(),
                    LayoutType = (int)dashboard.LayoutType,
                    SelectedOperatorGroups = dashboard.OperatorGroups.Select(sl => sl.Id).ToList(),
                    InternalGroups = InternalGroupsAjaxSelect2HtmlHelper.GetSelectedInternalGroups(dashboard.InternalGroups.Select(sl => sl.Id).ToList()),
                    OperatorGroups = OperatorGroupsAjaxSelect2HtmlHelper.GetSelectedOperatorGroups(dashboard.OperatorGroups.Select(sl => sl.Id).ToList()),
                    RestrictVisibility = dashboard.RestrictVisibility,
                    ShareType = (int)dashboard.ShareType,
                    UniqueEnable = dashboard.UniqueEnable,
                    UniqueId = dashboard.UniqueId,
                    Url = $"{RequestorConfig.loadedConfig.BaseUrl}/Dashboard/Public/{dashboard.UniqueId}"
                }
            );
        }

        public PartialViewResult GetNewPartial()
        {
            // Empty lists instead of null let the dialog list the group and user selections with
            // nothing in them. IsNew sends the later post to the create branch. LayoutType and
            // ShareType are raw enum numbers that CreateOrUpdate casts back, and the colour starts
            // as black.
            return PartialView("_DialogNewOrEditDashboard", new NewOrUpdateDashboardModel()
            {
                InternalGroups = new List<UserGroupsAjaxSelect2SelectListItem>(),
                OperatorGroups = new List<UserGroupsAjaxSelect2SelectListItem>(),
                Users = new List<UsersAjaxSelect2SelectListItem>(),
                IsNew = true,
                LayoutType = 2,
                ShareType = 1,
                Color = "#000000"
            });
        }

        [HttpPost]
        public JsonResult CreateOrUpdate(NewOrUpdateDashboardModel model)
        {
            var user = MembershipR.GetUser();
            // End users and smart users get JSON false and nothing is stored. Callers must tell
            // this false apart from a numeric id.
            if (user.IsEndUser || user.IsSmartUser)
                return Json(false);

            // On create, the current user becomes OwnerKey and the client gets the id returned by
            // the service. The selected customer, group and user id lists go in as separate
            // arguments beside the entity.
            if (model.IsNew)
            {
                var newId = _dashboardService.Create(new Requestor.Domain.Model.Entities.Dashboard()
                    {
                        OwnerKey = user.UserProviderKey,
                        AllOperators = model.AllOperators,
                        AllUsers = model.AllUsers,
                        Color = model.Color,
                        LayoutType = (DashboardLayoutEnum)model.LayoutType,
                        Name = model.Name,
                        ShareType = (DashboardShareEnum)model.ShareType,
                        UniqueEnable = model.UniqueEnable,
                        RestrictVisibility = model.RestrictVisibility
                    },
                    model.SelectedCustomers, model.SelectedInternalGroups, model.SelectedOperatorGroups,
                    model.SelectedUsers);
                return Json(newId);
            }
            // On update, the entity has no OwnerKey. The user key goes to Update as its own
            // argument, and Id comes from the posted model.
            _dashboardService.Update(user.UserProviderKey, new Requestor.Domain.Model.Entities.Dashboard()
                {
                    Id = model.Id,
                    AllOperators = model.AllOperators,
                    AllUsers = model.AllUsers,
                    Color = model.Color,
                    LayoutType = (DashboardLayoutEnum)model.LayoutType,
                    Name = model.Name,
                    ShareType = (DashboardShareEnum)model.ShareType,
                    UniqueEnable = model.UniqueEnable,
                    RestrictVisibility = model.RestrictVisibility
                },
                model.SelectedCustomers, model.SelectedInternalGroups, model.SelectedOperatorGroups,
                model.SelectedUsers);
            // Returns the posted id, not a value from the service.
            return Json(model.Id);
        }

        [HttpPost]
        public JsonResult Delete(int id)
        {
            var user = MembershipR.GetUser();
            // Passes both the id and the user key so the service can limit the delete to that
            // user. The action returns true once this call returns.
            _dashboardService.Delete(id, user.UserProviderKey);
            return Json(true);
        }

        public JsonResult Favorite(int id)
        {
            var user = MembershipR.GetUser();
            _dashboardService.SetFavorite(id, user.UserProviderKey);
            // AllowGet is needed because this action has no HttpPost attribute, and MVC's Json
            // rejects GET requests unless it is allowed.
            return Json(true, JsonRequestBehavior.AllowGet);
        }

        public JsonResult Clone(int id)
        {
            var user = MembershipR.GetUser();
            // Uses the same end-user and smart-user check as CreateOrUpdate. Anyone else gets the
            // id of the new copy made by the service.
            if (user.IsEndUser || user.IsSmartUser)
                return Json(false);
            var newDashboardId = _dashboardService.Clone(id, user.UserProviderKey);
            return Json(newDashboardId);
        }

        public PartialViewResult ReloadDashboards()
        {
            var user = MembershipR.GetUser();

            // Builds the same items as the first list in Index, without the admin section or
            // favorite selection, and renders them through the _DashboardSelect partial.
            var Dashboards = _dashboardService.AllDashboards(user.UserProviderKey).OrderBy(or => or.Name).Select(
                sl => new ExtendedSelectListItem()
                {
                    Text = sl.Name,
                    Value = sl.Id.ToString(),
                    HtmlAttributes = new
                    {
                        data_color = sl.Color,
                        data_ismy = sl.OwnerKey == user.UserProviderKey
                    }
                }
            ).ToList();

            return PartialView("_DashboardSelect", Dashboards);
        }

    }
}
