/*
 * Models for the dashboard pages. They cover the index with its dashboard list and feature flags,
 * the create/edit form with its sharing choices and option lists, and a dashboard with its placed
 * items. DashboardItemModel carries the computed data for one item: per-period group-by buckets,
 * chart rows, top lists, dictionaries from ids to strings, and its settings as an untyped object.
 * Several properties are computed on every read from the current membership user, the IoC
 * container or the loaded configuration rather than stored.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;
using System;
using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    public class DashboardIndexModel
    {
        public List<ExtendedSelectListItem> Dashboards { get; set; }
        public int? SelectedDashboard { get; set; }
        /// <summary>
        /// Evaluated on each read: it resolves the module service from the IoC container and asks
        /// about the Products module for the current user's provider key. That key comes through
        /// LoggedUser, which calls MembershipR.GetUser again.
        /// </summary>
        public bool ProductsAllowed => Requestor.IoC.IoCWorker.Resolve<IRequestorModuleService>().IsModuleAvailable(RequestorModuleEnum.Products, LoggedUser.UserProviderKey);
        public bool CallAllowed => Requestor.Application.Core.Config.FENROMEXConfig.loadedConfig.Allow;
        /// <summary>
        /// Not cached; each access calls MembershipR.GetUser anew.
        /// </summary>
        public MembershipUserR LoggedUser => MembershipR.GetUser();
    }

    public class NewOrUpdateDashboardModel
    {
        public bool IsNew { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int LayoutType { get; set; }
        public int ShareType { get; set; }
        public bool AllOperators { get; set; }
        public bool AllUsers { get; set; }
        public bool RestrictVisibility { get; set; }
        public List<int> SelectedOperatorGroups { get; set; }
        public List<int> SelectedInternalGroups { get; set; }
        public List<int> SelectedCustomers { get; set; }
        public List<string> SelectedUsers { get; set; }
        public bool UniqueEnable { get; set; }
        public string UniqueId { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Color defaults to a six-digit hex string, so a new form starts with a value instead of
        /// null.
        /// </summary>
        public string Color { get; set; } = "#000000";
        public List<ExtendedSelectListItem> Customers { get; set; }
        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups { get; set; }
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }
        public List<UsersAjaxSelect2SelectListItem> Users { get; set; }
    }

    public class DashboardModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DashboardLayoutEnum Layout { get; set; }
        public List<DashboardItemModel> Items { get; set; }
        public bool IsPublic { get; set; }
        public bool IsMine { get; set; }
        /// <summary>
        /// Computed on each read from the current membership user, so it describes whoever is
        /// logged in at that moment, not the dashboard.
        /// </summary>
        public bool LoggedUserIsAdministrator => MembershipR.GetUser().IsAdministrator;

    }

    public class DashboardItemModel
    {
        /// <summary>
        /// The bucket lists start empty so they can be appended to directly; TopTags,
        /// TopCategoryItems and NewTickets have no initializer and stay null until assigned.
        /// </summary>
        public List<GroupBySource> GroupBySource { get; set; } = new List<GroupBySource>();
        public List<GroupBySolver> GroupBySolver { get; set; } = new List<GroupBySolver>();
        public List<GroupByCustomer> GroupByCustomer { get; set; } = new List<GroupByCustomer>();
        public List<GroupByProduct> GroupByProduct { get; set; } = new List<GroupByProduct>();
        public List<GroupByProductCategory> GroupByProductCategory { get; set; } = new List<GroupByProductCategory>();
        public List<GroupBySla> GroupBySlas { get; set; } = new List<GroupBySla>();
        public List<GroupByCategoryItem> GroupByCategoryItems { get; set; } = new List<GroupByCategoryItem>();
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsPublic { get; set; }
        public bool IsMine { get; set; }
        public int PositionInCell { get; set; }
        public int PositionInLayout { get; set; }
        public List<TagRow> TopTags { get; set; }
        public List<CategoryItemRow> TopCategoryItems { get; set; }
        public List<NumberOfUsersAndCustomersInProductRow> NumberOfUsersAndCustomersInProductRows { get; set; } = new List<NumberOfUsersAndCustomersInProductRow>();
        public List<NumberOfUsersAndCustomersInCategoryRow> NumberOfUsersAndCustomersInCategoryRows { get; set; } = new List<NumberOfUsersAndCustomersInCategoryRow>();

        public List<GraphRow> NewTickets { get; set; }
        public DashboardItemEnum Type { get; set; }
        public double? Average1 { get; set; }
        /// <summary>
        /// Typed object, so readers must cast it to the concrete settings class before using it.
        /// </summary>
        public object Settings { get; set; }
        public int? TotalCount { get; set; }
        /// <summary>
        /// The key types of these dictionaries mirror the group-by buckets: string for solvers, int
        /// for customers, SLAs, category items and products, and nullable int for product
        /// categories.
        /// </summary>
        public Dictionary<string, string> Solver { get; set; } = new Dictionary<string, string>();
        public Dictionary<int, string> Customer { get; set; } = new Dictionary<int, string>();
        public Dictionary<int, string> Slas { get; set; } = new Dictionary<int, string>();
        public Dictionary<int, string> CategoryItems { get; set; } = new Dictionary<int, string>();
        public Dictionary<int, string> Products { get; set; } = new Dictionary<int, string>();
        public Dictionary<int?, string> ProductCategories { get; set; } = new Dictionary<int?, string>();
        public List<TicketSourceEnum> Sources { get; set; } = new List<TicketSourceEnum>();
        public double? Average2 { get; set; }
        public double? Average3 { get; set; }
        /// <summary>
        /// Plain ints that default to 0, unlike the nullable averages and total above.
        /// </summary>
        public int NumberOfServedChatsSessions { get; set; }
        public int NumberOfUnservedChatsSessions { get; set; }
        /// <summary>
        /// Same read-time lookup as the property of this name on DashboardModel; each access
        /// queries the membership user.
        /// </summary>
        public bool LoggedUserIsAdministrator => MembershipR.GetUser().IsAdministrator;
    }
}
