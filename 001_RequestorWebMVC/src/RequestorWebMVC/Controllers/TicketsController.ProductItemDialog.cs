/*
 * Builds the product-selection dialog partial views for tickets. One variant starts from an
 * existing ticket and the other from a user key. Both resolve the current user through
 * MembershipR, look up the submitter, and fill a TicketProductsDialogModel whose product items
 * come from IfTheSubmitterHasOnlyOneProductReturnsTheProduct.
 */
using Newtonsoft.Json;
using Requestor.Application.Core;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using DataAnnotationsExtensions;
using LinqKit;
using MvcSiteMapProvider;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Dynamic;
using System.Web;
using System.Web.Mvc;
using System.Net.Http;

namespace RequestorWebMVC.Controllers
{
    public partial class TicketsController : Controller
    {
        public PartialViewResult LoadDialogProductItem(int id)
        {
            var user = MembershipR.GetUser();

            // The caller's key and operator flags go into the lookup alongside the ticket id.
            var ticket = _ticketService.GetTicket(id, user.UserProviderKey, user.IsOperator, user.IsSuperOperator);

            if (ticket != null)
            {
                var submitter = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                // The submitter becomes the only entry in the users list, already marked as
                // selected.
                var submitterUserSelect2 = new UsersAjaxSelect2SelectListItem(submitter) {Selected = true};

                var model = new TicketProductsDialogModel
                {
                    Users = new List<UsersAjaxSelect2SelectListItem> { submitterUserSelect2 },
                    ProductItems = IfTheSubmitterHasOnlyOneProductReturnsTheProduct(submitter)
                };

                return PartialView("_TicketView-ProductsDialog", model);
            }
            else
            {
                // No partial view is returned when the ticket lookup yields nothing.
                return null;
            }
        }

        public PartialViewResult LoadDialogProductItemForUser(string userProviderKey)
        {
            var user = MembershipR.GetUser();

            // A non-operator asking for someone else's key is switched to their own key. For
            // example, a plain user requesting another key still gets their own products.
            if (!user.IsOperator && userProviderKey != user.UserProviderKey)
            {
                userProviderKey = user.UserProviderKey;
            }

            var submitter = MembershipR.GetUserByUserProviderKey(userProviderKey);

            var model = new TicketProductsDialogModel
            {
                ProductItems = IfTheSubmitterHasOnlyOneProductReturnsTheProduct(submitter)
            };

            return PartialView("_TicketView-ProductsDialogProduct", model);
        }
    }
}
