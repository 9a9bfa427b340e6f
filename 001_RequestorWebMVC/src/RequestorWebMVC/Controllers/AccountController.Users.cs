/*
 * Serves the users' list page and its jqGrid data. The page action prepares the tag filter's
 * options and the number of users awaiting approval. UsersData turns every cached user of the
 * chosen storage into a GridUserRow, then filters, sorts and pages those rows in memory, and
 * renders an avatar only for the rows sent. RefreshUserList rebuilds the membership cache that
 * both of them read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The users' list page (Views/Account/Users.cshtml) and the requests its grid and links send.
    /// </summary>
    public partial class AccountController
    {
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Users()
        {
            // The grid's tag filter is a jqGrid select: "value:text" pairs joined by ';', the
            // first one empty for "all".
            var tags = _tagService.AllTagsQueryable(TagTypeEnum.UserAndCompany).OrderBy(o => o.Name).Select(sl => new { sl.Id, sl.Name }).ToList();

            // With tags 3 VIP and 7 Gold, the options read ":All;3:VIP;7:Gold", where All is the
            // localized word.
            UsersJqGridModel model = new UsersJqGridModel()
            {
                SelectTags = string.Join(";", new[] { ":" + GlobalResources.Global.All }.Concat(tags.Select(t => t.Id + ":" + t.Name))),
                LastUpdated = MembershipR.CacheLastUpdate,
                UserAwaitingForApprovalCount = _userDetailService.GetAllUsersAwaitingForApprovalQuery().Count()
            };

            return View(model);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult UsersData(int page, int rows, string sidx, string sord, UserAccountStorageEnum? userStorage, string filters)
        {
            // Storage defaults to SQL when the grid sends none.
            IEnumerable<MembershipUserR> users = MembershipR.GetAllCachedUsers(userStorage ?? UserAccountStorageEnum.SQL).ToList();

            string tagFilter = null;
            // Every user is converted before filtering, because the filters work on the row's
            // properties.
            IQueryable<GridUserRow> dataRows = users.Select(sl => ConvertUserToGridUserRow(sl)).AsQueryable();
            if (!string.IsNullOrEmpty(filters))
            {
                // Tags are a list, which the filter helper leaves out; their rule holds a tag's id.
                var filter = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<JqGridFiltersHelper.FilterModel>(filters);
                tagFilter = filter?.rules?.Where(r => r.field == "Tags").Select(r => r.data).FirstOrDefault();
                dataRows = dataRows.Where(new JqGridFiltersHelper(filters).GetWhereCondition<GridUserRow>());
            }

            int tagId;
            // A missing or non-numeric tag filter filters nothing; "7" keeps the rows whose tags
            // include id 7.
            if (int.TryParse(tagFilter, out tagId))
            {
                dataRows = dataRows.Where(w => w.Tags != null && w.Tags.Any(a => a.Id == tagId));
            }

            // Only the row's own columns sort; anything else sorts by user name.
            var sortColumn = sidx != null && typeof(GridUserRow).GetProperty(sidx) != null && sidx != "Tags" ? sidx : "UserName";
            // The Dynamic LINQ order string reads e.g. "Email descending"; any sord other than
            // desc sorts ascending.
            dataRows = dataRows.OrderBy(sortColumn + (sord == "desc" ? " descending" : " ascending"));

            int totalRecords = dataRows.Count();
            // Pages count from 1: page 2 with 20 rows skips 20 rows.
            var pageRows = dataRows.Skip((page - 1) * rows).Take(rows).ToList();
            foreach (var row in pageRows)
            {
                // Each avatar is built from the cached user with the row's key, and only for the
                // page's rows.
                row.Avatar = this.RenderPartialViewToString("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(users.First(f => f.UserProviderKey == row.UserProviderKey), "timeline-badge badge-small"));
            }

            // total is the page count: 45 records at 20 rows give 3. AllowGet lets a GET request
            // receive this JSON, which MVC otherwise refuses.
            return Json(new
            {
                page,
                total = Math.Ceiling((double)totalRecords / rows),
                records = totalRecords,
                rows = pageRows.Select(r => new
                {
                    r.UserProviderKey, r.Avatar, r.Domain, r.UserName, r.FullName, r.Email, r.EmailConfirmed, r.Tags, r.Phones,
                    Customers = users.First(f => f.UserProviderKey == r.UserProviderKey).Customers,
                    r.HighestRoleInt, r.IsApproved, r.IsLockedOut
                })
            }, JsonRequestBehavior.AllowGet);
        }

        private GridUserRow ConvertUserToGridUserRow(MembershipUserR u)
        {
            // A user without tags gets null Tags; otherwise a query per user loads the matching
            // tags, dropping ids that match no tag.
            var tags = u.Tags ?? new List<int>();

            // A user with no User record shows as unconfirmed and not locked out; phones are
            // joined with ", ".
            return new GridUserRow()
            {
                UserProviderKey = u.UserProviderKey,
                UserName = u.UserName,
                Domain = u.Domain,
                Email = u.Email,
                EmailConfirmed = u.User != null && u.User.EmailConfirmed,
                Phones = u.Phones != null ? string.Join(", ", u.Phones) : null,
                FullName = u.FullName,
                HighestRoleInt = u.HighestRoleInt,
                IsApproved = u.IsApproved,
                IsLockedOut = u.User != null && MembershipR.IsLockedOut(u.User),
                Tags = tags.Any() ? _tagService.AllTagsQueryable(TagTypeEnum.UserAndCompany).Where(w => tags.Contains(w.Id)).ToList()
                    .Select(t => new GridUserRow.Tag() { Id = t.Id, Name = t.Name, BackgroundColor = t.BackgroundColor, TextColor = t.TextColor, BorderColor = t.BorderColor }).ToList() : null
            };
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public ActionResult RefreshUserList()
        {
            // Rebuilds the cached users that the grid and the page read; the answer is a bare 200.
            MembershipR.InitMembershipUsersRCache();

            return new HttpStatusCodeResult(200);
        }
    }
}
