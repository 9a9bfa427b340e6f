/*
 * Answers the Select2 user pickers with one page of users matching a typed term, and deletes a
 * user from the users' list. Both picker actions narrow the user service's query and then hand it
 * to PageOfUsers. PageOfUsers orders and counts the query, takes the ids of one page and loads
 * those users through MembershipR, so the selector builds each result from that fuller user
 * object. The general picker filters by approval, customer and role; the e-mail picker offers only
 * users that have an address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The users' pickers (Select2 asks a page of users matching the typed term, as
    /// InternalGroupsForSelect2Ajax does for groups) and the users' list's delete link.
    /// </summary>
    public partial class AccountController
    {
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        [ValidateInput(false)]
        public JsonResult UsersForSelect2Ajax(string term, int pageSize, int pageNum, bool activeOnly = false, bool includeEndUsers = true, bool includeSmartUsers = true, bool includeOperators = true, bool includeWithoutRole = true, int? customerId = null, int? exceptCustomerId = null, bool showEmail = false, bool searchInEmail = true)
        {
            var users = IoCWorker.Resolve<IUserService>().GetAllUsersAsQueryable();
            // The term matches the user name, first name or last name, and also the e-mail unless
            // searchInEmail is false.
            if (!string.IsNullOrEmpty(term))
                users = users.Where(x => x.UserName.Contains(term) || x.UserDetail.FirstName.Contains(term) || x.UserDetail.LastName.Contains(term) || (searchInEmail && x.Email.Contains(term)));
            if (activeOnly)
                users = users.Where(x => x.IsApproved);
            if (customerId.HasValue)
                users = users.Where(x => x.CustomerUsers.Any(cu => cu.CustomerId == customerId.Value));
            if (exceptCustomerId.HasValue)
                users = users.Where(x => !x.CustomerUsers.Any(cu => cu.CustomerId == exceptCustomerId.Value));
            var roles = new List<string>();
            if (includeEndUsers) roles.Add(nameof(RolesEnum.EndUser));
            if (includeSmartUsers) roles.Add(nameof(RolesEnum.SmartUser));
            if (includeOperators) roles.Add(nameof(RolesEnum.Operator));
            // A user passes with any included role, or with no role at all when includeWithoutRole
            // is set; with every include flag false, nothing passes.
            users = users.Where(x => (includeWithoutRole && !x.Roles.Any()) || x.Roles.Any(r => roles.Contains(r.Role.Name)));
            return Json(PageOfUsers(users, pageSize, pageNum, u => new Select2UserResult
            {
                id = u.UserProviderKey,
                text = showEmail && !string.IsNullOrEmpty(u.Email) ? u.FullName + " (" + u.Email + ")" : u.FullName,
                email = u.Email,
                domain = u.Domain,
                isApproved = u.User.IsApproved,
                roleAbbrev = u.HighestRole.HasValue ? RolesR.RoleEnum2Abbrev(u.HighestRole.Value) : null,
                initials = u.Initials,
                avatarColor = u.Color,
            }));
        }

        /// <summary>
        /// The addresses a new ticket's message is sent to: users with an e-mail, each offered by that address.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        [ValidateInput(false)]
        public JsonResult UsersWithEmailForSelect2Ajax(string term, int pageSize, int pageNum)
        {
            // Users with a null or empty address are left out, because the address itself is the
            // picked value.
            var users = IoCWorker.Resolve<IUserService>().GetAllUsersAsQueryable().Where(x => x.Email != null && x.Email != "");
            if (!string.IsNullOrEmpty(term))
                users = users.Where(x => x.Email.Contains(term) || x.UserName.Contains(term) || x.UserDetail.FirstName.Contains(term) || x.UserDetail.LastName.Contains(term));
            // The picked id is the e-mail itself, and the text reads Name <address>.
            return Json(PageOfUsers(users, pageSize, pageNum, u => new Select2UserResult { id = u.Email, text = u.FullName + " <" + u.Email + ">", email = u.Email }));
        }

        private static Select2PagedResult PageOfUsers(IQueryable<User> users, int pageSize, int pageNum, Func<MembershipUserR, Select2Result> selector)
        {
            // A fixed order of last name, then first name, then user name lets consecutive pages
            // follow on from each other.
            var ordered = users.OrderBy(x => x.UserDetail.LastName).ThenBy(x => x.UserDetail.FirstName).ThenBy(x => x.UserName);
            // Pages count from 1: pageSize 20 and pageNum 3 skip 40 ids and take the next 20,
            // while Total counts every match.
            return new Select2PagedResult
            {
                PageNum = pageNum,
                PageSize = pageSize,
                Total = ordered.Count(),
                Results = MembershipR.GetUsersByUserProviderKeys(ordered.Select(x => x.Id).Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList()).Select(selector).ToList()
            };
        }

        /// <summary>
        /// The users' list's delete link: as the list's bulk delete, the signed-in user's own account stays.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Delete(string id)
        {
            var user = MembershipR.GetUserByUserProviderKey(id);
            // Unknown keys and the signed-in user's own key fall straight through to the redirect,
            // deleting nothing.
            if (user != null && user.UserProviderKey != MembershipR.GetUser().UserProviderKey)
            {
                bool passedThruTests;
                var result = MembershipR.DeleteUser(user.UserProviderKey, ActionInterfaceSourceEnum.Web, out passedThruTests);
                // The delete result is shown as a message on the list page the user returns to.
                SharedStuff.ShowMessage(this, result);
            }
            return RedirectToAction("Users");
        }
    }
}
