using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using TicketsModel = RequestorWebMVC.Models.TicketsModel;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The pages that the ticket screens, the bulk actions and New send the user to: the list, a
    /// ticket by its reference and the New form.
    /// </summary>
    public partial class TicketsController
    {
        /// <summary>
        /// The ticket list: the tab, view and sorting the list was left with (session, cookie),
        /// or those posted; the tickets of the current page.
        /// </summary>
        public ActionResult List(TicketsModel model)
        {
            if (Request.HttpMethod == "GET" && string.IsNullOrEmpty(Request.QueryString["SelectedDataSource"]))
            {
                SessionLoadTicketListModel(ref model);
                CookieLoadTicketListModel(ref model);
            }
            if (model.SelectedDataSource == 0)
                model.SelectedDataSource = model.ViewId != null ? TicketsTabEnum.View : TicketsTabEnum.All;
            if (model.PageSize <= 0)
                model.PageSize = 50;
            if (model.CurrentPage <= 0)
                model.CurrentPage = 1;

            bool isViewComplete, error;
            var qr = MakeQuery(model, out isViewComplete, out error);
            ViewBag.TotalCount = qr.Count();
            ViewBag.Tickets = qr.Skip((model.CurrentPage - 1) * model.PageSize).Take(model.PageSize).ToList();
            return View(model);
        }

        /// <summary>
        /// A ticket by its reference (e.g. INC-000003), as the signed-in user may see it; the list
        /// position it was opened from comes along for the navigation.
        /// </summary>
        public ActionResult Show(string id, int? viewId, string sortBy, bool? sortByDesc, bool? archive)
        {
            var navigation = new TicketNavigationModel { ViewId = viewId, SortBy = sortBy, SortByDesc = sortByDesc ?? false, Archive = archive };
            var model = LoadTicketModel(id, false, null, navigation, out string processToDisplayMessage);
            if (model == null)
            {
                SharedStuff.ShowMessage(this, processToDisplayMessage, MessageType.Warning);
                return RedirectToAction("List");
            }
            return View("TicketView", model);
        }

        /// <summary>
        /// The New form for a ticket type (id, e.g. Incident; end-user tickets for users who are
        /// not operators), from a portal item or as a ticket related to another one.
        /// </summary>
        [ExtendedAuthorize(Roles = "EndUser,SmartUser,Operator")]
        public ActionResult New(string id, int? portalItemId, string relatedTicket, bool? relationIsParent, TicketRelationTypeEnum? relationType)
        {
            var user = MembershipR.GetUser();
            TicketTypeEnum ticketType;
            if (!Enum.TryParse(id, out ticketType) || !user.IsOperator)
                ticketType = TicketTypeEnum.EndUserTicket;

            var model = new NewTicketModel(ticketType);
            model.loggedUser = user;
            model.RelatedTicketREF = relatedTicket;
            model.RelationIsParent = relationIsParent;
            model.RelationType = relationType;
            if (portalItemId != null)
            {
                model.PortalItem = _portalService.GetPortalItemForUser(portalItemId.Value, user.UserProviderKey);
                if (model.PortalItem != null)
                {
                    model.HiddenPortalItemId = model.PortalItem.Id;
                    model.ServiceId = model.PortalItem.ServiceId;
                }
            }

            model.CustomFields_Above = GetCustomFieldsInTicketModel(null, user, false);
            model.CustomFields_Between = new List<CustomFieldInTicketModel>();
            model.CustomFields_Below = new List<CustomFieldInTicketModel>();
            model.CustomForms = new List<CustomFormInTicketModel>();
            model.CustomFormsBefore = new List<CustomFormInTicketModel>();
            model.Categories = new List<TicketCategoryModel>();
            model.UserSignatures = _userDetailService.GetUserSignatures(user.UserProviderKey).ToList();
            model.ServiceMailBoxes = new List<SelectListItem>();
            model.SubmitterKey = user.UserProviderKey;
            if (user.IsOperator)
            {
                var customers = _customerService.GetAll();
                model.AnyCustomer = customers.Any();
                model.Customers = customers.Select(x => new ExtendedSelectListItem { Value = x.Id.ToString(), Text = x.Name }).ToList();
                model.Customers.Insert(0, new ExtendedSelectListItem { Value = "-1", Text = ModelResources.TicketModels.NoCustomerSelected });
            }
            ViewBag.Services = ticketType == TicketTypeEnum.EndUserTicket ? new List<SelectListItem>()
                : _serviceService.GetAllServicesNotDisabled().Where(x => !x.IsDepartment).OrderBy(x => x.Name)
                    .Select(x => new SelectListItem { Value = x.Id.ToString(), Text = x.Name, Selected = x.Id == model.ServiceId }).ToList();
            ViewBag.Submitters = user.IsOperator
                ? MembershipR.GetAllCachedUsers().Where(x => x.UserName != "superadmin").ToList().Select(x => new SelectListItem { Value = x.UserProviderKey, Text = x.FullName, Selected = x.UserProviderKey == user.UserProviderKey }).ToList()
                : new List<SelectListItem>();
            return View("NewTicket", model);
        }
    }
}
