/*
 * Lets operators and administrators list, create, edit and delete recurring ticket schedulers, and
 * serves the AJAX pieces the scheduler form reloads. Edit and the GET New action build a
 * TicketSchedulerModel, fill its shared drop-down data through FillModel, and render the same
 * "New" view. The form posts back to the POST New action, which validates the rules for the chosen
 * repeat type and end type and then inserts or updates based on whether the model carries an Id.
 * PartialRepeat, ReloadUser, ReloadService and ReloadPriorities return the fragments and JSON
 * lists the form swaps in as the user changes repeat type, user storage, ticket type, service or
 * company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Every action, including the JSON and partial-view endpoints, requires the Operator or
    /// Administrator role.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class TicketSchedulerManagerController : Controller
    {
        private readonly ITicketSchedulerService _ticketSchedulerService;
        private readonly IPriorityService _priorityService;
        private readonly IServiceService _serviceService;
        private readonly ICustomerService _customerService;

        /// <summary>
        /// All four services are injected once, and every action reads from them. The submitter and
        /// current user are looked up through the static MembershipR rather than an injected
        /// service.
        /// </summary>
        public TicketSchedulerManagerController(ITicketSchedulerService ticketSchedulerService,
            IServiceService serviceService, IPriorityService priorityService, ICustomerService customerService)
        {
            _ticketSchedulerService = ticketSchedulerService;
            _serviceService = serviceService;
            _priorityService = priorityService;
            _customerService = customerService;
        }

        public ActionResult Index()
        {
            return View(_ticketSchedulerService.AllSchedulers());
        }

        /// <summary>
        /// Loads an existing scheduler and copies each stored field back into form shape. It reuses
        /// the "New" view, so saving posts to the POST New action, which updates because the model
        /// now has a non-zero Id.
        /// </summary>
        public ActionResult Edit(int id)
        {
            var item = _ticketSchedulerService.Get(id);
            var model = new TicketSchedulerModel();

            // The stored submitter may no longer resolve to a user. In that case member is null,
            // SubmitterCustomerId stays null, and the Submitters list is not pre-filled.
            var member = MembershipR.GetUserByUserProviderKey(item.SubmitterKey);

            FillModel(ref model);
            model.Edit = true;
            model.Submitter = member;
            model.SubmitterCustomerId = member != null ? _customerService.GetCustomerForUser(member.UserProviderKey)?.Id : null;
            model.EndDate = item.EndDate;
            // Enum values are cast to int because the model holds the selections as integers bound
            // to form controls. The POST action casts them back.
            model.SelectedRepeat = (int)item.Type;
            model.EndType = (int)item.EndType;
            model.MonthType = (int)item.MonthType;
            model.Name = item.Name;
            model.RepeatEvery = item.RepeatEvery;
            model.RunAt = item.RunAt;
            model.SelectedDaysOfWeek = item.DaysOfWeek;
            model.SelectedDaysInMonth = item.DaysInMonth;
            model.SelectedMonths = item.Months;
            model.SelectedNthDaysOfWeekInMonth = item.NthDaysOfWeekInMonth;
            model.StartDate = item.StartDate;
            model.TimeZone = item.TimeZone;
            model.SolverKey = item.SolverKey;
            model.SubmitterKey = item.SubmitterKey;
            // Seeds the AJAX user picker with the current submitter so it shows a selection before
            // the user searches.
            if (member != null)
            {
                model.Submitters = new List<UsersAjaxSelect2SelectListItem>()
                {
                    (new UsersAjaxSelect2SelectListItem(member)),
                };
            }

            model.TicketType = (int)item.TicketType;

            model.Subject = item.Subject;
            // The message is set both on the hidden field and on the visible one. On save, only
            // MessageHidden is written back to the entity.
            model.MessageHidden = item.Message;
            model.Message = item.Message;
            model.CompanyId = item.CustomerId;
            // Term is stored as a number of seconds. For example, 5400 becomes
            // TimeSpan.FromSeconds(5400), which is 1.5 hours, and is then rendered as text for the
            // input.
            if (item.Term.HasValue)
            {
                model.Term = StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(item.Term.Value), true);
            }

            // The service list depends on the submitter, on whether that submitter is an operator
            // (false when the user can't be resolved), and on the ticket type. This matches what
            // ReloadService returns when those inputs change on the page.
            model.AllServices = _serviceService.GetServicesForSubmitter(model.SubmitterKey, member?.IsOperator ?? false, item.TicketType)
                .Select(sl => new SelectListItem() { Value = sl.Id.ToString(), Text = sl.Name })
                .ToList();

            model.Priorities = item.TicketSchedulerPriorities.Select(sl => new PriorityTicketSchedulerModel()
                {
                    Id = sl.PriorityId,
                    PriorityImpact = sl.PriorityImpactId,
                    PriorityUrgency = sl.PriorityUrgencyId,
                    PriorityValue = sl.PriorityValueId,
                })
                .ToList();

            if (item.ServiceId != null)
            {
                model.SelectedService = item.ServiceId.Value;
            }

            return View("New", model);
        }

        /// <summary>
        /// Starts a blank scheduler with the configured default time zone and makes the current
        /// user the submitter, along with that user's customer if one exists.
        /// </summary>
        public ActionResult New()
        {
            var model = GetModel();
            FillModel(ref model);

            var user = MembershipR.GetUser();
            model.Submitter = user;
            model.SubmitterCustomerId = _customerService.GetCustomerForUser(user.UserProviderKey)?.Id;
            model.SubmitterKey = user.UserProviderKey;

            return View(model);
        }

        /// <summary>
        /// Returns the repeat-settings fragment for the selected repeat type. Any id outside the
        /// four known types falls back to the daily fragment.
        /// </summary>
        public PartialViewResult PartialRepeat(int id)
        {
            var model = GetModel();

            switch (id)
            {
                case (int) TicketSchedulerTypeEnum.Daily:
                    return PartialView("_Daily", model);
                case (int)TicketSchedulerTypeEnum.Weekly:
                    return PartialView("_Weekly", model);
                case (int)TicketSchedulerTypeEnum.Monthly:
                    return PartialView("_Monthly", model);
                case (int)TicketSchedulerTypeEnum.Once:
                    return PartialView("_Once", model);
                    default: return PartialView("_Daily", model);
            }
        }

        /// <summary>
        /// Handles both create and edit. Every failed rule adds a ModelState error keyed to its
        /// form field, and nothing is saved unless all checks pass, in which case it redirects to
        /// the list.
        /// </summary>
        [HttpPost]
        public ActionResult New(TicketSchedulerModel model)
        {
            // FillModel runs first so the re-rendered view still has its company list and radio
            // flag when validation fails.
            FillModel(ref model);
            var member = MembershipR.GetUserByUserProviderKey(model.SubmitterKey);

            model.Submitter = member;

            // Term
            TimeSpan? term = null;

            // An empty Term is allowed and means no term. A non-empty Term that
            // DateTimeUtils.TryParseDuration rejects is a validation error, and term then stays
            // null.
            if (!String.IsNullOrEmpty(model.Term))
            {
                var tempTerm = new TimeSpan();
                if (!DateTimeUtils.TryParseDuration(model.Term, out tempTerm))
                {
                    ModelState.AddModelError("Term", ControllerResources.TicketSchedulerManagerController.TermIsNotInValidFormat);
                }
                else
                {
                    term = tempTerm;
                }
            }

            // Frequency

            if (model.SelectedRepeat == (int)TicketSchedulerTypeEnum.Daily)
            {
                // A daily repeat interval is required and may be at most 365.
                if (model.RepeatEvery == null)
                {
                    ModelState.AddModelError("RepeatEvery", ControllerResources.TicketSchedulerManagerController.YouMustEnterAValue);
                }
                else if (model.RepeatEvery.Value > 365)
                {
                    ModelState.AddModelError("RepeatEvery", ControllerResources.TicketSchedulerManagerController.TheValueMustBeLowerThan366);
                }
            }

            // A weekly repeat needs an interval of at most 52 and at least one weekday.
            if (model.SelectedRepeat == (int)TicketSchedulerTypeEnum.Weekly)
            {
                if (model.RepeatEvery == null)
                {
                    ModelState.AddModelError("RepeatEvery", ControllerResources.TicketSchedulerManagerController.YouMustEnterAValue);
                }

                else if (model.RepeatEvery.Value > 52)
                {
                    ModelState.AddModelError("RepeatEvery", ControllerResources.TicketSchedulerManagerController.TheValueMustBeLowerThan53);
                }

                if (model.SelectedDaysOfWeek == null || model.SelectedDaysOfWeek.Count == 0)
                {
                    ModelState.AddModelError("SelectedDays", ControllerResources.TicketSchedulerManagerController.YouMustSelectOneDay);
                }
            }

            // A monthly repeat needs at least one month. Depending on MonthType, it also needs
            // either specific days of the month, or weekdays plus which occurrences of them in the
            // month.
            if (model.SelectedRepeat == (int)TicketSchedulerTypeEnum.Monthly)
            {
                // Months
                if (model.SelectedMonths == null || model.SelectedMonths.Count == 0)
                {
                    ModelState.AddModelError("SelectedMonths", ControllerResources.TicketSchedulerManagerController.YouMustSelectOneMonth);
                }

                if (model.MonthType == (int)TicketSchedulerMonthTypeEnum.Days)
                {
                    // day or days
                    if (model.SelectedDaysInMonth == null || model.SelectedDaysInMonth.Count == 0)
                    {
                        ModelState.AddModelError("SelectedDaysCount", ControllerResources.TicketSchedulerManagerController.YouMustSelectOneDay);
                    }

                    // Checks that at least one selected day can occur in at least one selected
                    // month. The loop stops at the first month that has a possible day. For a
                    // month other than February, a day counts if it is 32 or at most 29. For
                    // February, it counts if it is 32 or at most DaysInMonth(2015, 2), which is
                    // 28.
                    if (model.SelectedMonths != null && model.SelectedDaysInMonth != null)
                    {
                        bool any = false;
                        foreach (var selectedMonth in model.SelectedMonths)
                        {
                            if (selectedMonth != 2)
                                any = model.SelectedDaysInMonth.Any(an => (an == 32) || ((an <= 29) && (an != 32)));
                            else
                            {
                                var countDay = DateTime.DaysInMonth(2015, (int)selectedMonth);
                                any = model.SelectedDaysInMonth.Any(an => (an == 32) || ((an <= countDay) && (an != 32)));
                            }

                            // Example: with days {29} and months {2}, 29 exceeds 28, so any stays
                            // false and the error is added. With months {2, 3}, March accepts 29
                            // and the loop breaks with any true.
                            if (any) break;
                        }

                        if (!any)
                        {
                            ModelState.AddModelError("SelectedDaysCount", ControllerResources.TicketSchedulerManagerController.ThatDayWillNeverCome);
                        }
                    }
                }
                else
                {
                    // weeks and days
                    if (model.SelectedDaysOfWeek == null || model.SelectedDaysOfWeek.Count == 0)
                    {
                        ModelState.AddModelError("SelectedDays", ControllerResources.TicketSchedulerManagerController.YouMustSelectOneDay);
                    }
                    if (model.SelectedNthDaysOfWeekInMonth == null || model.SelectedNthDaysOfWeekInMonth.Count == 0)
                    {
                        ModelState.AddModelError("SelectedWeeks", ControllerResources.TicketSchedulerManagerController.YouMustSelectOneWeek);
                    }
                }
            }

            // End type
            if (model.EndType == (int)TicketSchedulerEndTypeEnum.On)
            {
                if (model.EndDate == null)
                {
                    ModelState.AddModelError("EndDate", ControllerResources.TicketSchedulerManagerController.YouMustSelectDate);
                }

                else if (model.EndDate.Value <= model.StartDate)
                {
                    ModelState.AddModelError("EndDate", ControllerResources.TicketSchedulerManagerController.DateEndMustBeGreaterThanDateStart);
                }
            }

            if (ModelState.IsValid)
            {
                // An Id of 0 means a new scheduler; any other Id is loaded and overwritten field
                // by field.
                if (model.Id == 0)
                {
                    _ticketSchedulerService.Insert(new TicketScheduler()
                    {
                        DaysOfWeek = model.SelectedDaysOfWeek,
                        DaysInMonth = model.SelectedDaysInMonth,
                        EndDate = model.EndDate,
                        EndType = (TicketSchedulerEndTypeEnum)model.EndType,
                        Months = model.SelectedMonths,
                        MonthType = (TicketSchedulerMonthTypeEnum)model.MonthType,
                        Name = model.Name,
                        RepeatEvery = model.RepeatEvery,
                        RunAt = model.RunAt,
                        StartDate = model.StartDate,
                        TimeZone = model.TimeZone,
                        Type = (TicketSchedulerTypeEnum)model.SelectedRepeat,
                        NthDaysOfWeekInMonth = model.SelectedNthDaysOfWeekInMonth,
                        ServiceId = model.SelectedService,
                        SolverKey = model.SolverKey,
                        SubmitterKey = model.SubmitterKey,
                        TicketType = (TicketTypeEnum)model.TicketType,
                        Subject = model.Subject,
                        Message = model.MessageHidden,
                        CustomerId = model.CompanyId,
                        Term = (term != null && !String.IsNullOrEmpty(model.Term)) ? Convert.ToInt64(term.Value.TotalSeconds) : (long?)null,

                        TicketSchedulerPriorities = model.Priorities?.Select(sl => new TicketSchedulerPriority()
                            {
                                PriorityId = sl.Id,
                                PriorityImpactId = sl.PriorityImpact,
                                PriorityUrgencyId = sl.PriorityUrgency,
                                PriorityValueId = sl.PriorityValue,
                            })
                            .ToList(),
                    });
                }
                else
                {
                    // Updating loads the tracked entity and assigns every editable field from the
                    // posted model, so fields left blank in the form are cleared rather than kept.
                    var scheduler = _ticketSchedulerService.Get(model.Id);
                    scheduler.DaysOfWeek = model.SelectedDaysOfWeek;
                    scheduler.DaysInMonth = model.SelectedDaysInMonth;
                    scheduler.EndDate = model.EndDate;
                    scheduler.EndType = (TicketSchedulerEndTypeEnum)model.EndType;
                    scheduler.Months = model.SelectedMonths;
                    scheduler.MonthType = (TicketSchedulerMonthTypeEnum)model.MonthType;
                    scheduler.Name = model.Name;
                    scheduler.RepeatEvery = model.RepeatEvery;
                    scheduler.RunAt = model.RunAt;
                    scheduler.StartDate = model.StartDate;
                    scheduler.TimeZone = model.TimeZone;
                    scheduler.Type = (TicketSchedulerTypeEnum)model.SelectedRepeat;
                    scheduler.NthDaysOfWeekInMonth = model.SelectedNthDaysOfWeekInMonth;
                    scheduler.ServiceId = model.SelectedService;
                    scheduler.SolverKey = model.SolverKey;
                    scheduler.SubmitterKey = model.SubmitterKey;
                    scheduler.TicketType = (TicketTypeEnum)model.TicketType;
                    scheduler.Subject = model.Subject;
                    scheduler.Message = model.MessageHidden;
                    scheduler.CustomerId = model.CompanyId;

                    // Same rule as on insert: a term that is blank or failed to parse clears the
                    // stored term.
                    if (!String.IsNullOrEmpty(model.Term) && term != null)
                    {
                        scheduler.Term = Convert.ToInt64(term.Value.TotalSeconds);
                    }
                    else
                    {
                        scheduler.Term = null;
                    }

                    // On update, the priorities go to Update as a separate list, each row tagged
                    // with this scheduler's Id, instead of being set on the entity.
                    _ticketSchedulerService.Update(scheduler, model.Priorities?.Select(sl => new TicketSchedulerPriority()
                        {
                            TicketSchedulerId = scheduler.Id,
                            PriorityId = sl.Id,
                            PriorityImpactId = sl.PriorityImpact,
                            PriorityUrgencyId = sl.PriorityUrgency,
                            PriorityValueId = sl.PriorityValue,
                        })
                        .ToList());
                }

                return RedirectToAction("Index");
            }

            return View(model);
        }

        /// <summary>
        /// Fills the data every scheduler form needs regardless of mode: the company drop-down and
        /// the VisitRadio flag. VisitRadio is true only when the Active Directory/LDAP module is
        /// active and the SQL module is not.
        /// </summary>
        private void FillModel(ref TicketSchedulerModel model)
        {
            model.VisitRadio = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active &&
                !RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active;

            model.Companies = _customerService.GetAllAsQueryable()
                .Select(sl => new SelectListItem
                {
                    Text = sl.Name,
                    Value = sl.Id.ToString(),
                })
                .ToList();

            // Puts a placeholder with an empty value at the top of the company list, ahead of the
            // real customers.
            model.Companies.Insert(0, new SelectListItem
            {
                Text = "---- bez společnosti ----",
                Value = "",
            });
        }

        /// <summary>
        /// Creates a new model with only the configured default time zone set. New and
        /// PartialRepeat both start from it.
        /// </summary>
        private TicketSchedulerModel GetModel()
        {
            var model = new TicketSchedulerModel()
            {
                TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone,
            };

            return model;
        }

        /// <summary>
        /// Deleting requires a POST with a valid anti-forgery token, then returns to the list.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            _ticketSchedulerService.Delete(id);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Returns the cached users of the chosen account storage as value/text pairs keyed by
        /// provider key. The text is the user's last-name-first full name with their highest role's
        /// abbreviation in parentheses, or "-" when the user has no role.
        /// </summary>
        [HttpPost]
        public JsonResult ReloadUser(int userStorage)
        {
            var membersRaw = MembershipR.GetAllCachedUsers((UserAccountStorageEnum)userStorage);

            var members = membersRaw.Select(sl => new SelectListItem
            {
                Value = sl.UserProviderKey,
                Text = String.Format("{0} ({1})", sl.FullName_LastNameFirst,
                    sl.HighestRole == null ? "-" : RolesR.RoleEnum2Abbrev((RolesEnum)sl.HighestRole)),
            }).ToList();

            return Json(members);
        }

        /// <summary>
        /// The operator flag comes from the named submitter only if the caller is an operator and
        /// passed a key. Otherwise it comes from the calling user. The submitterKey argument itself
        /// is always forwarded to GetServicesForSubmitter.
        /// </summary>
        [HttpPost]
        public JsonResult ReloadService(string submitterKey, TicketTypeEnum type)
        {
            var thisUser = MembershipR.GetUser();
            var member = (!String.IsNullOrEmpty(submitterKey) && thisUser.IsOperator) ? MembershipR.GetUserByUserProviderKey(submitterKey) : thisUser;

            var services = _serviceService.GetServicesForSubmitter(submitterKey, member.IsOperator, type)
                .Select(sl => new
                {
                    Value = sl.Id.ToString(),
                    Text = sl.Name,
                });

            return Json(services);
        }

        /// <summary>
        /// Renders the priorities for this ticket type, service, submitter and optional company,
        /// always as an automatic-ticket source, into the partial the form swaps in.
        /// </summary>
        public PartialViewResult ReloadPriorities(TicketTypeEnum type, int serviceId, string submitterKey, int? companyId)
        {
            var model = _priorityService.GetPriorities(type, TicketSourceEnum.AutoTicket, serviceId,
                submitterKey, companyId);

            return PartialView("_Priorities", model);
        }
    }
}
