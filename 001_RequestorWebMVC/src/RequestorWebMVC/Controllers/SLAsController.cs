/*
 * Lets administrators list, create, edit and delete SLAs, each made of goals with conditions and
 * of escalations. The SLA being edited is kept as one SlaModel in session: GET New or GET Edit
 * builds it, the AJAX actions add, change, delete and reorder goals and escalations on that copy,
 * and the partial views redraw its tables. POST New and POST Edit take the plain fields from the
 * form but take the goals and escalations from the session copy, then map them to entities and
 * save them through the SLA service. Goal conditions move between filter rows and SlaGoalCondition
 * entities in GetConditions and ConvertConditionsFromDbModel. A TempData slot holds conditions
 * that have been edited but not yet committed, and every SaveSession clears it.
 */
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Application.Core;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Roles;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Model.Enumerations;
using Newtonsoft.Json.Linq;
using Requestor.Application.Core.Slas;
using Requestor.Application.Core.Utils;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Every action requires the Administrator role. The injected services are the controller's
    /// only fields, and the draft SLA lives in session.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class SLAsController : Controller
    {

        #region Variables

        /// <summary>
        /// There is a single key per user session, so GET New and GET Edit both overwrite whatever
        /// draft was there before, including one open in another tab.
        /// </summary>
        private const String SESSION_NAME = "SlaModel";

        private IUnitOfWork _unitOfWork;

        private ISlaService _slaService;
        private IServiceService _serviceService;
        private ICustomerService _customerService;
        private ICalendarService _calendarService;
        private IPriorityService _priorityService;
        private ICategoryService _categoryService;

        /// <summary>
        /// Each service is stored as passed in. Nothing here checks for null.
        /// </summary>
        public SLAsController(IUnitOfWork unitOfWork,
            ISlaService slaService,
            IServiceService serviceService,
            ICustomerService customerService,
            ICalendarService calendarService,
            IPriorityService priorityService,
            ICategoryService categoryService)
        {
            _unitOfWork = unitOfWork;
            _slaService = slaService;
            _serviceService = serviceService;
            _customerService = customerService;
            _calendarService = calendarService;
            _priorityService = priorityService;
            _categoryService = categoryService;
        }

        #endregion

        #region Session

        /// <summary>
        /// Returns null when no draft exists, so callers check CheckSession first before using the
        /// result.
        /// </summary>
        private SlaModel LoadSession()
        {
            return (SlaModel)Session[SESSION_NAME];
        }

        /// <summary>
        /// Every mutating AJAX action ends here after changing the model it loaded.
        /// </summary>
        private void SaveSession(SlaModel model)
        {
            Session[SESSION_NAME] = model;

            // Dropping the pending conditions edit means PartialGoalConditions falls back to the
            // session's goal conditions once any goal or escalation change has been saved.
            TempData.Remove("SlaGoalConditionsModel_Temp");
        }

        private Boolean CheckSession()
        {
            return Session[SESSION_NAME] != null;
        }
        #endregion

        /// <summary>
        /// Lists every SLA from the service and does not touch the session draft.
        /// </summary>
        public ActionResult Index()
        {
            var m = new SlaListModel() { Slas = _slaService.GetAll() };

            return View(m);
        }

        /// <summary>
        /// Rebuilds the dropdown lists, which are not posted back with the form. For that reason it
        /// runs before every render, including the re-render after a failed POST.
        /// </summary>
        private void FillSlaModel(ref SlaModel model)
        {
            model.Operators = Requestor.Application.Core.Roles.RolesR.GetUsersInRole(RolesEnum.Operator)
                .OrderBy(x => x.FullName_LastNameFirst)
                .Select(x => new SelectListItem()
                {
                    Text = x.FullName_LastNameFirst,
                    Value = x.UserProviderKey
                })
                .ToList();
            // "-1" is the placeholder for no manager. The POST actions turn it into null, and GET
            // Edit turns a null manager back into "-1".
            model.Operators.Insert(0, new SelectListItem() { Text = ModelResources.SlaModels.NotSelected, Value = "-1" });

            // No placeholder is added to the calendars. GET New takes the first entry as the
            // default calendar, so First() throws when no calendar exists.
            var Calendars = _calendarService.GetAll();
            model.Calendars = Calendars.Select(x => new SelectListItem()
            {
                Text =x.Name,
                Value = x.Id.ToString()
            })
                .ToList();

            model.EscalationToUsersItems = Requestor.Application.Core.Roles.RolesR.GetUsersInRole(RolesEnum.Operator)
                .OrderBy(x => x.FullName_LastNameFirst)
                .Select(x => new SelectListItem()
                {
                    Text = x.FullName_LastNameFirst,
                    Value = x.UserProviderKey
                })
                .ToList();
            // Values starting with "%" are pseudo-users. The POST actions leave them out of the
            // stored user keys and turn them into the EscalateTicketSolver and
            // EscalateTicketManager flags.
            model.EscalationToUsersItems.Insert(0, new SelectListItem() { Text = String.Format("({0})", ModelResources.SlaModels.ticketSolver), Value = "%SOLVER%" });
            model.EscalationToUsersItems.Insert(1, new SelectListItem() { Text = String.Format("({0})", ModelResources.SlaModels.ticketManager), Value = "%MANAGER%" });

        }

        /// <summary>
        /// Starts a fresh draft holding exactly one goal: the catch-all goal, which uses the first
        /// calendar and has no timeout.
        /// </summary>
        public ActionResult New()
        {
            // The default limit is the text form of minus 30 days. The POST strips any leading '-'
            // and negates the parsed value.
            var model = new SlaModel()
            {
                MinimumCounterLimit = StringUtils.TimeSpan2Text(new TimeSpan(-30, 0, 0, 0), false)
            };
            FillSlaModel(ref model);

            model.Goals = new List<SlaGoalModel> {
                new SlaGoalModel(){
                    // The catch-all goal matches tickets that no other goal matched. The POST
                    // actions require exactly one such goal, AddGoal inserts new goals in front of
                    // it, and SaveGoalsOrder keeps it last.
                    AllRemainingIssues = true,
                    CalendarId = Convert.ToInt32( model.Calendars.First().Value),
                    CalendarName = model.Calendars.First().Text,
                    TimeOut = null,
                    Conditions = new SlaGoalConditionsModel (){
                        Conjunction=new List<SlaGoalFilterRow>(),
                        Disjunction=new List<SlaGoalFilterRow>()
                    }
                }
            };

            // The draft must be in session before the view loads, because the goal and escalation
            // AJAX calls work only on the session copy.
            SaveSession(model);

            return View(model);
        }

        [HttpPost]
        public ActionResult New(SlaModel model)
        {
            // Goals and escalations exist only in the session draft, so without it there is
            // nothing to build and the user goes back to the list.
            if (!CheckSession())
                return RedirectToAction("Index");

            var modelSession = LoadSession();
            if (ModelState.IsValid)
            {
                String error = null;
                // Exactly one catch-all goal is required: zero and two both fail.
                if (modelSession.Goals.Count(x => x.AllRemainingIssues) != 1)
                {
                    error = "Not valid goals. All Remaning Issues goal is missing?";
                }
                TimeSpan? minCounterTimeSpan = null;

                if (!String.IsNullOrWhiteSpace(model.MinimumCounterLimit))
                {
                    TimeSpan r1;
                    // Leading minus signs are removed before parsing and the result is negated. So
                    // "-X" and "X" give the same stored value, which is zero or negative.
                    if (DateTimeUtils.TryParseDuration(model.MinimumCounterLimit.TrimStart(new char[] { '-' }), out r1))
                    {
                        minCounterTimeSpan = -r1;
                    }
                    else
                    {
                        // A parse failure replaces the catch-all message set above, so only the
                        // last error found is shown.
                        error = "Formát pro minimální hodnotu počítadla není správný.";
                    }
                }

                // On error the action shows the message and falls through to the re-render at the
                // end of the method.
                if (error != null)
                {
                    SharedStuff.ShowMessage(this, error, MessageType.Error);
                }
                else
                {
                    Boolean valid;
                    // SlaType is set only here; POST Edit never copies it. Goals and escalations
                    // come from the session draft, not from the posted model.
                    var sla = new Sla()
                    {
                        Name = model.Name,
                        Description = model.Description,
                        SlaManager = model.SlaManager != "-1" ? model.SlaManager : null,
                        SlaType = model.SlaType,
                        Disabled = model.Disabled,
                        MinimumCounterLimit = minCounterTimeSpan,

                        OperatorsOnly = model.OperatorsOnly,
                        StopInPosponedState = model.StopInPosponedState,
                        StopIfNoSolverIsAssigned = model.StopIfNoSolverIsAssigned,
                        StopIfNoSolverHasAccepted = model.StopIfNoSolverHasAccepted,
                        StopIfEscalated = model.StopIfEscalated,
                        StopIfSolvedEvenIfSubmitterWillNotAcceptSolution = model.StopIfSolvedEvenIfSubmitterWillNotAcceptSolution,
                        FocusedOnOperator = model.FocusedOnOperator,
                        CounterMode = model.CounterMode,

                        SlaGoals = modelSession.Goals
                            .Select((x, index) =>
                            {

                                // A goal's Index is its position in the draft list, so the
                                // catch-all goal, kept last, gets the highest index. Only
                                // non-catch-all goals get converted conditions. The calendar is
                                // loaded once per goal.
                                return new SlaGoal()
                                {
                                    Calendar = _calendarService.Get(x.CalendarId),
                                    Index = index++,
                                    AllRemainingIssues = x.AllRemainingIssues,
                                    TimeOut = x.TimeOut,
                                    SendEmail = x.SendEmail,
                                    SlaGoalConditions = x.AllRemainingIssues ? null : GetConditions(x.Conditions, out valid, out error)
                                };
                            })
                            .ToList(),

                        SlaEscalations = modelSession.Escalations
                            .Select((x, index) =>
                            {
                                // The escalation moment is stored as a signed offset: Immediately
                                // becomes zero, Before becomes negative, and After stays positive.
                                // For example, Before with 2 hours is stored as -2h and After with
                                // 2 hours as +2h. GET Edit decodes it the same way.
                                return new SlaEscalation()
                                {
                                    Index = index,
                                    TimeOut = (Int32)x.ImmediatelyBeforeAfter == (Int32)ImmediatelyBeforeAfterEnum.Immediately ? TimeSpan.Zero
                                        : x.ImmediatelyBeforeAfter == ImmediatelyBeforeAfterEnum.Before ? -x.TimeOut : x.TimeOut,
                                    SlaEscalationUsers = x.EscalateToUsers
                                          .Where(y => !y.StartsWith("%"))
                                          .Select(y => new SlaEscalationUser()
                                          {
                                              UserProviderKey = y
                                          })
                                          .ToList(),
                                    EscalateTicketSolver = x.EscalateToUsers.Contains("%SOLVER%"),
                                    EscalateTicketManager = x.EscalateToUsers.Contains("%MANAGER%")
                                };
                            })
                            .ToList()
                    };

                    _slaService.Insert(sla);

                    SharedStuff.ShowMessage(this, ControllerResources.SLAsController.SlaCreated, MessageType.Success);
                    return RedirectToAction("Index");
                }
            }
            // Re-render path: the dropdowns are rebuilt, and the goals are taken from session
            // because the form does not carry them.
            FillSlaModel(ref model);
            model.Goals = modelSession.Goals;
            return View(model);
        }
        /// <summary>
        /// Adds a goal to the draft from the goal dialog. Without a session it returns null, which
        /// the client receives as an empty response.
        /// </summary>
        [HttpPost]
        public JsonResult AddGoal(String timeout, Int32 calendarId, Boolean sendEmail, SlaGoalConditionsModel conditions)
        {
            if (!CheckSession())
                return null;

            TimeSpan? timeoutTimeSpan = null;
            if (!String.IsNullOrWhiteSpace(timeout))
            {
                TimeSpan r1;
                if (DateTimeUtils.TryParseDuration(timeout, out r1))
                {
                    // A duration of zero or less is treated as no timeout, so "0" leaves TimeOut
                    // null.
                    timeoutTimeSpan = r1.Ticks > 0 ? r1 : (TimeSpan?)null;
                }
                else
                {
                    return Json(new { result = false, error = "The Goal time has wrong format." });
                }
            }

            // At least one of the two lists must be present. Empty lists still pass, giving a goal
            // with no conditions.
            if (conditions == null || (conditions.Conjunction == null && conditions.Disjunction == null))
            {
                return Json(new { result = false, error = "The Goal condition is missing." });
            }

            var model = LoadSession();
            var cal = _calendarService.Get(calendarId);
            // New goals go to position 0, which keeps the catch-all goal last without any
            // reordering.
            model.Goals.Insert(0, new SlaGoalModel()
            {
                TimeOut = timeoutTimeSpan,
                CalendarId = calendarId,
                CalendarName = cal.Name,
                SendEmail = sendEmail,
                AllRemainingIssues = false,
                Conditions = conditions
            });
            SaveSession(model);

            return Json(new { result = true });
        }

        /// <summary>
        /// Redraws the goals table from the session draft after each AJAX change.
        /// </summary>
        public PartialViewResult PartialTableOfGoals()
        {
            if (!CheckSession())
                return null;

            var model = LoadSession();

            return PartialView("_TableOfGoals", model);
        }

        /// <summary>
        /// The index is the goal's position in the draft list. An index out of range throws from
        /// RemoveAt. Removing the catch-all goal is accepted here, and the next POST then rejects
        /// the draft.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteGoal(Int32 index)
        {
            if (!CheckSession())
                return null;

            var model = LoadSession();
            model.Goals.RemoveAt(index);
            SaveSession(model);

            return Json("OK");
        }

        /// <summary>
        /// Changes one goal in place and never changes AllRemainingIssues. Conditions are replaced
        /// only when at least one list is sent, so leaving them out keeps the existing ones.
        /// </summary>
        [HttpPost]
        public JsonResult SaveGoal(Int32 index, String timeout, Int32 calendarId, Boolean sendEmail, SlaGoalConditionsModel conditions)
        {
            if (!CheckSession())
                return null;

            TimeSpan? timeoutTimeSpan = null;
            if (!String.IsNullOrWhiteSpace(timeout))
            {
                TimeSpan r1;
                if (DateTimeUtils.TryParseDuration(timeout, out r1))
                {
                    timeoutTimeSpan = r1.Ticks > 0 ? r1 : (TimeSpan?)null;
                }
                else
                {
                    return Json(new { result = false, error = "The Goal time has wrong format." });
                }
            }

            var model = LoadSession();
            var cal = _calendarService.Get(calendarId);
            model.Goals[index].TimeOut = timeoutTimeSpan;
            model.Goals[index].CalendarId = calendarId;
            model.Goals[index].CalendarName = cal.Name;
            model.Goals[index].SendEmail = sendEmail;
            if (conditions != null)
            {
                if (conditions.Conjunction != null || conditions.Disjunction != null)
                {
                    model.Goals[index].Conditions = conditions;
                }
            }
            SaveSession(model);

            return Json(new { result = true });
        }

        /// <summary>
        /// The indexes give the client's new order of the non-catch-all goals. The list is applied
        /// only when its length is one less than the goal count; otherwise it is silently ignored
        /// and true is still returned.
        /// </summary>
        [HttpPost]
        public JsonResult SaveGoalsOrder(List<Int32> indexes)
        {
            if (!CheckSession() || indexes == null)
                return Json(false);

            var model = LoadSession();
            var newGoals = new List<SlaGoalModel>();
            // Example: goals [A, B, C*], where C* is the catch-all, with indexes [1, 0] become [B,
            // A, C*]. The indexes are not checked for duplicates, so [0, 0] gives [A, A, C*].
            if (model.Goals.Count == indexes.Count + 1)
            {
                foreach (var index in indexes)
                {
                    if (!model.Goals[index].AllRemainingIssues)
                    {
                        newGoals.Add(model.Goals[index]);
                    }
                }
                // Single throws unless the draft holds exactly one catch-all goal.
                newGoals.Add(model.Goals.Single(x => x.AllRemainingIssues));
                model.Goals = newGoals;
                SaveSession(model);
            }
            return Json(true);
        }

        /// <summary>
        /// Keeps conditions that were edited but not committed, tied to the goal index, so the next
        /// PartialGoalConditions call for that index shows them. It returns their readable HTML for
        /// display. It does not check for a session.
        /// </summary>
        [HttpPost]
        public JsonResult SetGoalConditionsAndGetReadableHtml(Int32 index, SlaGoalConditionsModel model)
        {
            TempData["SlaGoalConditionsModel_Temp"] = new Tuple<Int32, SlaGoalConditionsModel>(index, model);
            return Json(model.ConditionsReadableHtml);
        }

        /// <summary>
        /// Rebuilds the session draft from the stored SLA, replacing any draft already in session.
        /// The type dropdown is locked because POST Edit does not save SlaType.
        /// </summary>
        public ActionResult Edit(Int32 id)
        {
            var item = _slaService.Get(id);

            // Goals are sorted with the catch-all goal last and the others by their stored Index.
            // Escalations are sorted by Index, and their signed TimeOut is decoded: zero means
            // Immediately, a negative value means Before with its magnitude, so -2h becomes Before
            // with 2h. The solver and manager flags come back as the "%SOLVER%" and "%MANAGER%"
            // tokens, and the Where step drops the null left by an unset flag.
            var model = new SlaModel()
            {
                Name = item.Name,
                Description = item.Description,
                SlaManager = item.SlaManager != null ? item.SlaManager : "-1",
                SlaType = item.SlaType,
                SlaTypeChangeDisabled = true,
                Disabled = item.Disabled,
                MinimumCounterLimit = item.MinimumCounterLimit != null ? StringUtils.TimeSpan2Text(item.MinimumCounterLimit.Value, false) : "",
                OperatorsOnly = item.OperatorsOnly,
                StopInPosponedState = item.StopInPosponedState,
                StopIfNoSolverIsAssigned = item.StopIfNoSolverIsAssigned,
                StopIfNoSolverHasAccepted = item.StopIfNoSolverHasAccepted,
                StopIfSolvedEvenIfSubmitterWillNotAcceptSolution = item.StopIfSolvedEvenIfSubmitterWillNotAcceptSolution,
                StopIfEscalated = item.StopIfEscalated,
                FocusedOnOperator = item.FocusedOnOperator,
                CounterMode = item.CounterMode,

                Goals = item.SlaGoals
                .OrderBy(x => x.AllRemainingIssues)
                .ThenBy(x => x.Index)
                .Select(x =>
                {
                    // Each goal's conditions are converted back into filter rows. The calendar
                    // name is read through the loaded Calendar entity.
                    return new SlaGoalModel()
                    {
                        AllRemainingIssues = x.AllRemainingIssues,
                        CalendarId = x.CalendarId,
                        CalendarName = x.Calendar.Name,
                        TimeOut = x.TimeOut,
                        SendEmail = x.SendEmail,
                        Conditions = ConvertConditionsFromDbModel(x.SlaGoalConditions.ToList())
                    };
                })
                .ToList(),

                Escalations = item.SlaEscalations.OrderBy(x => x.Index)
                .Select(x => new SlaEscalationModel()
                {
                    SlaEscalationId = x.Id,
                    ImmediatelyBeforeAfter = x.TimeOut == TimeSpan.Zero ? ImmediatelyBeforeAfterEnum.Immediately
                                                : x.TimeOut < TimeSpan.Zero ? ImmediatelyBeforeAfterEnum.Before : ImmediatelyBeforeAfterEnum.After,
                    TimeOut = x.TimeOut < TimeSpan.Zero ? -x.TimeOut : x.TimeOut,
                    EscalateToUsers = x.SlaEscalationUsers
                                        .Select(y => y.UserProviderKey)
                                        .ToList()
                                        .Union( new List<String>() {  
                                                x.EscalateTicketSolver ? "%SOLVER%" : null,
                                                x.EscalateTicketManager ? "%MANAGER%" : null
                                        })
                                        .Where( y=> y != null).ToList()
                })
                .ToList()
            };
            FillSlaModel(ref model);

            // The draft is saved only after the dropdowns are filled, so the partial views and the
            // POST see the same model that was rendered.
            SaveSession(model);

            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(Int32 id, SlaModel model)
        {
            // Same guard and validation as POST New, because the goals and escalations come only
            // from the session draft.
            if (!CheckSession())
                return RedirectToAction("Index");

            var modelSession = LoadSession();

            if (ModelState.IsValid)
            {
                String error = null;
                if (modelSession.Goals.Count(x => x.AllRemainingIssues) != 1)
                {
                    error = "Not valid goals. All Remaning Issues goal is missing?";
                }
                TimeSpan? minCounterTimeSpan = null;

                if (!String.IsNullOrWhiteSpace(model.MinimumCounterLimit))
                {
                    TimeSpan r1;
                    if (DateTimeUtils.TryParseDuration(model.MinimumCounterLimit.TrimStart(new char[] { '-' }), out r1))
                    {
                        minCounterTimeSpan = -r1;
                    }
                    else
                    {
                        error = "Formát pro minimální hodnotu počítadla není správný.";
                    }
                }

                if (error != null)
                {
                    SharedStuff.ShowMessage(this, error, MessageType.Error);
                }
                else
                {
                    Boolean valid;
                    // Changes are applied to the stored entity. SlaType and the escalation ids are
                    // kept, and the goals are rebuilt from scratch.
                    var sla = _slaService.Get(id);

                    sla.Name = model.Name;
                    sla.Description = model.Description;
                    sla.SlaManager = model.SlaManager != "-1" ? model.SlaManager : null;

                    sla.Disabled = model.Disabled;
                    sla.MinimumCounterLimit = minCounterTimeSpan;

                    sla.OperatorsOnly = model.OperatorsOnly;
                    sla.StopInPosponedState = model.StopInPosponedState;
                    sla.StopIfNoSolverIsAssigned = model.StopIfNoSolverIsAssigned;
                    sla.StopIfSolvedEvenIfSubmitterWillNotAcceptSolution = model.StopIfSolvedEvenIfSubmitterWillNotAcceptSolution;
                    sla.StopIfNoSolverHasAccepted = model.StopIfNoSolverHasAccepted;
                    sla.StopIfEscalated = model.StopIfEscalated;
                    sla.FocusedOnOperator = model.FocusedOnOperator;
                    sla.CounterMode = model.CounterMode;

                    // Goals are not matched by id. The old collection is cleared and a new list
                    // built from the draft replaces it, with each index again equal to the goal's
                    // position.
                    sla.SlaGoals.Clear();
                    sla.SlaGoals = modelSession.Goals
                        .Select((x, index) =>
                        {

                            return new SlaGoal()
                            {
                                Calendar = _calendarService.Get(x.CalendarId),
                                Index = index++,
                                AllRemainingIssues = x.AllRemainingIssues,
                                TimeOut = x.TimeOut,
                                SendEmail = x.SendEmail,
                                SlaGoalConditions = x.AllRemainingIssues ? null : GetConditions(x.Conditions, out valid, out error)
                            };
                        })
                        .ToList();

                    //Staří odebereme a nově přidané přidáme
                    if (sla.SlaEscalations == null)
                    {
                        sla.SlaEscalations = new List<SlaEscalation>();
                    }
                    // Running position that gives each escalation its new Index in draft order.
                    Int32 index = 0;
                    // Deletes every stored escalation whose id no draft entry carries. ToList
                    // takes a copy first, so the removals do not change the collection being
                    // looped over.
                    foreach (var delete in sla.SlaEscalations.Where(x => !modelSession.Escalations.Where(y => y.SlaEscalationId.HasValue).Select(y => y.SlaEscalationId).Contains(x.Id)).ToList())
                    {
                        _slaService.RemoveSlaEscalation(delete);
                    }
                    foreach (var sem in modelSession.Escalations)
                    {
                        SlaEscalation se;
                        if (!sem.SlaEscalationId.HasValue)
                        {
                            se = new SlaEscalation();
                            sla.SlaEscalations.Add(se);
                        }
                        else
                        {
                            // Existing escalations are found by id. Single throws if the draft
                            // refers to an id that this SLA does not own.
                            se = sla.SlaEscalations.Single(x => x.Id == sem.SlaEscalationId);
                        }
                        se.Index = index++;
                        // Keeps the previous offset so the check below can tell whether the
                        // escalation moved later.
                        var isLower = se.TimeOut;

                        // The signed encoding is the same as in POST New.
                        se.TimeOut = (Int32)sem.ImmediatelyBeforeAfter == (Int32)ImmediatelyBeforeAfterEnum.Immediately ? TimeSpan.Zero
                                       : sem.ImmediatelyBeforeAfter == ImmediatelyBeforeAfterEnum.Before ? -sem.TimeOut : sem.TimeOut;

                        //Starý escalace odebereme a nově přidané přidáme
                        if (se.SlaEscalationUsers != null)
                        {
                            se.SlaEscalationUsers.Clear();
                        }
                        // The user list is fully replaced and not merged. The pseudo-user tokens
                        // again become the two flags.
                        se.SlaEscalationUsers = sem.EscalateToUsers
                                      .Where(y => !y.StartsWith("%"))
                                      .Select(y => new SlaEscalationUser()
                                      {
                                          UserProviderKey = y
                                      })
                                      .ToList();
                        se.EscalateTicketSolver = sem.EscalateToUsers.Contains("%SOLVER%");
                        se.EscalateTicketManager = sem.EscalateToUsers.Contains("%MANAGER%");

                        // When the moment moves later, for example from -1h to +30m, the ticket
                        // escalation records linked to it are cleared. Moving it earlier or
                        // leaving it unchanged keeps them.
                        if (se.TimeOut > isLower && se.TicketSlaEscalations != null)
                        {
                            se.TicketSlaEscalations.Clear();
                        }
                    }

                    _slaService.Update(sla);

                    SharedStuff.ShowMessage(this, ControllerResources.SLAsController.SlaSaved, MessageType.Success);
                    // The redirect reloads the draft from the saved SLA through GET Edit.
                    return RedirectToAction("Edit", new { id = id });

                }
            }
            // Failed validation re-renders the view with the dropdowns rebuilt and the goals taken
            // from the session draft.
            FillSlaModel(ref model);
            model.Goals = modelSession.Goals;
            return View(model);
        }

        /// <summary>
        /// Deletes by id through the service and does not touch the session draft.
        /// </summary>
        [HttpPost]
        public ActionResult Delete(Int32 id)
        {
            _slaService.Delete(id);
            SharedStuff.ShowMessage(this, ControllerResources.SLAsController.SlaDeleted, MessageType.Success);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Picks the conditions to show for a goal. Pending conditions in TempData for the same
        /// index come first. Index -1 means a new goal, which gets empty lists. Otherwise the
        /// session goal's conditions are used, and an index out of range throws.
        /// </summary>
        public PartialViewResult PartialGoalConditions(Int32 index)
        {
            if (!CheckSession())
                return null;

            SlaGoalConditionsModel model = null;
            // Reading TempData through the indexer marks the entry for removal at the end of this
            // request, following the usual MVC TempData rules.
            var tempGoal = TempData["SlaGoalConditionsModel_Temp"] as Tuple<Int32, SlaGoalConditionsModel>;
            if (tempGoal != null && tempGoal.Item1 == index)
            {
                model = tempGoal.Item2;
            }
            else
            {
                if (index == -1)
                {
                    model = new SlaGoalConditionsModel()
                    {
                        Conjunction = new List<SlaGoalFilterRow>(),
                        Disjunction = new List<SlaGoalFilterRow>()
                    };
                }
                else
                {
                    var sessionModel = LoadSession();
                    model = sessionModel.Goals[index].Conditions;
                }
            }

            return PartialView("_GoalConditions", model);
        }

        /// <summary>
        /// Discards the pending conditions, so the next PartialGoalConditions call reads from
        /// session again.
        /// </summary>
        [HttpPost]
        public JsonResult RemoveTempSlaGoalConditions()
        {
            TempData.Remove("SlaGoalConditionsModel_Temp");
            return Json("OK");
        }

        /// <summary>
        /// Turns filter rows into condition entities. AND rows come first, then OR rows, sharing
        /// one running index: two AND rows and one OR row get 0, 1 and 2. A row that fails is left
        /// out but still uses up its index, so gaps can appear. The error keeps the message from
        /// the last failing row.
        /// </summary>
        public List<SlaGoalCondition> GetConditions(SlaGoalConditionsModel model, out Boolean valid, out String error)
        {
            error = String.Empty;
            valid = true;
            var list = new List<SlaGoalCondition>();
            Boolean fail;

            Int32 index = 0;
            if (model.Conjunction != null)
            {
                foreach (var item in model.Conjunction)
                {
                    var cond = GetSlaGoalConditionFromFilterRow(item, index++, true, out fail);
                    if (fail)
                    {
                        valid = false;
                        error = "One of the conjuction conditions is not well formatted.";
                    }
                    else
                    {
                        list.Add(cond);
                    }
                }
            }
            if (model.Disjunction != null)
            {
                foreach (var item in model.Disjunction)
                {
                    var cond = GetSlaGoalConditionFromFilterRow(item, index++, false, out fail);
                    if (fail)
                    {
                        valid = false;
                        error = "One of the disjunction conditions is not well formatted.";
                    }
                    else
                    {
                        list.Add(cond);
                    }
                }
            }
            return list;
        }


        /// <summary>
        /// Builds one condition from a filter row. PriorityId and CategoryId are copied whatever
        /// the field is. Client and operator fields keep a text value; every other field needs an
        /// integer. In both cases a value that exactly matches a special-value name is stored as
        /// SpecialValue instead.
        /// </summary>
        private SlaGoalCondition GetSlaGoalConditionFromFilterRow(SlaGoalFilterRow fr, Int32 index, Boolean IsAND, out Boolean error)
        {
            error = false;

            TicketConditionSpecialValueEnum special;

            var item = new SlaGoalCondition();
            item.IsAND = IsAND;
            item.Index = index;
            item.ConditionField = (SlaGoalConditionFieldEnum)Convert.ToInt32(fr.FilterColumn);
            item.ConditionOperator = (SlaGoalConditionOperatorEnum)fr.FilterOperator;

            item.PriorityId = fr.PriorityId;
            item.CategoryId = fr.CategoryId;


            switch ((SlaGoalConditionFieldEnum)fr.FilterColumn)
            {
                case SlaGoalConditionFieldEnum.TicketClient:
                case SlaGoalConditionFieldEnum.TicketOperator:
                    item.StringValue = null;
                    item.SpecialValue = null;
                    if (IsSpecialValue(fr.FilterStringValue, out special))
                    {
                        item.SpecialValue = special;
                    }
                    else
                    {
                        item.StringValue = fr.FilterStringValue;
                    }
                    break;
                default:
                    item.IntValue = null;
                    item.SpecialValue = null;
                    if (IsSpecialValue(fr.FilterStringValue, out special))
                    {
                        item.SpecialValue = special;
                    }
                    else
                    {
                        // A null value leaves IntValue null without an error. "12" gives IntValue
                        // 12, while "abc", which matches no special-value name, sets error.
                        var i = 0;
                        if (fr.FilterStringValue != null)
                        {
                            if (Int32.TryParse(fr.FilterStringValue, out i))
                            {
                                item.IntValue = i;
                            }
                            else
                            {
                                error = true;
                            }
                        }
                    }
                    break;
            }
            return item;
        }
        /// <summary>
        /// Compares against the enum member names, case-sensitively. A null value matches nothing,
        /// and e stays at its default when the result is false.
        /// </summary>
        private Boolean IsSpecialValue(String value, out TicketConditionSpecialValueEnum e)
        {
            e = default;
            foreach (TicketConditionSpecialValueEnum suit in Enum.GetValues(typeof(TicketConditionSpecialValueEnum)))
            {
                if (suit.ToString() == value)
                {
                    e = suit;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Inverse of GetConditions. Rows are split by IsAND and renumbered from 0 within each
        /// list, in the order the conditions are passed in; the stored Index is not used for
        /// sorting. Special values come back as enum names so IsSpecialValue can recognise them
        /// again.
        /// </summary>
        private SlaGoalConditionsModel ConvertConditionsFromDbModel(List<SlaGoalCondition> conditions)
        {
            var model = new SlaGoalConditionsModel();
            model.Conjunction = new List<SlaGoalFilterRow>();
            model.Disjunction = new List<SlaGoalFilterRow>();

            var indConj = 0;
            var indDisj = 0;
            foreach (var item in conditions)
            {
                var sgf = new SlaGoalFilterRow();
                sgf.FilterColumn = (Int32)item.ConditionField;
                sgf.FilterOperator = (Int32)item.ConditionOperator;
                // Priority and category ids are carried back only for their own fields, so other
                // fields come back with these set to null.
                sgf.PriorityId = (item.ConditionField== SlaGoalConditionFieldEnum.Priority)  ? item.PriorityId : null;
                sgf.CategoryId = (item.ConditionField == SlaGoalConditionFieldEnum.Category) ?  item.CategoryId : null;
                switch (item.ConditionField)
                {
                    case SlaGoalConditionFieldEnum.TicketClient:
                    case SlaGoalConditionFieldEnum.TicketOperator:
                        if (item.SpecialValue != null)
                        {
                            sgf.FilterStringValue = item.SpecialValue.Value.ToString();
                        }
                        else
                        {
                            sgf.FilterStringValue = item.StringValue;
                        }
                        break;
                    default:
                        if (item.SpecialValue != null)
                        {
                            sgf.FilterStringValue = item.SpecialValue.Value.ToString();
                        }
                        else
                        {
                            sgf.FilterStringValue = item.IntValue?.ToString();
                        }
                        break;
                }
                if (item.IsAND)
                {
                    sgf.RowType = "Conjunction";
                    sgf.index = indConj++;
                    model.Conjunction.Add(sgf);
                }
                else
                {
                    sgf.RowType = "Disjunction";
                    sgf.index = indDisj++;
                    model.Disjunction.Add(sgf);
                }
            }

            return model;
        }

        /// <summary>
        /// Field choices for the conditions editor, looked up for the current user's provider key.
        /// Allowed over GET.
        /// </summary>
        public JsonResult GetConditionsFieldValues()
        {
            var user = MembershipR.GetUser();

            return Json(SlaDataSource.GetFieldValues(null, null, null, user.UserProviderKey), JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Operators valid for the given field id.
        /// </summary>
        public JsonResult GetConditionsOperatorValues(Int32 RuleId)
        {
            return Json(SlaDataSource.GetFieldOperatorValues(RuleId), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Always answers with a dropdown. For priority and category fields the chosen entity, when
        /// an id is given, is loaded and passed so that its values are returned.
        /// </summary>
        public JsonResult GetConditionsEnumeratorOrDataType(Requestor.Domain.Model.Enumerations.SlaGoalConditionFieldEnum ruleId, Int32? priorityId, Int32? categoryId)
        {
            switch (ruleId)
            {
                case Requestor.Domain.Model.Enumerations.SlaGoalConditionFieldEnum.Priority:
                    var p = priorityId.HasValue ? _priorityService.Get(priorityId.Value) : null;
                    return Json(new { type = "dropdown", dropdown = SlaDataSource.GetFieldValuesById(ruleId, p, null) }, JsonRequestBehavior.AllowGet);
                case Requestor.Domain.Model.Enumerations.SlaGoalConditionFieldEnum.Category:
                    var c = categoryId.HasValue ? _categoryService.GetCategory(categoryId.Value) : null;
                    return Json(new { type = "dropdown", dropdown = SlaDataSource.GetFieldValuesById(ruleId, null, c) }, JsonRequestBehavior.AllowGet);
                default:
                    return Json(new { type = "dropdown", dropdown = SlaDataSource.GetFieldValuesById(ruleId, null, null) }, JsonRequestBehavior.AllowGet);

            }
        }

        /// <summary>
        /// Appends an escalation to the draft. Unlike the goal actions, it returns false when there
        /// is no session or no user list.
        /// </summary>
        [HttpPost]
        public JsonResult AddEscalation(
            ImmediatelyBeforeAfterEnum immediatelyBeforeAfter,
            String timeout,
            List<String> users)
        {
            if (!CheckSession() || users == null)
                return Json(false);

            TimeSpan? timeoutTimeSpan = null;
            // Immediately skips parsing. A missing timeout, a zero timeout and Immediately all end
            // up as the one-hour default, and the POST still stores Immediately as zero.
            if (!String.IsNullOrWhiteSpace(timeout) &&
                    immediatelyBeforeAfter != ImmediatelyBeforeAfterEnum.Immediately)
            {
                TimeSpan r1;
                if (DateTimeUtils.TryParseDuration(timeout, out r1))
                {
                    timeoutTimeSpan = r1.Ticks > 0 ? r1 : (TimeSpan?)null;
                }
                else
                {
                    return Json(new { result = false, error = "The Escalation time has wrong format." });
                }
            }

            var model = LoadSession();
            model.Escalations.Add(new SlaEscalationModel()
            {
                ImmediatelyBeforeAfter = immediatelyBeforeAfter,
                TimeOut = timeoutTimeSpan != null ? timeoutTimeSpan.Value : new TimeSpan(1, 0, 0),
                EscalateToUsers = users
            });
            SaveSession(model);

            return Json(true);
        }

        /// <summary>
        /// Redraws the escalations table from the session draft.
        /// </summary>
        public PartialViewResult PartialTableOfEscalations()
        {
            if (!CheckSession())
                return null;

            var model = LoadSession();

            return PartialView("_TableOfEscalations", model);
        }

        /// <summary>
        /// Removes by position in the draft. An index out of range throws from RemoveAt.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteEscalation(Int32 index)
        {
            if (!CheckSession())
                return null;

            var model = LoadSession();
            model.Escalations.RemoveAt(index);
            SaveSession(model);

            return Json("OK");
        }

        /// <summary>
        /// Replaces the whole entry at the index. The slaEscalationId sent by the client keeps the
        /// link to the stored row, so POST Edit updates that row; sending null makes it new, and
        /// the old row is then deleted.
        /// </summary>
        [HttpPost]
        public JsonResult SaveEscalation(
            Int32 index,
            Int32? slaEscalationId,
            ImmediatelyBeforeAfterEnum immediatelyBeforeAfter,
            String timeout,
            List<String> users)
        {
            if (!CheckSession() || users == null)
                return Json(false);

            TimeSpan? timeoutTimeSpan = null;
            if (!String.IsNullOrWhiteSpace(timeout) &&
                    immediatelyBeforeAfter != ImmediatelyBeforeAfterEnum.Immediately)
            {
                TimeSpan r1;
                if (DateTimeUtils.TryParseDuration(timeout, out r1))
                {
                    timeoutTimeSpan = r1.Ticks > 0 ? r1 : (TimeSpan?)null;
                }
                else
                {
                    return Json(new { result = false, error = "The Escalation time has wrong format." });
                }
            }

            var model = LoadSession();
            model.Escalations[index] = new SlaEscalationModel()
            {
                SlaEscalationId = slaEscalationId,
                ImmediatelyBeforeAfter = immediatelyBeforeAfter,
                TimeOut = timeoutTimeSpan != null ? timeoutTimeSpan.Value : new TimeSpan(1, 0, 0),
                EscalateToUsers = users
            };
            SaveSession(model);

            return Json(true);
        }

        /// <summary>
        /// Runs the escalation scheduler within this request and shows how many items it returned
        /// and how long the run took.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult RunEscalations()
        {

            // The wall time is measured in UTC around the synchronous Run call.
            var start = DateTime.UtcNow;
            ViewBag.Count = SlaEscalationScheduler.Run().ToString();
            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - start).ToString();


            return View();
        }
    }

}
