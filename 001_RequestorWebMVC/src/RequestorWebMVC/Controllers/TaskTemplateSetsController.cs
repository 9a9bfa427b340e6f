/*
 * Serves the administrator pages that list, create, edit and delete task template sets, which
 * bundle task templates with chosen ticket types, ticket states and services. A posted
 * TaskTemplateSetModel goes through CreateDatabaseModel, which builds a TaskTemplateSet entity and
 * raises an error flag, before Insert or Update on the set service is called. When validation or
 * that flag fails, the same form is sent back after FillModel reloads the drop-down sources and
 * the state list is rebuilt from the selected ticket types. Five per-type state lists, held as
 * fields, drive every lookup between states and ticket types, and also the ajax state search and
 * the partial reload.
 */
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Models.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.OperationMessages;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Every action in the controller, the ajax endpoints included, goes through ExtendedAuthorize
    /// with the Administrator role.
    /// </summary>
    [ExtendedAuthorize(Roles = nameof(RolesEnum.Administrator))]
    public class TaskTemplateSetsController : Controller
    {
        private readonly IServiceService _service;
        private readonly ITaskTemplateSetService _taskTemplateSet;
        private readonly ITaskService _taskService;

        /// <summary>
        /// These five lists are the only mapping between states and ticket types in this
        /// controller. StateForTicketType hands these same list objects to callers, who only read
        /// them or copy their items with AddRange or Select.
        /// </summary>
        private List<TicketStateEnum> serviceRequestStates = TicketStateEnumExtensions.ServiceRequestStates;
        private List<TicketStateEnum> incidentStates = TicketStateEnumExtensions.IncidentStates;
        private List<TicketStateEnum> endUserRequestStates = TicketStateEnumExtensions.EndUserTicketStates;
        private List<TicketStateEnum> problemStates = TicketStateEnumExtensions.ProblemStates;
        private List<TicketStateEnum> changeStates = TicketStateEnumExtensions.ChangeStates;
        
        public TaskTemplateSetsController(IServiceService service, ITaskTemplateSetService taskTemplateSet, ITaskService taskService)
        {
            _service = service;
            _taskTemplateSet = taskTemplateSet;
            _taskService = taskService;
        }
        /// <summary>
        /// Sets are shown in ascending order of their stored Index value, not in insertion order.
        /// </summary>
        public ActionResult Index() =>
            View(
                _taskTemplateSet.GetAll()
                    .OrderBy(or => or.Index)
                    .ToList()
            );

        public ActionResult New()
        {
            TaskTemplateSetModel model = new TaskTemplateSetModel();

            // FillModel has to run before the view is rendered, because it supplies the services,
            // ticket types, categories and per-type state lists that the form reads.
            FillModel(ref model);

            return View(model);
        }

        [HttpPost]
        public ActionResult New(TaskTemplateSetModel model)
        {
            if (ModelState.IsValid)
            {
                // CreateDatabaseModel sets the flag and queues an error message when no task is
                // posted, so a form that passes validation can still fall through to redisplay.
                bool error = false;
                var set = CreateDatabaseModel(model, out error);
                if (!error)
                {
                    _taskTemplateSet.Insert(set);
                    SharedStuff.ShowMessage(
                        this,
                        ControllerResources.TaskTemplateSetsController.NewTasksWasCreated,
                        MessageType.Success
                    );
                    return RedirectToAction("Index");
                }
            }

            // FillModel resets TicketStates to an empty list, so the state options are rebuilt
            // below from the posted ticket types; this keeps the user's earlier selections
            // visible.
            FillModel(ref model);
            
            var states = new List<TicketStateEnum>();

            if (model.SelectedTicketTypes != null)
            {
                foreach (var t in model.SelectedTicketTypes)
                    states.AddRange(StateForTicketType((TicketTypeEnum)t));
            }

            // Each option reads as "(label) state text" with the state's integer value. For
            // example, an incident state is shown with the INC prefix from
            // GetTicketTypeStringForState.
            model.TicketStates = states.Select(sl => new SelectListItem
            {
                Text = $"({this.GetTicketTypeStringForState(sl)}) {sl.GetText()}",
                Value = ((int)sl).ToString()
            }).ToList();

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            TaskTemplateSetModel model = new TaskTemplateSetModel();

            FillModel(ref model);

            // The stored set supplies the current selections. The drop-down sources still come
            // from FillModel above.
            var set = _taskTemplateSet.Get(id);

            model.Name = set.Name;

            model.SelectedServices = set.Services.Select(sl => sl.Id).ToList();
            model.SelectedTicketStates = set.TicketStates.Select(sl => (int)sl.TicketState).ToList();
            model.SelectedTicketTypes = set.TicketTypes.Select(sl => (int) sl.TicketType).ToList();

            // Users are collected from both the owner keys and the assignee keys of the stored
            // tasks and made distinct, so one lookup resolves them all. For example, tasks owned
            // by A and assigned to A and B give the keys [A, B].
            var users = set.Tasks.Where(sl => sl.UserProviderKey != null).Select(sl => sl.UserProviderKey).ToList();
            users.AddRange(set.Tasks.Where(sl => sl.AssignedTo != null).Select(sl => sl.AssignedTo).ToList());

            users = users.Distinct().ToList();

            if (users.Count > 0)
            {
                // Keys that the membership lookup cannot resolve come back as null and are
                // skipped, so a task whose user no longer exists simply has no matching option.
                model.Users.AddRange(MembershipR.GetUsersByUserProviderKeys(users).Where(us => us != null)
                    .Select(sl => new SelectListItem
                    {
                        Text = sl.FullName,
                        Value = sl.UserProviderKey
                    }).ToList());
            }

            // Unlike the New redisplay, the state options here follow the ticket types stored with
            // the set.
            var states = new List<TicketStateEnum>();

            if (set.TicketTypes != null)
            {
                foreach (var ticketType in set.TicketTypes)
                    states.AddRange(StateForTicketType(ticketType.TicketType));
            }

            model.TicketStates = states.Select(sl => new SelectListItem
            {
                Text = $"({this.GetTicketTypeStringForState(sl)}) {sl.GetText()}",
                Value = ((int)sl).ToString()
            }).ToList();

            // Stored tasks keep the owner or assignee either as a user key or as a special value
            // in separate fields. Both are copied so the view can show whichever one is set.
            model.Tasks = set.Tasks.Select(sl => new TaskTemplateModel
            {
                AssignedSpecialValue = sl.AssignedSpecialValue,
                OwnerSpecialValue = sl.UserSpecialValue,
                Assigned = sl.AssignedTo,
                Description = sl.Description,
                Owner = sl.UserProviderKey,
                Priority = (int)sl.TaskPriority,
                PriorityName = sl.TaskPriority.GetText(),
                Term = sl.NumberOfDays,
                Name = sl.Name,
                CategoryId = sl.CategoryId,
                CategoryName = sl.Category?.Name
            }).ToList();

            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(TaskTemplateSetModel model)
        {
            if (ModelState.IsValid)
            {
                bool error = false;
                var set = CreateDatabaseModel(model, out error);
                if (!error)
                {
                    _taskTemplateSet.Update(model.Id, set);
                    SharedStuff.ShowMessage(
                        this,
                        ControllerResources.TaskTemplateSetsController.TaskTemplateWasEdited,
                        MessageType.Success
                    );
                    return RedirectToAction("Index");
                }
            }

            // On a failed edit, the users and state options come from the stored set, not from the
            // posted model. Posted ticket types that changed do not alter the state options shown.
            FillModel(ref model);

            var databaseSet = _taskTemplateSet.Get(model.Id);

            var users = databaseSet.Tasks.Where(sl => sl.UserProviderKey != null).Select(sl => sl.UserProviderKey).ToList();
            users.AddRange(databaseSet.Tasks.Where(sl => sl.AssignedTo != null).Select(sl => sl.AssignedTo).ToList());

            users = users.Distinct().ToList();

            model.Users.AddRange(MembershipR.GetUsersByUserProviderKeys(users).Where(us => us != null)
                .Select(sl => new SelectListItem
                {
                    Text = sl.FullName,
                    Value = sl.UserProviderKey
                }).ToList());

            var states = new List<TicketStateEnum>();

            if (databaseSet.TicketTypes != null)
            {
                foreach (var ticketType in databaseSet.TicketTypes)
                    states.AddRange(StateForTicketType(ticketType.TicketType));
            }

            model.TicketStates = states.Select(sl => new SelectListItem
            {
                Text = $"({this.GetTicketTypeStringForState(sl)}) {sl.GetText()}",
                Value = ((int)sl).ToString()
            }).ToList();

            return View(model);
        }

        /// <summary>
        /// Request validation is switched off for this call, so the search term may contain
        /// characters that ASP.NET would otherwise reject.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public JsonResult StatesForSelect2Ajax(string term, int pageSize, int pageNum, List<int> ticketTypes)
        {
            List<TicketStateEnum> states = new List<TicketStateEnum>();

            // With no ticket types the result is empty, with Total 0. Unknown type values make
            // StateForTicketType return null, and they are skipped.
            if (ticketTypes != null)
            {
                foreach (var tt in ticketTypes)
                {
                    var val = StateForTicketType((TicketTypeEnum)tt);

                    if (val != null)
                        states.AddRange(val);
                }
            }

            var boSet = states.Select(sl => new Select2ResultType
            {
                type = GetTicketTypeForState(sl),
                text = $"({GetTicketTypeStringForState(sl)}) {sl.GetText()}",
                id = ((int)sl).ToString()
            }).ToList();

            // Filtering ignores case and matches anywhere in the display text, prefix included.
            // Searching "inc" therefore also matches every state shown with the INC label.
            if (!string.IsNullOrEmpty(term))
            {
                boSet = boSet.Where(tm => tm.text.ToLower().Contains(term.ToLower())).ToList();
            }

            // Total is counted after filtering but before paging, so the client can tell whether
            // more pages exist.
            var total = boSet.Count;

            // pageNum starts at 1. For pageSize 10 and pageNum 3, items 21 to 30 are returned. A
            // negative skip, from pageNum 0, is treated by LINQ as zero.
            boSet = boSet.Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList();

            List<Select2Result> results = new List<Select2Result>();

            // The page is regrouped under one heading per ticket type, in the order Enum.GetValues
            // yields. Types with no states on this page get no group.
            foreach (TicketTypeEnum foo in System.Enum.GetValues(typeof(TicketTypeEnum)))
            {
                if (boSet.Any(an => an.type == foo))
                {
                    results.Add(new Select2Result()
                    {
                        text = foo.GetText(),
                        children = boSet.Where(sl => sl.type == foo).OfType<Select2Result>().ToList()
                    });
                }
            }

            var model = new Select2PagedResult
            {
                PageNum = pageNum,
                PageSize = pageSize,
                Total = total,
                Results = results
            };

            return Json(model);
        }

        [HttpPost]
        public PartialViewResult ReloadTicketState(List<int> ticketTypes)
        {
            // The options carry a SelectListGroup named after the ticket type, so the partial view
            // can group them. Null or unknown types give an empty list.
            List<SelectListItem> states = new List<SelectListItem>();

            if (ticketTypes != null)
            {
                foreach (var tt in ticketTypes)
                {
                    var val = StateForTicketType((TicketTypeEnum)tt);

                    if (val != null)
                        states.AddRange(val.Select(sl => new SelectListItem
                        {
                            Value = ((int)sl).ToString(),
                            Text = $"({this.GetTicketTypeStringForState(sl)}) {sl.GetText()}",
                            Group = new SelectListGroup
                            {
                                Name = ((TicketTypeEnum) tt).GetText()
                            } 
                        }));
                }
            }

            return PartialView("_TicketState", states);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // No confirmation message is shown after a delete, unlike after creating or editing.
            _taskTemplateSet.Delete(id);
            return RedirectToAction("Index");
        }

        private void FillModel(ref TaskTemplateSetModel model)
        {
            var user = MembershipR.GetUser();

            model.TickteTypes = new List<SelectListItem>();
            model.Services = new List<ServiceTreeDropDownListItem>();

            // Items from the service tree are changed in place: a department at depth 0 gets the
            // Id "ROOT" before it is added to the model.
            foreach (var service in _service.GetServiceTreeForDDL())
            {
                if(service.IsDepartment && service.Depth == 0)
                    service.Id = "ROOT";
                model.Services.Add(service);
            }           

            foreach (TicketTypeEnum ticketType in System.Enum.GetValues(typeof (TicketTypeEnum)))
            {
                model.TickteTypes.Add(new SelectListItem()
                {
                    Text = ticketType.GetText(),
                    Value = ((int)ticketType).ToString()
                });
            }

            // Only the categories that the current user can see are offered. Their share flag and
            // colour travel as data attributes for the client script.
            var dbCats = _taskService.GetCategoriesForUser(user.UserProviderKey)
                .Select(sl => new ExtendedSelectListItem()
                {
                    Text = sl.Name,
                    Value = sl.Id.ToString(),
                    HtmlAttributes = new
                    {
                        data__share = sl.Share,
                        data__color = sl.Color
                    }
                }).ToList();

            // An empty-valued entry is placed first so a task can be saved with no category. Its
            // share is false and its colour is empty.
            dbCats.Insert(0, new ExtendedSelectListItem()
            {
                Text = ControllerResources.TaskTemplateSetsController.WithoutFolder,
                Value = "",
                HtmlAttributes = new
                {
                    data__share = false,
                    data__color = ""
                }
            });

            model.Categories = dbCats;

            model.TicketStates = new List<SelectListItem>();

            // The per-type state values are sent as integers, so the client can tell which
            // selected states belong to which ticket type.
            model.StateForEndUserTicket = endUserRequestStates.Select(sl => (int)sl).ToList();
            model.StateForChange = changeStates.Select(sl => (int)sl).ToList();
            model.StateForIncident = incidentStates.Select(sl => (int)sl).ToList();
            model.StateForProblem = problemStates.Select(sl => (int)sl).ToList();
            model.StateForServiceRequest = serviceRequestStates.Select(sl => (int)sl).ToList();
        }

        /// <summary>
        /// The checks run in a fixed order and the first list that contains the state wins. Any
        /// state found in none of the first four lists is labelled CHG.
        /// </summary>
        private string GetTicketTypeStringForState(TicketStateEnum state)
        {
            if (this.endUserRequestStates.Any(st => st == state))
            {
                return "TIC";
            }
            else if (this.serviceRequestStates.Any(st => st == state))
            {
                return "REQ";
            }
            else if (this.incidentStates.Any(st => st == state))
            {
                return "INC";
            }
            else if (this.problemStates.Any(st => st == state))
            {
                return "PRO";
            }
            return "CHG";
        }
        
        /// <summary>
        /// Builds a new, unsaved entity from the form. The caller must check error before
        /// persisting, because no tasks are set when the flag is raised.
        /// </summary>
        private TaskTemplateSet CreateDatabaseModel(TaskTemplateSetModel model, out bool error)
        {
            error = false;
            TaskTemplateSet databaseSet = new TaskTemplateSet();

            databaseSet.Name = model.Name;

            if (model.SelectedTicketTypes != null)
            {
                databaseSet.TicketTypes = model.SelectedTicketTypes
                    .Select(sl => new TaskTemplateSetTicketType()
                    {
                        TicketType = (TicketTypeEnum) sl
                    }).ToList();
            }

            if (model.SelectedTicketStates != null)
            {
                // This list starts as the selected ticket types. Each selected state removes the
                // first matching type, and List.Remove does nothing once that type is gone. For
                // example, types [Incident, Problem] with two incident states leave [Problem].
                var ticketTypes = (model.SelectedTicketTypes ?? Enumerable.Empty<int>()).Select(sl => (TicketTypeEnum) sl).ToList();

                foreach (var st in model.SelectedTicketStates)
                    ticketTypes.Remove(
                        GetTicketTypeForState((TicketStateEnum) st)
                    );

                // Each ticket type still left, having no selected state, has the fixed state code
                // listed for it appended. The posted model is changed as well, so a redisplay
                // after an error shows these additions.
                foreach (var teo in ticketTypes)
                {
                    switch (teo)
                    {
                        case TicketTypeEnum.EndUserTicket:
                            model.SelectedTicketStates.Add(101);
                            break;
                        case TicketTypeEnum.Change:
                            model.SelectedTicketStates.Add(501);
                            break;
                        case TicketTypeEnum.Incident:
                            model.SelectedTicketStates.Add(201);
                            break;
                        case TicketTypeEnum.Problem:
                            model.SelectedTicketStates.Add(401);
                            break;
                        case TicketTypeEnum.ServiceRequest:
                            model.SelectedTicketStates.Add(301);
                            break;
                    }
                }

                // The dictionary is keyed by ticket type, so a later state of the same type
                // overwrites an earlier one. For example, two incident states s1 then s2 store
                // only s2. At most one state per ticket type is saved.
                Dictionary<TicketTypeEnum, TicketStateEnum> correctStates = new Dictionary<TicketTypeEnum, TicketStateEnum>();

                foreach (var st in model.SelectedTicketStates)
                {
                    if (correctStates.ContainsKey(GetTicketTypeForState((TicketStateEnum)st)))
                    {
                        correctStates[GetTicketTypeForState((TicketStateEnum)st)] = (TicketStateEnum)st;
                    }
                    else
                    {
                        correctStates.Add(GetTicketTypeForState((TicketStateEnum) st), (TicketStateEnum) st);
                    }
                }


                databaseSet.TicketStates =
                    correctStates.Select(sl => new TaskTemplateSetTicketState()
                    {
                        TicketState = sl.Value
                    }).ToList();
            }

            if (model.SelectedServices != null)
            {
                // Services are read in full and filtered by the posted ids. Ids that match no
                // service are silently dropped.
                var ids = model.SelectedServices.Select(sl => sl).ToList();
                databaseSet.Services = _service.GetAllServices().Where(wh => ids.Contains(wh.Id)).ToList();
            }
            
            // A set needs at least one task. Without one, the error message is queued here and the
            // caller shows the form again.
            if(model.Tasks == null || model.Tasks.Count == 0)
            {
                error = true;
                SharedStuff.ShowMessage(
                    this,
                    ControllerResources.TaskTemplateSetsController.YouMustFillAtLeastOneTask,
                    MessageType.Error
                );
            }
            else
            {
                // A task's Assigned or Owner string that equals TICKET_SUBMITTER or TICKET_SOLVER
                // becomes the special value, with the key left null. Any other string is kept as a
                // user key. For example, "TICKET_SOLVER" gives AssignedSpecialValue TICKET_SOLVER
                // and AssignedTo null. Index records the position in the posted list.
                databaseSet.Tasks = model.Tasks.Select((sl, index) => new TaskTemplate()
                {
                    Name = sl.Name,
                    CategoryId = sl.CategoryId,
                    Description = sl.Description,
                    AssignedSpecialValue = sl.Assigned == TicketActionSpecialValueEnum.TICKET_SUBMITTER.ToString() ? (TicketActionSpecialValueEnum?)TicketActionSpecialValueEnum.TICKET_SUBMITTER : sl.Assigned == TicketActionSpecialValueEnum.TICKET_SOLVER.ToString() ? (TicketActionSpecialValueEnum?)TicketActionSpecialValueEnum.TICKET_SOLVER : null,
                    AssignedTo = sl.Assigned != TicketActionSpecialValueEnum.TICKET_SUBMITTER.ToString() && sl.Assigned != TicketActionSpecialValueEnum.TICKET_SOLVER.ToString() ? sl.Assigned : null,
                    UserSpecialValue = sl.Owner == TicketActionSpecialValueEnum.TICKET_SUBMITTER.ToString() ? (TicketActionSpecialValueEnum?)TicketActionSpecialValueEnum.TICKET_SUBMITTER : sl.Owner == TicketActionSpecialValueEnum.TICKET_SOLVER.ToString() ? (TicketActionSpecialValueEnum?)TicketActionSpecialValueEnum.TICKET_SOLVER : null,
                    UserProviderKey = sl.Owner != TicketActionSpecialValueEnum.TICKET_SUBMITTER.ToString() && sl.Owner != TicketActionSpecialValueEnum.TICKET_SOLVER.ToString() ? sl.Owner : null,
                    NumberOfDays = sl.Term,
                    TaskPriority = (TaskPriorityEnum)sl.Priority,
                    Index = index
                }).ToList();
            }

            return databaseSet;
        }

        /// <summary>
        /// Uses the same check order as GetTicketTypeStringForState, so the type and the label
        /// always agree. Unmatched states fall back to Change.
        /// </summary>
        private TicketTypeEnum GetTicketTypeForState(TicketStateEnum state)
        {
            if (this.endUserRequestStates.Any(st => st == state))
            {
                return TicketTypeEnum.EndUserTicket;
            } else if (this.serviceRequestStates.Any(st => st == state)) {
                return TicketTypeEnum.ServiceRequest;
            } else if (this.incidentStates.Any(st => st == state)) {
                return TicketTypeEnum.Incident;
            } else if (this.problemStates.Any(st => st == state)) {
                return TicketTypeEnum.Problem;
            }
            return TicketTypeEnum.Change;
        } 
        
        /// <summary>
        /// Returns the shared field list itself, not a copy. A value outside the five known types
        /// yields null, which callers must allow for.
        /// </summary>
        private List<TicketStateEnum> StateForTicketType(TicketTypeEnum ticketType)
        {
            switch (ticketType)
            {
                case TicketTypeEnum.EndUserTicket:
                    return endUserRequestStates;
                case TicketTypeEnum.ServiceRequest:
                    return serviceRequestStates;
                case TicketTypeEnum.Incident:
                    return incidentStates;
                case TicketTypeEnum.Problem:
                    return problemStates;
                case TicketTypeEnum.Change:
                    return changeStates;
                default:
                    return null;
            }
        }
    }
}
