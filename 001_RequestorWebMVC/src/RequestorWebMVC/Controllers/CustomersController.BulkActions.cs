using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The customer list's bulk actions (its script posts the selected customers' ids or users' keys) and the
    /// link to a user's page that the call box and the services grid name. Each does for every selected row
    /// what the single actions of this controller and of the users' list do.
    /// </summary>
    public partial class CustomersController
    {
        [HttpPost]
        public JsonResult ActivateCustomers(List<int> selectedIds)
        {
            foreach (var id in selectedIds ?? new List<int>())
                DisableOrEnableCustomer(id, false);
            return Json(true);
        }

        [HttpPost]
        public JsonResult DeactivateCustomers(List<int> selectedIds)
        {
            foreach (var id in selectedIds ?? new List<int>())
                DisableOrEnableCustomer(id, true);
            return Json(true);
        }

        /// <summary>
        /// As Delete: a customer with tickets stays.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteCustomers(List<int> selectedIds)
        {
            MembershipUserR mur = MembershipR.GetUser();
            foreach (var id in selectedIds ?? new List<int>())
            {
                if (_customerService.Get(id).Tickets.Count > 0)
                    continue;
                _userDetailService.RemoveCustomerFromUserAwaitingForApproval(id);
                _customerService.Delete(id, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, mur.UserProviderKey, ActionInterfaceSourceEnum.Web);
            }
            return Json(true);
        }

        [HttpPost]
        public JsonResult BulkActionSetGroups(List<int> selectedIds, List<int> selectedGroups)
        {
            foreach (var id in selectedIds ?? new List<int>())
                _customerService.SetCustomerToGroups(id, selectedGroups);
            return Json(true);
        }

        [HttpPost]
        public JsonResult DisableUsers(List<string> selectedGuids)
        {
            return ChangeUsersApproved(selectedGuids, false);
        }

        [HttpPost]
        public JsonResult EnableUsers(List<string> selectedGuids)
        {
            return ChangeUsersApproved(selectedGuids, true);
        }

        /// <summary>
        /// As the users' list does: the signed-in user's own account is not disabled; the answer names the users
        /// changed (Success) and those not (Error).
        /// </summary>
        private JsonResult ChangeUsersApproved(List<string> userProviderKeys, bool approved)
        {
            var loggedUser = MembershipR.GetUser();
            var changed = new List<string>();
            var notChanged = new List<string>();
            foreach (var user in (userProviderKeys ?? new List<string>()).Select(key => MembershipR.GetUserByUserProviderKey(key)).Where(user => user != null))
            {
                if ((!approved && user.UserProviderKey == loggedUser.UserProviderKey) || !MembershipR.ChangeUserApproved(user.UserProviderKey, approved, ActionInterfaceSourceEnum.Web).Success)
                    notChanged.Add(user.UserName);
                else
                    changed.Add(user.UserName);
            }
            return Json(new
            {
                Success = changed.Any() ? string.Format(approved ? ControllerResources.AdministrationController.EnabledUsers : ControllerResources.AdministrationController.DisabledUsers, string.Join(", ", changed)) : "",
                Error = notChanged.Any() ? string.Format(approved ? ControllerResources.AdministrationController.NotEnabledUsers : ControllerResources.AdministrationController.NotDisabledUsers, string.Join(", ", notChanged)) : ""
            });
        }

        public ActionResult User(string id)
        {
            return RedirectToAction("User", "Account", new { id });
        }
    }
}
