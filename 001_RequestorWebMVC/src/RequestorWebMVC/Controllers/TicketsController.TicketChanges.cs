/*
 * Handles the ticket-detail actions that change an existing ticket: watching it, changing its
 * submitter or customer, linking configuration items, approval votes, taking over the solution,
 * and changing its service, type or priority. The dialogs work in pairs. A partial-view or Load
 * action fills a dialog, and a matching Change action posts the user's choice back. Most actions
 * resolve the signed-in user through MembershipR.GetUser and hand the work to the ticket,
 * customer, service or approval services. They queue feedback with SharedStuff.ShowMessage and
 * return JSON or a partial view. Lists of ticket types are built from the
 * RequestorConfig.loadedConfig Allow flags, always in the order Incident, ServiceRequest, Problem,
 * Change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model.Enumerations;
using System.Web.Security;
using Requestor.Application.Core.Users;
using System.Security.Principal;
using ControllerResources;
using Requestor.Application.Core;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using RequestorWebMVC.Models.Extensions;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.OperationMessages;

namespace RequestorWebMVC.Controllers
{
    public partial class TicketsController : Controller
    {
        [HttpPost]
        public JsonResult TicketWatch(int ticketId, bool start)
        {
            // The watch is keyed by the signed-in user's UserProviderKey, so each user toggles
            // only their own watch on the ticket.
            MembershipUserR mu = MembershipR.GetUser();
            if (start)
            {
                _ticketService.TicketWatchAdd(mu.UserProviderKey, ticketId);
                SharedStuff.ShowMessage(this, ControllerResources.TicketsController.TicketWatchStarted);
            }
            else
            {
                _ticketService.TicketWatchRemove(mu.UserProviderKey, ticketId);
                SharedStuff.ShowMessage(this, ControllerResources.TicketsController.TicketWatchStopped);
            }
            return Json("OK");
        }

        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult LoadChangeSubmitterOrCustomerDialog(int ticketId)
        {
            MembershipR.GetUser();
            Ticket linkedTicket = this._ticketService.GetTicket(ticketId);
            MembershipUserR _submitter = MembershipR.GetUserByUserProviderKey(linkedTicket.SubmitterKey);

            // Only customers whose Id equals the ticket's CustomerId are listed, so the dropdown
            // offers the ticket's current customer rather than every customer.
            IQueryable<Customer> customers = _customerService.GetAllAsQueryable().Where(wh => wh.Id == linkedTicket.CustomerId);
            var customerList = customers.Select(x => new { Id = x.Id, Name = x.Name }).ToList();

            // A ticket without a customer searches all customer users. Otherwise the search is
            // limited to users of that customer.
            IQueryable<CustomerUser> customerUsers = linkedTicket.CustomerId == null ? this._customerService.UsersQueryable() : this._customerService.UsersQueryable(linkedTicket.CustomerId.Value);
            // Keeps only entries matching the ticket's submitter key. The list is empty when the
            // submitter is not among those customer users.
            var userProviderKeys = customerUsers.Where(x => x.UserProviderKey == linkedTicket.SubmitterKey).Select(x => x.UserProviderKey).ToList();
            var usersByCustomer = MembershipR.GetUsersByUserProviderKeys(userProviderKeys);

            // The agent dropdown is preselected with the submitter only when the submitter is an
            // operator; otherwise it is an empty array.
            object[] customerAgentUsersDDLItems = _submitter != null && _submitter.IsOperator ? new[] { new { Id = _submitter.UserProviderKey, FullName = _submitter.FullName_LastNameFirst } } : new object[0];

            // Solver roles depend on the ticket type. Incident, ServiceRequest and Problem accept
            // Operator, SuperOperator and Administrator, while any other type accepts
            // Administrator only.
            var solverRoles = new List<RolesEnum>();
            if (linkedTicket.TicketType == TicketTypeEnum.Incident || linkedTicket.TicketType == TicketTypeEnum.ServiceRequest || linkedTicket.TicketType == TicketTypeEnum.Problem)
            {
                solverRoles = new List<RolesEnum> {
                    RolesEnum.Operator,
                    RolesEnum.SuperOperator,
                    RolesEnum.Administrator
                };
            }
            else
            {
                solverRoles = new List<RolesEnum>{
                    RolesEnum.Administrator
                };
            }
            // The operator dropdown shows the submitter only if the submitter holds at least one
            // of the solver roles chosen above.
            object[] operatorUsersDDLItems = _submitter != null && _submitter.Roles.Intersect(solverRoles).Any() ? new[] { new UsersAjaxSelect2SelectListItem(_submitter) } : new object[0];
            // Yields one entry per user found at the previous step, and each entry carries the
            // submitter's key and last-name-first name.
            var allUsersDDLItems = usersByCustomer.Select(x => new { Id = _submitter.UserProviderKey, FullName = _submitter.FullName_LastNameFirst }).ToList();

            // Takes the submitter's default customer membership. It is null when the ticket has no
            // loaded submitter or the submitter has no default.
            var submitterCustomerUser = linkedTicket.Submitter?.CustomerUsers.FirstOrDefault(cu => cu.IsDefault);
            // For example, a ticket on customer 5 whose submitter defaults to customer 5 gives
            // false, and one that defaults to 7 gives true. With no ticket customer and a default
            // of 7, null != 7 gives true. With no submitter the result is false. With a customer
            // and a submitter that has no default, the else branch gives true.
            bool customerCanBeChanged = linkedTicket.CustomerId == null || linkedTicket.Submitter == null || submitterCustomerUser != null
                ? linkedTicket.Submitter != null && submitterCustomerUser != null && linkedTicket.CustomerId != submitterCustomerUser.CustomerId
                : true;
            // This checks whether any customer exists at all, independent of the filtered list
            // above.
            bool isAnyCustomerInDDL = _customerService.GetAllAsQueryable().Any();

            // The anonymous object's property names form the JSON contract read by the dialog
            // script, so renaming one changes the client's input.
            object queryData = new
            {
                customerCanBeChanged = customerCanBeChanged,
                isAnyCustomerInDDL = isAnyCustomerInDDL,
                customers = customerList,
                selectedCustomerId = linkedTicket.CustomerId,
                Users = allUsersDDLItems,
                customerAgentUsersDDLItems = customerAgentUsersDDLItems,
                operatorUsersDDLItems = operatorUsersDDLItems,
                submitterIsOperator = _submitter != null ? _submitter.IsOperator : linkedTicket.TicketType == TicketTypeEnum.Change || linkedTicket.TicketType == TicketTypeEnum.Problem,
                selectedSubmitterKey = _submitter != null ? _submitter.UserProviderKey : null,
                selectedSubmitterText = _submitter != null ? _submitter.FullName : AttachmentDownloadAuthorizes.Unknown,
                submitterIsEndUserOrSmartUser = _submitter != null ? _submitter.IsEndUser || _submitter.IsSmartUser : true,
            };
            return Json(queryData);
        }

        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult ChangeSubmitter(int ticketId, int? customerId, string userProviderKey)
        {
            // Returns early with Warning set, so the client can tell a missing selection apart
            // from a failed change.
            if (string.IsNullOrEmpty(userProviderKey)) { return Json(new { Success = false, Warning = true, Error = "No user has been selected." }); }
            Ticket linkedTicket = this._ticketService.GetTicket(ticketId);
            MembershipUserR newSubmitter = MembershipR.GetUserByUserProviderKey(userProviderKey);
            if (newSubmitter == null) { return Json(new { Success = false, Warning = true, Error = "User does not exist." }); }
            // When no customer is posted, the new submitter's own CustomerId is used, which may
            // itself be null.
            if (!customerId.HasValue) { customerId = newSubmitter.CustomerId; }
            var submitterChanged = linkedTicket.SubmitterKey != newSubmitter.UserProviderKey;
            var customerChanged = linkedTicket.CustomerId != customerId;
            // The service is called only if the submitter or the customer actually differs.
            // Resubmitting the same pair returns Success with Warning and the no-change text.
            if (submitterChanged || customerChanged)
            {
                var mu = MembershipR.GetUser();
                // The signed-in user is passed as the actor making the change, separately from the
                // new submitter key.
                this._ticketService.ChangeSubmitter(ticketId, mu.UserProviderKey, mu.FullName_PreferDisplayName, newSubmitter.UserProviderKey, customerId);
                SharedStuff.ShowMessage(this, ControllerResources.TicketsController.SubmitterHasBeenChanged);
                return Json(new { Success = true, Warning = false, Error = "OK" });
            }
            else
            {
                return Json(new { Success = true, Warning = true, Error = ControllerResources.TicketsController.SubmitterNoChange });
            }
        }

        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult AddUserToCustomer(string userProviderKey, int customerId)
        {
            MembershipUserR mu = MembershipR.GetUser();
            if (string.IsNullOrEmpty(userProviderKey)) { return Json(new { Success = false, Error = "No user has been selected." }); }
            MembershipUserR newSubmitter = MembershipR.GetUserByUserProviderKey(userProviderKey);
            if (newSubmitter == null) { return Json(new { Success = false, Error = "User does not exist." }); }
            // A customerId of -1 is rejected as "Customer not selected" before anything is
            // written.
            if (customerId == -1) { return Json(new { Success = false, Error = "Customer not selected." }); }
            this._customerService.SetUserToCustomer(newSubmitter.UserProviderKey, customerId, mu.UserProviderKey, ActionInterfaceSourceEnum.Web);
            // The assignment made by SetUserToCustomer is persisted by this SaveChanges call on
            // the unit of work.
            this._unitOfWork.SaveChanges();
            return Json(new { Success = true, Error = "OK" });
        }

        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult AddConfigurationItems(int ticketId, List<int> configurationItemsIds)
        {
            // A null id list returns false without touching the ticket. An empty list still
            // reaches the service and shows the singular message, because the plural text is
            // chosen only when Count > 1.
            if (configurationItemsIds != null)
            {
                _ticketService.ConfigurationItemsAdd(ticketId, configurationItemsIds);
                string msg = configurationItemsIds.Count > 1 ? "Vazby na konfigurační položky byly přidány." : "Vazba na konfigurační položku byla přidána.";
                SharedStuff.ShowMessage(this, msg);
                return Json(true);
            }
            else
            {
                return Json(false);
            }
        }

        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult RemoveConfigurationItem(int ticketId, int configurationItemId)
        {
            // The link is removed and the confirmation is queued regardless of the service's
            // outcome, since nothing is returned to inspect.
            _ticketService.ConfigurationItemRemove(ticketId, configurationItemId);
            SharedStuff.ShowMessage(this, "Vazba na konfigurační položku byla odstraněna.");

            return Json("OK");
        }

        [HttpPost]
        public JsonResult TicketApproveVote(int ticketApprovalId, bool approve)
        {
            var mu = MembershipR.GetUser();
            // The vote is recorded for the signed-in user against a specific approval record, not
            // against the ticket id.
            this._approvalService.TicketApproveVote(mu.UserProviderKey, ticketApprovalId, approve, ActionInterfaceSourceEnum.Web);
            return Json("OK");
        }

        [HttpPost]
        public JsonResult TakeSolution(int ticketId)
        {
            var mu = MembershipR.GetUser();
            // The signed-in user is passed both as the actor and as the new operator, so calling
            // this assigns the ticket's solution to oneself.
            this._ticketService.ChangeOperator(ticketId, mu.UserProviderKey, mu.FullName_PreferDisplayName, mu.UserProviderKey);
            SharedStuff.ShowMessage(this, "Převzal(a) jste řešení tohoto požadavku.");
            return Json("OK");
        }

        [ExtendedAuthorize(Roles = "Operator")]
        public PartialViewResult ChangeServicePartial(int ticketId)
        {
            var mu = MembershipR.GetUser();
            var linkedTicket = this._ticketService.GetTicket(ticketId);
            // The service tree is the one the signed-in user may submit to as a submitter, so the
            // dialog offers only services that user could file under.
            var services = this._serviceService.GetServiceTreeForDDLForSubmitter(mu.UserProviderKey).Select(x => new ServiceTreeDropDownListItem
            {
                Id = x.Id,
                Name = x.Name,
                Description = x.Description,
                IsDepartment = x.IsDepartment,
                Depth = x.Depth,
            }).ToList();
            // A blank first item with an empty Id makes the dropdown start with no service
            // selected. ChangeService rejects a missing serviceId.
            services.Insert(0, new ServiceTreeDropDownListItem { Id = "", Name = "" });
            var viewModel = new ChangeServiceModel
            {
                Services = services,
                TicketType = linkedTicket.TicketType,
                SolverKey = linkedTicket.SolverKey
            };
            return PartialView("_TicketView-ChangeService", viewModel);
        }

        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult LoadAvailableTicketTypes(int serviceId)
        {
            var mu = MembershipR.GetUser();
            // The looked-up service is not used by the filtering below, which works from serviceId
            // alone.
            var service = this._serviceService.Get(serviceId);
            var types = new List<TicketTypeEnum>() { };
            if (RequestorConfig.loadedConfig.AllowIncidents)
            {
                types.Add(TicketTypeEnum.Incident);
            }
            if (RequestorConfig.loadedConfig.AllowServiceRequests)
            {
                types.Add(TicketTypeEnum.ServiceRequest);
            }
            if (RequestorConfig.loadedConfig.AllowProblems)
            {
                types.Add(TicketTypeEnum.Problem);
            }
            if (RequestorConfig.loadedConfig.AllowChanges)
            {
                types.Add(TicketTypeEnum.Change);
            }
            var available = new List<TicketTypeEnum>();
            // Each configured type is kept only if CanUserSubmit allows it for this user, operator
            // flag and service. For example, if config allows Incident and Change but the user may
            // submit only Incident here, a single item is returned.
            foreach (var ticketType in types)
            {
                if (this._serviceService.CanUserSubmit(mu.UserProviderKey, mu.IsOperator, serviceId, ticketType))
                {
                    available.Add(ticketType);
                }
            }
            // Id is the enum's integer value and Name its localized text, matching what
            // ChangeTicketType binds back as TicketTypeEnum.
            var queryData = available.Select(x => new { Id = (int)x, Name = Languages.GetText(x) });
            return Json(queryData);
        }

        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult ChangeService(int ticketId, int? serviceId, TicketTypeEnum ticketType, string solverKey)
        {
            // Both an empty string and "-" from the solver dropdown mean that no solver is set,
            // and the service receives null.
            if (string.IsNullOrEmpty(solverKey) || solverKey == "-")
            {
                solverKey = null;
            }
            Ticket t = this._ticketService.GetTicket(ticketId);
            if (!serviceId.HasValue)
            {
                return Json(new { Success = false, Error = "The Service has not been selected." });
            }
            else
            {
                // Posting the ticket's current service is refused, so this action cannot be used
                // only to change the solver.
                if (serviceId == t.ServiceId)
                {
                    return Json(new { Success = false, Error = "The Service has not been changed." });
                }
            }
            var mu = MembershipR.GetUser();
            string message;
            // The ticket type posted with the form is passed through as-is, so
            // ChangeServiceOrTicketType handles service and type in one call.
            OperationMessage result = _ticketService.ChangeServiceOrTicketType(ticketId, mu.UserProviderKey, mu.FullName_PreferDisplayName, serviceId.Value, ticketType, solverKey, true, ActionInterfaceSourceEnum.Web, out message);
            if (result.Success)
            {
                SharedStuff.ShowMessage(this, ControllerResources.TicketsController.ServiceChanged);
            }
            else
            {
                SharedStuff.ShowMessage(this, result);
            }
            // The JSON reports Success true once the service has been called. A failed
            // OperationMessage reaches the user only through the ShowMessage call above.
            return Json(new { Success = true, Message = message });
        }

        [ExtendedAuthorize(Roles = "Operator")]
        public PartialViewResult ChangeTicketTypePartial(int ticketId)
        {
            var mu = MembershipR.GetUser();
            var linkedTicket = this._ticketService.GetTicket(ticketId);
            var ticketTypes = new List<TicketTypeEnum>() { };
            if (RequestorConfig.loadedConfig.AllowIncidents)
            {
                ticketTypes.Add(TicketTypeEnum.Incident);
            }
            if (RequestorConfig.loadedConfig.AllowServiceRequests)
            {
                ticketTypes.Add(TicketTypeEnum.ServiceRequest);
            }
            if (RequestorConfig.loadedConfig.AllowProblems)
            {
                ticketTypes.Add(TicketTypeEnum.Problem);
            }
            if (RequestorConfig.loadedConfig.AllowChanges)
            {
                ticketTypes.Add(TicketTypeEnum.Change);
            }
            // The ticket's current type is left out, so only real alternatives are offered,
            // followed by a blank first item.
            var types = ticketTypes.Where(x => x != linkedTicket.TicketType).Select(x => new SelectListItem
            {
                Text = Languages.GetText(x),
                Value = ((int)x).ToString()
            }).ToList();
            types.Insert(0, new SelectListItem { Text = "", Value = "" });

            var viewModel = new ChangeTicketTypeModel
            {
                TicketTypes = types,
                ServiceId = linkedTicket.ServiceId.Value,
                SolverKey = linkedTicket.SolverKey,
            };
            return PartialView("_TicketView-ChangeTicketType", viewModel);
        }

        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult LoadAvailableServices(TicketTypeEnum ticketType)
        {
            var mu = MembershipR.GetUser();
            // Unlike ChangeServicePartial, the tree is filtered by the chosen ticket type and has
            // no blank item inserted.
            var services = this._serviceService.GetServiceTreeForDDLForSubmitter(mu.UserProviderKey, ticketType).Select(x => new ServiceTreeDropDownListItem
            {
                Id = x.Id,
                Name = x.Name,
                Description = x.Description,
                IsDepartment = x.IsDepartment,
                Depth = x.Depth,
            }).ToList();
            return Json(services);
        }

        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult ChangeTicketType(int ticketId, TicketTypeEnum ticketType, int serviceId, string solverKey)
        {
            if (string.IsNullOrEmpty(solverKey) || solverKey == "-")
            {
                solverKey = null;
            }
            Ticket t = this._ticketService.GetTicket(ticketId);
            // Only the type is compared. The posted serviceId and solverKey are forwarded
            // unchanged to the same service method that ChangeService uses.
            if (ticketType == t.TicketType)
            {
                return Json(new { Success = false, Error = "The Ticket Type has not been changed." });
            }
            var mu = MembershipR.GetUser();
            string message;
            OperationMessage result = _ticketService.ChangeServiceOrTicketType(ticketId, mu.UserProviderKey, mu.FullName_PreferDisplayName, serviceId, ticketType, solverKey, true, ActionInterfaceSourceEnum.Web, out message);
            if (result.Success)
            {
                SharedStuff.ShowMessage(this, ControllerResources.TicketsController.TicketTypeChanged);
            }
            else
            {
                SharedStuff.ShowMessage(this, result);
            }
            return Json(new { Success = true, Message = message });
        }

        [ExtendedAuthorize(Roles = "Operator")]
        public PartialViewResult ChangePriorityPartial(int ticketId)
        {
            // The dialog offers only the priorities attached to this ticket, not a global list.
            List<TicketPriority> priorities = this._ticketService.GetTicket(ticketId).TicketPriorities.ToList();
            var viewModel = new ChangePriorityModel
            {
                Priorities = priorities.Select(x => x.Priority).ToList(),
                PrioritiesItems = priorities.Select(x => new SelectListItem
                {
                    Text = x.Priority.Name,
                    Value = x.PriorityId.ToString()
                }).ToList(),
                PriorityId = priorities.Count == 1 ? priorities.First().PriorityId : -1
            };
            // The "Please select" placeholder is added only when there are two or more choices.
            // With zero priorities, PriorityId stays -1 and the list stays empty.
            if (priorities.Count > 1)
            {
                viewModel.PrioritiesItems.Insert(0, new SelectListItem { Text = GlobalResources.Global.PleaseSelect, Value = "-1" });
            }
            return PartialView("_TicketView-ChangePriority", viewModel);
        }

        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult ChangePriority(int ticketId, int priorityId, int? priorityUrgencyId, int? priorityImpactId, int? priorityValueId)
        {
            this._ticketService.GetTicket(ticketId);
            var mu = MembershipR.GetUser();
            // Urgency, impact and value ids are optional and are forwarded as posted. The
            // resulting OperationMessage is serialized directly, so the client reads success and
            // text from it.
            OperationMessage result = _ticketService.ChangeTicketPriority(ticketId, priorityId, priorityUrgencyId, priorityImpactId, priorityValueId, mu.FullName_PreferDisplayName, mu.UserProviderKey);
            return Json(result);
        }

    }
}
