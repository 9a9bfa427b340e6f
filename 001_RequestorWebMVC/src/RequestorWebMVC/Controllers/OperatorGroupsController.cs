/*
 * Administers operator groups through a paged, filterable JSON grid of groups, create, edit and
 * delete forms, a grid of a group's member users with add and remove actions, a per-group services
 * view, and a paged search endpoint for a select2 picker. Data access goes through the operator
 * group service; the create, edit and delete actions commit with the unit of work's SaveChanges
 * right after each change. Both grids take page, rows, sidx and sord and answer with page, total,
 * records and rows. The class requires the Operator role, and every action except the select2
 * search also requires Administrator.
 */
using Newtonsoft.Json;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using Requestor.IoC;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorizeAttribute(Roles = "Operator")]
    public class OperatorGroupsController : Controller
    {
        #region Injected services

        readonly IUnitOfWork _unitOfWork;
        private readonly IOperatorGroupService _operatorGroupService;
        private readonly IUserService _userService;

        #endregion Injected services

        #region Constructor
        public OperatorGroupsController(IUnitOfWork unitOfWork, IOperatorGroupService operatorGroupService, IUserService userService)
        {
            _unitOfWork = unitOfWork;
            _operatorGroupService = operatorGroupService;
            _userService = userService;
        }

        #endregion Constructor

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Index()
        {
            var model = new OperatorGroupsModel();
            // True only when the Active Directory LDAP module is active and at least one domain
            // controller is configured; the null check runs before Any so a missing list does not
            // throw.
            model.hasActiveDirectory = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active && RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers != null && RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Any();

            return View(model);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult OperatorGroupsData(int page, int rows, string sidx, string sord, string Name, string Type)
        {
            var user = MembershipR.GetUser();

            var query = _operatorGroupService.GetAllAsQueryable();

            if (!String.IsNullOrEmpty(Name))
            {
                // Filters are composed onto the queryable before counting, so the record total
                // reflects the filtered set.
                query = query.Where(dt => dt.Name.Contains(Name));
            }

            if (!String.IsNullOrEmpty(Type))
            {
                // "AD" keeps groups linked to an AD user group and "RQ" keeps the rest; any other
                // value leaves the query unfiltered.
                if (Type == "AD")
                {
                    query = query.Where(w => w.AdUserGroup != null);
                }
                else if (Type == "RQ")
                {
                    query = query.Where(w => w.AdUserGroup == null);
                }
            }

            // Dynamic LINQ parses the ordering from a string: sidx names the property, and any
            // sord other than "asc", null included, sorts descending, e.g. sidx "Name" with sord
            // "desc" becomes "Name descending".
            query = query.OrderBy(sidx + (sord != "asc" ? " descending" : ""));
            // Counted after filtering but before paging, so records is the number of all matching
            // groups, not just this page.
            var totalRecords = query.Count();

            // Pages are 1-based: page 3 with rows 10 skips 20 groups and takes the next 10.
            var pageSet = query.Skip((page - 1) * rows).Take(rows);


            // ToList loads the page first, so the projection runs in memory on the loaded
            // entities; Type uses the same "AD"/"RQ" codes as the filter and AdUserGroupId is an
            // empty string for groups without an AD link.
            var dataRows = pageSet.ToList().Select(s => new
            {
                s.Id,
                s.Name,
                s.Color,
                UsersCount = s.Users.Count(),
                Type = s.AdUserGroup != null ? "AD" : "RQ",
                AdUserGroupId = s.AdUserGroup != null ? s.AdUserGroup.Id : string.Empty,
            });


            // total is the page count rounded up, e.g. 25 records at 10 rows gives 3.
            return Json(new
            {
                page = page,
                total = Math.Ceiling((double)totalRecords / rows),
                records = totalRecords,
                rows = dataRows

            }, JsonRequestBehavior.AllowGet);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult New()
        {
            OperatorGroupModel model = new OperatorGroupModel();
            return View(model);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost, ValidateInput(false)]
        public ActionResult New(OperatorGroupModel model)
        {
            if (ModelState.IsValid)
            {
                OperatorGroup operatorGroup = new OperatorGroup
                {
                    Name = model.Name,
                    Color = model.Color,
                    Description = model.Description
                };

                // The redirect reads operatorGroup.Id after SaveChanges, taking the new group
                // straight to its edit page.
                _operatorGroupService.Insert(operatorGroup);
                _unitOfWork.SaveChanges();
                this.ShowMessage(ControllerResources.OperatorGroupsController.OperatorGroupCreated, MessageType.Success);
                return RedirectToAction("Edit", new { id = operatorGroup.Id });
            }
            else
            {
                // An invalid model is shown again with its validation errors.
                return View(model);
            }
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Edit(int id, string tab)
        {
            OperatorGroup opGroup = _operatorGroupService.Get(id);
            OperatorGroupModel model = new OperatorGroupModel(opGroup, tab);
            // Empty string marks a group with no linked AD user group.
            model.AdUserGroupId = opGroup.AdUserGroup != null ? opGroup.AdUserGroup.Id : string.Empty;

            return View(model);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost, ValidateInput(false)]
        public ActionResult Edit(int id, OperatorGroupModel model)
        {
            if (ModelState.IsValid)
            {
                // The stored group is reloaded and only Name, Description and Color are copied, so
                // its AD link and members are left as they were.
                OperatorGroup opGroup = _operatorGroupService.Get(id);
                opGroup.Name = model.Name;
                opGroup.Description = model.Description;
                opGroup.Color = model.Color;

                _operatorGroupService.Update(opGroup);
                _unitOfWork.SaveChanges();
                this.ShowMessage(ControllerResources.OperatorGroupsController.OperatorGroupSaved, MessageType.Success);

                // With the welcome page enabled, saving a group marks operator groups as saved in
                // the loaded config and persists it.
                if (RequestorConfig.loadedConfig.ShowWelcomePage)
                {
                    RequestorConfig.loadedConfig.SavedOperatorGroups = true;
                    RequestorConfig.loadedConfig.Save(false);
                }

                // Redirects after the post so a refresh does not resubmit the form.
                return RedirectToAction("Edit", new { id = id });
            }

            return View(model);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Delete(int id)
        {
            // Deletes by id and commits before returning to the list.
            _operatorGroupService.Delete(id);
            _unitOfWork.SaveChanges();
            this.ShowMessage(ControllerResources.OperatorGroupsController.OperatorGroupDeleted, MessageType.Success);

            return RedirectToAction("Index");
        }


        #region Grid Operator Groups Users

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult OperatorGroupUsersData(int page, int rows, string sidx, string sord, int operatorGroupId, string UserName, string FullName, string Email)
        {
            OperatorGroup opGroup = _operatorGroupService.Get(operatorGroupId);

            int totalRecords = 0;
            List<GridUserRow> dataRows = new List<GridUserRow>();
            // An unknown group id yields an empty grid with zero records.
            if (opGroup != null)
            {
                // Members are resolved through the membership layer from the group's provider
                // keys, so filtering, sorting and paging below happen in memory.
                List<MembershipUserR> users = MembershipR.GetUsersByUserProviderKeys(opGroup.Users.Select(sl => sl.UserProviderKey).ToList());

                if (!String.IsNullOrEmpty(UserName))
                {
                    users = users.Where(dt => dt.UserName.Contains(UserName)).ToList();
                }

                if (!String.IsNullOrEmpty(FullName))
                {
                    users = users.Where(dt => dt.FullName.Contains(FullName)).ToList();
                }

                if (!String.IsNullOrEmpty(Email))
                {
                    // Email is null-checked because users may have none; the UserName and FullName
                    // filters have no such check.
                    users = users.Where(dt => dt.Email != null && dt.Email.Contains(Email)).ToList();
                }

                // Only UserName, FullName and Email are sortable; any other sidx keeps the order
                // returned by the membership layer, and any sord other than "asc" sorts
                // descending.
                if (sidx == "UserName")
                {
                    users = sord == "asc" ? users.OrderBy(u => u.UserName).ToList() : users.OrderByDescending(u => u.UserName).ToList();
                }
                else if (sidx == "FullName")
                {
                    users = sord == "asc" ? users.OrderBy(u => u.FullName).ToList() : users.OrderByDescending(u => u.FullName).ToList();
                }
                else if (sidx == "Email")
                {
                    users = sord == "asc" ? users.OrderBy(u => u.Email).ToList() : users.OrderByDescending(u => u.Email).ToList();
                }

                // Counted before paging so records covers all filtered members.
                totalRecords = users.Count();
                // Only the rows of the requested page are converted, so the avatar partial is
                // rendered once per returned user.
                dataRows = users.Skip((page - 1) * rows).Take(rows).ToList().Select(sl => ConvertUserToGridUser(sl)).ToList();
            }

            return Json(new
            {
                page = page,
                total = Math.Ceiling((double)totalRecords / rows),
                records = totalRecords,
                rows = dataRows

            }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// User row sent to client grid
        /// </summary>
        public class GridUserRow
        {
            public string UserProviderKey { get; set; }
            public string UserName { get; set; }
            public string Email { get; set; }
            public string FullName { get; set; }
            public string Avatar { get; set; }
        }

        /// <summary>
        /// Avatar holds the HTML of the shared avatar partial rendered with the "timeline-badge
        /// badge-small" classes.
        /// </summary>
        private GridUserRow ConvertUserToGridUser(MembershipUserR u)
        {
            return new GridUserRow()
            {
                UserProviderKey = u.UserProviderKey,
                UserName = u.UserName,
                Email = u.Email,
                FullName = u.FullName,
                Avatar = this.RenderPartialViewToString("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(u, "timeline-badge badge-small")),
            };
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult OperatorGroupAdd(int id, string userId)
        {
            // Adds the user to the group through the service and answers true without checking an
            // outcome.
            _operatorGroupService.SetUserToOperatorGroup(userId, id, false, false);

            return Json(true);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult OperatorGroupRemoveUser(int id, List<string> userIds)
        {
            // A request without userIds answers false; otherwise each id is removed in turn and
            // true is returned, even for an empty list.
            if (userIds != null)
            {
                foreach (var userId in userIds)
                {
                    _operatorGroupService.RemoveUserFromOperatorGroup(userId, id);
                }
                return Json(true);
            }
            return Json(false);
        }

        #endregion Grid Operator Groups Users

        #region Operator Group Services

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult OperatorGroupServices(int id)
        {
            OperatorGroup group = _operatorGroupService.Get(id);
            // The model is filtered to this group and HideOperatorGroup is set;
            // ComputeOperatorGroupsServicesRows is called after these properties are in place and
            // before the view renders.
            var model = new OperatorGroupsServicesModel
            {
                FilterOperatorGroupId = id,
                OperatorGroup = group,
                HideOperatorGroup = true,
            };

            model.ComputeOperatorGroupsServicesRows();
            return View(model);
        }

        #endregion Operator Group Services

        #region Componente operator group select2

        /// <summary>
        /// POST only and needs just the Operator role, so non-administrators can search groups.
        /// </summary>
        [HttpPost, ValidateInput(false)]
        [Models.Attributes.ExtendedAuthorize(Roles = "Operator")]
        public JsonResult OperatorGroupsForSelect2Ajax(string term, int pageSize, int pageNum, bool select2GroupResult = false, bool includeAdGroups = true)
        {
            int total = 0;
            List<OperatorGroup> rows = new List<OperatorGroup>();

            var usersQ = _operatorGroupService.GetAllAsQueryable();

            if (!String.IsNullOrEmpty(term))
            {
                usersQ = usersQ.Where(x => x.Name.Contains(term));
            }

            if (!includeAdGroups)
            {
                // includeAdGroups false keeps only groups without an AD user group.
                usersQ = usersQ.Where(x => x.AdUserGroup == null);
            }

            // Ordering by name gives stable pages; pageNum is 1-based, so pageSize 20 with pageNum
            // 2 skips 20 and takes 20.
            usersQ = usersQ.OrderBy(x => x.Name);
            rows = usersQ.Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList();
            // The count uses the filtered query without paging, giving the total for the picker.
            total = usersQ.Count();

            Func<OperatorGroup, Select2Result> selectFunction;

            // Group results send domain and color as separate fields; the plain result instead
            // builds HTML text with a Windows icon titled by the AD domain for linked groups or a
            // users icon titled by the name, colored with the group color, followed by the name,
            // all values HTML-encoded.
            if (select2GroupResult)
            {
                selectFunction = (x => new Select2GroupResult()
                {
                    id = x.Id.ToString(),
                    text = x.Name,
                    domain = x.AdUserGroup != null ? x.AdUserGroup.Domain : string.Empty,
                    color = x.Color
                });
            }
            else
            {
                selectFunction = (x => new Select2Result()
                {
                    id = x.Id.ToString(),
                    text = $"{(x.AdUserGroup != null ? $"<i class=\"fab fa-windows\" title=\"{HttpUtility.HtmlEncode(x.AdUserGroup.Domain)}\" style=\"color:{HttpUtility.HtmlEncode(x.Color)}\" ></i>" : $"<i class=\"fas fa-users\" title=\"{HttpUtility.HtmlEncode(x.Name)}\" style=\"color:{HttpUtility.HtmlEncode(x.Color)}\" ></i>")} {HttpUtility.HtmlEncode(x.Name)}"
                }
                );
            }

            Select2PagedResult results = new Select2PagedResult
            {
                PageNum = pageNum,
                PageSize = pageSize,
                Total = total,
                Results = rows.Select(selectFunction).ToList(),
            };

            return Json(results);
        }

        #endregion Componente operator group select2

    }
}
