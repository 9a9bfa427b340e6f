/*
 * Serves the customer list page and the end-user grid for the Operator and Administrator roles.
 * Index builds the page model, NewCustomerDialog renders the creation dialog, and UsersData
 * answers the grid's paged JSON requests. UsersData narrows one user query step by step: by role,
 * by operator access, by letter, by email and by name words. It then sorts and counts that query,
 * pages out the ids, and loads those membership users. Each loaded user becomes a grid row through
 * ConvertUserToGridUser. All actions share the services passed once to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using HtmlAgilityPack;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Core;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    [RequestorModuleAuthorize]
    public partial class CustomersController : AccountBaseController
    {
        private const string SessionFileName = "FileName";
        private const string SessionCustomerImportModel = "CustomerImportModel";
        private const string SessionXmlFile = "XmlFile";
        private const string SessionCustomerSelectedModel = "CustomerSelectedModel";
        private readonly IUnitOfWork _unitOfWork;
        private readonly ICustomerService _customerService;
        private readonly ISlaService _slaService;
        private readonly IUserService _userService;
        private readonly IUserDetailService _userDetailService;
        private readonly IRequestorModuleService _requestorModuleService;
        private readonly IEmailNotificationService _emailNotificationService;
        private readonly ICustomerGroupService _customerGroupService;
        private readonly ITicketService _ticketService;
        private readonly ITagService _tagService;
        private readonly ICustomerFieldService _customerFieldService;
        private readonly IEventService _eventService;
        private readonly IServiceService _serviceService;
        private readonly IProductService _productService;

        /// <summary>
        /// These dictionaries map file extensions to MIME types, grouped by kind of document.
        /// </summary>
        private Dictionary<string, string> doc = new Dictionary<string, string>
        {
            { ".dtd", "application/xml-dtd" },
            { ".doc", "application/msword" },
            { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" }
        };

        private Dictionary<string, string> pdf = new Dictionary<string, string>
        {
            { ".pdf", "application/pdf" }
        };

        private Dictionary<string, string> pptx = new Dictionary<string, string>
        {
            { ".potx", "application/vnd.openxmlformats-officedocument.presentationml.template" },
            { ".ppsx", "application/vnd.openxmlformats-officedocument.presentationml.slideshow" },
            { ".ppt", "application/vnd.ms-powerpoint" },
            { ".pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation" }
        };

        private Dictionary<string, string> excel = new Dictionary<string, string>
        {
            { ".xls", "application/vnd.ms-excel" },
            { ".xlsb", "application/vnd.ms-excel.sheet.binary.macroEnabled.12" },
            { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { ".xltx", "application/vnd.openxmlformats-officedocument.spreadsheetml.template" }
        };

        public CustomersController(IUnitOfWork unitOfWork, ICustomerService customerService, ISlaService slaService, IUserDetailService userDetailService, IRequestorModuleService requestorModuleService, ITicketService ticketService, IEmailNotificationService emailNotificationService, ITagService tagService, ICustomerFieldService customerFieldService, IEventService eventService, ICustomerGroupService customerGroupService, IServiceService serviceService, IUserService userService, IProductService productService)
        {
            _unitOfWork = unitOfWork;
            _customerService = customerService;
            _slaService = slaService;
            _userDetailService = userDetailService;
            _requestorModuleService = requestorModuleService;
            _ticketService = ticketService;
            _emailNotificationService = emailNotificationService;
            _tagService = tagService;
            _customerFieldService = customerFieldService;
            _eventService = eventService;
            _customerGroupService = customerGroupService;
            _serviceService = serviceService;
            _userService = userService;
            _productService = productService;
        }

        #region Display Users

        public ActionResult Index()
        {
            // The current user's provider key lets the services restrict the first letters when
            // operator access to customers is limited by configuration.
            var user = MembershipR.GetUser();

            CustomerListModel model = new CustomerListModel()
            {
                Letters = _customerService.GetFirstLetters(RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, user.UserProviderKey),
                UserLetters = RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active ? _userService.GetFirstLetters(RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, user.UserProviderKey) : new List<string>(),
                User = MembershipR.GetUser(),
                Groups = GetGroups(),
                Columns = _customerService.ColumnsForUser(user.UserProviderKey),
                CustomerGroups =   _customerGroupService.CustomerGroupsQueryable().OrderBy(or => or.Name).ToList().Select(s => new SelectListItem
                                                                                                                {
                                                                                                                    Text = s.Name,
                                                                                                                    Value = s.Id.ToString()
                                                                                                                }).ToList()  

            };

            return View(model);
        }

        /// <summary>
        /// All customer groups, each with its colour, for the group selectors.
        /// </summary>
        private List<RequestorWebMVC.Models.Extensions.ExtendedSelectListItem> GetGroups()
        {
            // The group id and colour go into HtmlAttributes, so each option carries them
            // alongside its text and value.
            return _customerGroupService.CustomerGroupsQueryable().OrderBy(or => or.Name).ToList().Select(s => new RequestorWebMVC.Models.Extensions.ExtendedSelectListItem
            {
                Text = s.Name,
                Value = s.Id.ToString(),
                HtmlAttributes = new { id = s.Id, color = s.Color },
            }).ToList();
        }

        public PartialViewResult NewCustomerDialog()
        {
            return PartialView("_CustomerDialog", new CustomerNewModel()
            {
                Fields = GetCustomerFields()
            });
        }

        /// <summary>
        /// The grid sends page as a 1-based page number, rows as the page size, sidx as the sort
        /// column and sord as the direction; letter, Email and FullName are optional filters.
        /// </summary>
        public JsonResult UsersData(string letter, int page, int rows, string sidx, string sord, string Email, string FullName)
        {

            var user = MembershipR.GetUser();

            // Only users with no role at all, or with a SmartUser or EndUser role, are listed.
            var userList = _userService.GetAllUsersAsQueryable().Where(w => (!w.Roles.Any() || w.Roles.Any(a => a.Role.Name == "SmartUser" || a.Role.Name == "EndUser")));

            // The restriction applies only to operators who are neither administrators nor super
            // operators; those two see every matching user.
            if (RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers && user.IsOperator && !user.IsAdministrator && !user.IsSuperOperator)
            {
                // A user stays in the list when they belong to a customer in a group that some
                // operator group containing the current user may access.
                userList = userList.Where(w => w.CustomerUsers.Any(cu => cu.Customer.CustomerGroups.Any(cg => cg.OperatorAccessToCustomerGroups.Any(oatcg => oatcg.OperatorGroup.Users.Any(u => u.UserProviderKey == user.UserProviderKey)))));

            }

            if (!string.IsNullOrEmpty(letter))
            {

                // The letter matches the first character of either the last name or the user name,
                // compared in upper case; an empty last name or user name is skipped, not failed.
                userList = userList.Where(x => (!string.IsNullOrEmpty(x.UserDetail.LastName) && x.UserDetail.LastName.Substring(0, 1).ToUpper() == letter.ToUpper()) || (!string.IsNullOrEmpty(x.UserName) && x.UserName.Substring(0, 1).ToUpper() == letter.ToUpper()));
            }


            if (!string.IsNullOrEmpty(Email))
            {
                // This is a substring match, and users without an email are dropped.
                userList = userList.Where(e => e.Email != null && e.Email.Contains(Email));
            }

            if (!string.IsNullOrEmpty(FullName))
            {

                // Each space-separated word adds its own Where, so every word must appear in the
                // first name, last name or user name. For example, "Ann Lee" keeps only users
                // matching both "Ann" and "Lee".
                var query = FullName.Split(' ');

                // Since C# 5 the foreach variable is fresh on each pass, so each deferred Where
                // keeps its own word rather than the last one.
                foreach (string s in query)
                {
                    userList = userList.Where(e => e.UserDetail.FirstName.Contains(s) || e.UserDetail.LastName.Contains(s) || e.UserName.Contains(s));
                }
            }

            // Sorting always
            if (sidx == "FullName")
            {
                // A full-name sort orders by last, middle and first name, then by user name, all
                // in the same direction.
                userList = sord == "asc" ? userList.OrderBy(o => o.UserDetail.LastName).ThenBy(o => o.UserDetail.MiddleName).ThenBy(o => o.UserDetail.FirstName).ThenBy(o => o.UserName) : userList.OrderByDescending(o => o.UserDetail.LastName).ThenByDescending(o => o.UserDetail.MiddleName).ThenByDescending(o => o.UserDetail.FirstName).ThenByDescending(o => o.UserName);
            }
            else
            {
                // Any other column is sorted through a Dynamic LINQ string. sidx must look like an
                // identifier or a dotted path, such as "UserDetail.LastName"; something like "Name
                // desc" or null falls back to UserName. Any sord other than "asc" sorts
                // descending.
                var sortColumn = sidx != null && Regex.IsMatch(sidx, @"^[A-Za-z_][A-Za-z0-9_\.]*$") ? sidx : "UserName";
                userList = userList.OrderBy(sortColumn + (sord == "asc" ? " ascending" : " descending"));
            }

            // The count is taken on the filtered query before paging, so records reflects all
            // matches.
            var totalRecords = userList.Count();

            // Only the ids are paged in the query. For example, page 3 with 20 rows skips 40 and
            // takes 20, and full membership users are then loaded for just those keys.
            var result = MembershipR.GetUsersByUserProviderKeys(userList.Select(s => s.Id).Skip((page - 1) * rows).Take(rows).ToList()).Select(sl => ConvertUserToGridUser(sl)).ToList();

            // total is the page count. For example, 45 records with 20 rows gives
            // Math.Ceiling(2.25) = 3.
            return Json(new
            {
                page,
                total = Math.Ceiling(totalRecords / (double)rows),
                records = totalRecords,
                rows = result
            }, JsonRequestBehavior.AllowGet);


        }

        /// <summary>
        /// This builds one anonymous grid row from a membership user, including server-rendered
        /// avatar HTML and the user's tags.
        /// </summary>
        private object ConvertUserToGridUser(MembershipUserR u)
        {
            var id = u.UserProviderKey;
            var fullName = u.FullName;
            var email = u.User.Email;
            var emailConfirmed = u.User.EmailConfirmed;
            // HighestRole is cast to a nullable int, so the row carries the role as a number.
            var roleId = (int?)u.HighestRole;
            var phones = string.Join(", ", u.Phones);
            var initials = u.Initials;
            var color = u.Color;
            var linkTemplate = ControllerExtensions.RenderPartialViewToString(this, "~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(u, "timeline-badge badge-small"));
            var customerName = u.CustomerName;
            var customerId = u.CustomerId;
            var isApprouved = u.User.IsApproved;
            // The lockout state comes from MembershipR rather than from a field read off the user.
            var isLockedOut = MembershipR.IsLockedOut(u.User);
            // Only tags of the UserAndCompany type attached to this user are selected. The result
            // is left as a query, so it runs when the JSON result is serialised, once per row.
            var Tags = _tagService.AllTagsQueryable(TagTypeEnum.UserAndCompany).Where(wh => wh.Users.Any(an => an.UserProviderKey == u.UserProviderKey)).Select(sl => new { sl.Id, sl.BackgroundColor, sl.BorderColor, sl.Name, sl.TextColor, sl.NameLower });

            return new
            {
                u.UserProviderKey,
                FullName = fullName,
                Email = email,
                EmailConfirmed = emailConfirmed,
                RoleId = roleId,
                Phones = phones,
                Initials = initials,
                Color = color,
                LinkTemplate = linkTemplate,
                CustomerName = customerName,
                CustomerId = customerId,
                IsApproved = isApprouved,
                IsLockedOut = isLockedOut,
                Tags = Tags
            };

        }

        #endregion //Display Users
    }
}
