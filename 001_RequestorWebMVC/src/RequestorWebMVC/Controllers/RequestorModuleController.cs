/*
 * Edits, per module, who may use it: each GET action reads the stored setting through Fill into a
 * model and shows it, and each POST action hands the posted model to Save, which stores it and
 * redirects back to that GET action. Documents has its own view and DocumentsModuleModel, while
 * Dashboards and Reports share the "Module" view with RequestorModuleAllUsersModel. Because Fill
 * and Save take RequestorModuleAllUsersModel, DocumentsModuleModel must derive from it. The module
 * enum passed along is the only thing telling the shared view and the service which module is
 * meant.
 */
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Who may use the documents, dashboards and reports modules (linked from their pages): the module switched on
    /// and opened to operator groups, internal groups, customers and users (010's RequestorModule/Documents and
    /// _AllUsersBase), over IRequestorModuleService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class RequestorModuleController : Controller
    {
        private readonly IRequestorModuleService _requestorModuleService;

        public RequestorModuleController(IRequestorModuleService requestorModuleService)
        {
            _requestorModuleService = requestorModuleService;
        }

        public ActionResult Documents()
        {
            // Uses the default Documents view; Fill returns the DocumentsModuleModel it was given,
            // so its own members survive.
            return View(Fill(new DocumentsModuleModel(), RequestorModuleEnum.Documents));
        }

        [HttpPost]
        public ActionResult Documents(DocumentsModuleModel model)
        {
            return Save(model, RequestorModuleEnum.Documents, "Documents");
        }

        public ActionResult Dashboards()
        {
            // Dashboards and Reports render the same "Module" view; only the RequestorModuleEnum
            // value in the model differs.
            return View("Module", Fill(new RequestorModuleAllUsersModel(), RequestorModuleEnum.Dashboards));
        }

        [HttpPost]
        public ActionResult Dashboards(RequestorModuleAllUsersModel model)
        {
            return Save(model, RequestorModuleEnum.Dashboards, "Dashboards");
        }

        public ActionResult Reports()
        {
            return View("Module", Fill(new RequestorModuleAllUsersModel(), RequestorModuleEnum.Reports));
        }

        [HttpPost]
        public ActionResult Reports(RequestorModuleAllUsersModel model)
        {
            return Save(model, RequestorModuleEnum.Reports, "Reports");
        }

        /// <summary>
        /// Saves the switches and the four access lists, then redirects to the GET action named by
        /// action, so reloading the page after saving repeats only the read.
        /// </summary>
        private ActionResult Save(RequestorModuleAllUsersModel model, RequestorModuleEnum module, string action)
        {
            // The access lists are taken from the posted id and key lists, not from the select
            // list items that Fill builds for display.
            _requestorModuleService.SaveRequestorModule(new RequestorModule { Module = module, Available = model.Available, Operators = model.Operators, SmartUsers = model.SmartUsers, EndUsers = model.EndUsers, IndividualAccess = model.IndividualAccess },
                model.OperatorGroupsIds, model.InternalGroupsIds, model.CustomersIds, model.UsersProviderKeys);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
            return RedirectToAction(action);
        }

        /// <summary>
        /// Generic so the caller gets back its own model type. When nothing is stored yet, only
        /// Module is set and every other member keeps the model's defaults.
        /// </summary>
        private T Fill<T>(T model, RequestorModuleEnum module) where T : RequestorModuleAllUsersModel
        {
            var stored = _requestorModuleService.GetRequestorModule(module);
            model.Module = module;
            if (stored != null)
            {
                model.Available = stored.Available;
                model.Operators = stored.Operators;
                model.SmartUsers = stored.SmartUsers;
                model.EndUsers = stored.EndUsers;
                model.IndividualAccess = stored.IndividualAccess;
                // Items are marked Selected so the pickers open with the stored choices; operator
                // groups carry their colour, internal groups none.
                model.OperatorGroups = stored.OperatorGroups.Select(s => new UserGroupsAjaxSelect2SelectListItem(s.Id.ToString(), s.Name, s.Color, null) { Selected = true }).ToList();
                model.InternalGroups = stored.InternalGroups.Select(s => new UserGroupsAjaxSelect2SelectListItem(s.Id.ToString(), s.Name, null, null) { Selected = true }).ToList();
                model.Customers = stored.Customers.Select(s => new SelectListItem { Value = s.Id.ToString(), Text = s.Name, Selected = true }).ToList();
                // Users have only their provider key here, so it serves as both value and text.
                model.Users = stored.Users.Select(s => new SelectListItem { Value = s.UserProviderKey, Text = s.UserProviderKey, Selected = true }).ToList();
                // The id and key lists are filled in step with the items above, so posting the
                // form unchanged saves the same access.
                model.OperatorGroupsIds = stored.OperatorGroups.Select(s => s.Id).ToList();
                model.InternalGroupsIds = stored.InternalGroups.Select(s => s.Id).ToList();
                model.CustomersIds = stored.Customers.Select(s => s.Id).ToList();
                model.UsersProviderKeys = stored.Users.Select(s => s.UserProviderKey).ToList();
            }
            return model;
        }
    }
}
