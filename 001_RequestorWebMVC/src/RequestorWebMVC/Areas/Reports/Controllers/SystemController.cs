/*
 * Serves the three system reports. Each report has a GET that fills the form's select lists and a
 * POST that renders a partial from a shared data builder. It also has a SaveModel POST that stores
 * the form in Session, and a File GET that reads the stored form back and returns a PDF or CSV
 * export. SaveModel must come before File in the same session: otherwise System1File and
 * System2File redirect to the form, and System3File exports with an empty model. Timespans are
 * "from - until" strings in the user's time zone, converted to a UTC range that ends at the start
 * of the day after until.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Reports.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    /// <summary>
    /// The system reports, for 010's views of the area (System/Index, _System1) and the
    /// report models and exports beside them: the list of reports and the summary of tickets (by
    /// ticket type, service and state), shown and exported to PDF or CSV.
    /// </summary>
    [ExtendedAuthorize]
    [RequestorModuleAuthorize]
    public class SystemController : Controller
    {
        /// <summary>
        /// One Session key per report, so a saved form of one report never replaces another's.
        /// </summary>
        private const string System1SessionModel = "System1Model";
        private const string System2SessionModel = "System2Model";
        private const string System3SessionModel = "System3Model";

        private readonly ITicketService _ticketService;
        private readonly IReportService _reportService;
        private readonly IServiceService _serviceService;
        private readonly ISatisfactionService _satisfactionService;

        public SystemController(ITicketService ticketService, IReportService reportService, IServiceService serviceService, ISatisfactionService satisfactionService)
        {
            _ticketService = ticketService;
            _reportService = reportService;
            _serviceService = serviceService;
            _satisfactionService = satisfactionService;
        }

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Shows the empty form, listing the users who can be chosen as solvers.
        /// </summary>
        public ActionResult System1()
        {
            var model = new System1Model();
            model.Users = Operators();
            return View(model);
        }

        /// <summary>
        /// Takes the cached users who are operators, super operators or administrators, sorted by
        /// display text. Each item's value is the user provider key that System1Result and
        /// System3Data match against the ticket's solver key.
        /// </summary>
        private static List<SelectListItem> Operators()
        {
            return MembershipR.GetAllCachedUsers().Where(wh => wh.IsOperator || wh.IsSuperOperator || wh.IsAdministrator)
                .OrderBy(or => or.FullName_FirstAndLastAndUserName)
                .Select(sl => new SelectListItem { Text = sl.FullName_FirstAndLastAndUserName, Value = sl.UserProviderKey }).ToList();
        }

        [HttpPost]
        public PartialViewResult System1(System1Model model)
        {
            // Uses the same builder as System1File, so the page and the export show the same
            // counts for the same form.
            return PartialView("_System1", System1Result(model));
        }

        /// <summary>
        /// The export's page posts its form here first (the file type and ticket type chosen), then
        /// asks System1File for the file.
        /// </summary>
        [HttpPost]
        public JsonResult System1SaveModel(System1Model model)
        {
            // Stores the whole bound form; each post replaces the previous one.
            Session[System1SessionModel] = model;
            return Json(true);
        }

        public ActionResult System1File()
        {
            // The as cast gives null when nothing was saved, when the session was lost or when the
            // entry has another type; each of these sends the user back to the form.
            var model = Session[System1SessionModel] as System1Model;
            if (model == null)
            {
                return RedirectToAction("System1");
            }

            // An export covers a single ticket type, model.Type. The form is rebuilt with only
            // that type selected, so System1Result returns one group, and SelectMany flattens its
            // rows.
            var type = (TicketTypeEnum)model.Type;
            var data = System1Result(new System1Model { UsersProviderKeys = model.UsersProviderKeys, SelectedTicketTypes = new List<int> { model.Type }, Timespan = model.Timespan })
                .DataForTickets.SelectMany(sl => sl.Data).ToList();
            // A key with no matching user gives a null name in the list rather than being dropped.
            var userNames = (model.UsersProviderKeys ?? new List<string>()).Select(sl => MembershipR.GetUserByUserProviderKey(sl)?.FullName_FirstAndLastAndUserName).ToList();
            // Uses the enum's name, for example "System1_Incident", with the extension added
            // below.
            var fileName = "System1_" + type;

            // Only the exact, lower-case "pdf" gives a PDF; any other value, including null, gives
            // a CSV.
            if (model.FileType == "pdf")
            {
                return new PdfSystem1ReportExportActionResult(userNames, Languages.GetText(type), model.Timespan, data, fileName + ".pdf");
            }
            return new CsvSystem1ReportExportActionResult(userNames, Languages.GetText(type), model.Timespan, data, fileName + ".csv");
        }

        public ActionResult System2()
        {
            var model = new System2Model();
            model.Users = Operators();
            // Lists the services that are not deleted, sorted by name, with the id as the value.
            model.Services = _serviceService.GetAllServicesNotDeleted().OrderBy(or => or.Name).Select(sl => new SelectListItem { Text = sl.Name, Value = sl.Id.ToString() }).ToList();
            return View(model);
        }

        [HttpPost]
        public PartialViewResult System2(System2Model model)
        {
            // SelectedGroup is cast to System2GroupTypeEnum as posted, without a range check.
            return PartialView("_System2", new System2ResultModel { Data = System2Data(model), GroupType = (System2GroupTypeEnum)model.SelectedGroup });
        }

        [HttpPost]
        public JsonResult System2SaveModel(System2Model model)
        {
            Session[System2SessionModel] = model;
            return Json(true);
        }

        public ActionResult System2File()
        {
            // Same Session rule as System1File: with no saved form, it redirects to the form.
            var model = Session[System2SessionModel] as System2Model;
            if (model == null)
            {
                return RedirectToAction("System2");
            }

            var data = System2Data(model);
            var groupType = (System2GroupTypeEnum)model.SelectedGroup;
            if (model.FileType == "pdf")
            {
                var users = (model.UsersProviderKeys ?? new List<string>()).Select(sl => MembershipR.GetUserByUserProviderKey(sl)?.FullName_FirstAndLastAndUserName).ToList();
                // The names of the chosen services and customers are taken from the returned rows,
                // so a choice that produced no rows is not named in the PDF header.
                var services = data.Where(wh => model.SelectedServices != null && model.SelectedServices.Contains(wh.ServiceId)).Select(sl => sl.ServiceName).Distinct().ToList();
                var customers = data.Where(wh => model.SelectedCustomers != null && model.SelectedCustomers.Contains(wh.CustomerId)).Select(sl => sl.CustomerName).Distinct().ToList();
                return new PdfSystem2ReportExportActionResult(data, groupType, model.Timespan, model.SelectedTicketTypes ?? new List<int>(), users, services, customers, "System2.pdf");
            }
            // The CSV gets only the rows and the grouping, without the filter summary.
            return new CsvSystem2ReportExportActionResult(data, groupType, "System2.csv");
        }

        /// <summary>
        /// The time recorded on the tickets in the period ("from - until", the user's days), of the
        /// chosen users, services, customers and ticket types (all of a kind without a choice).
        /// </summary>
        private List<WorkSheetForTicketResult> System2Data(System2Model model)
        {
            var user = MembershipR.GetUser();
            DateTime? fromUtc = null;
            DateTime? untilUtc = null;
            if (!string.IsNullOrEmpty(model.Timespan))
            {
                // Expects one '-' between the two dates. Each side is parsed with DateTime.Parse
                // under the current culture.
                var range = model.Timespan.Split('-');
                fromUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(range[0]), user.TimeZone);
                // Adding a day makes the bound exclusive at the start of the day after until, in
                // the user's zone. A timespan ending on day D therefore includes all of D.
                untilUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(range[1]).AddDays(1), user.TimeZone);
            }

            // Null selections of users, services and customers are passed on as null; no ticket
            // types gives an empty list.
            return _reportService.WorkSheetForTicket(user.UserProviderKey, model.SelectedSource, fromUtc, untilUtc, model.UsersProviderKeys,
                model.SelectedServices, model.SelectedCustomers, (model.SelectedTicketTypes ?? new List<int>()).Select(sl => (TicketTypeEnum)sl).ToList());
        }

        public ActionResult System3()
        {
            var model = new System3Model();
            // Lists every question returned by the satisfaction service, without sorting.
            model.Questions = _satisfactionService.GetAll().Select(sl => new SelectListItem { Text = sl.Question, Value = sl.Id.ToString() }).ToList();
            model.Operators = Operators();
            model.Services = _serviceService.GetAllServicesNotDeleted().OrderBy(or => or.Name).Select(sl => new SelectListItem { Text = sl.Name, Value = sl.Id.ToString() }).ToList();
            return View(model);
        }

        /// <summary>
        /// The answers to the chosen questions: how many were and weren't given, their average, the
        /// NPS of the NPS questions (0-6, 7-8, 9-10 of ten, as the page's legend has them) and the
        /// CSAT of the CSAT questions (positive from 0.625 up, as SatisfactionService counts it).
        /// </summary>
        [HttpPost]
        public PartialViewResult System3(System3Model model)
        {
            // The answers are loaded once; completed is an in-memory filter that runs again at
            // each use below.
            var answers = System3Data(model);
            var completed = answers.Where(wh => wh.IsCompleted);
            // A completed answer with no value counts as 0 in both the NPS and the CSAT lists.
            var nps = completed.Where(wh => wh.Satisfaction.MetricsType == SatisfactionMetricsEnum.Nps).Select(sl => sl.Value ?? 0).ToList();
            var csat = completed.Where(wh => wh.Satisfaction.MetricsType == SatisfactionMetricsEnum.Csat).Select(sl => sl.Value ?? 0).ToList();
            var questions = answers.Select(sl => sl.Satisfaction).Distinct().ToList();

            // An NPS value is scaled by ten and rounded: 0.6 gives 6, a detractor; 0.8 gives 8, a
            // passive; 0.9 gives 9, a promoter. A CSAT answer of 0.625 or more counts as positive.
            // GroupedPreviousOptions is always empty, and Average is null when there is no
            // completed answer.
            var result = new System3ResultModel
            {
                LoggedUser = MembershipR.GetUser(),
                AllOptions = questions.SelectMany(sl => sl.SatisfactionOptions).ToList(),
                CompletedCount = completed.Count(),
                UncompletedCount = answers.Count(wh => !wh.IsCompleted),
                Average = completed.Any() ? completed.Average(av => av.Value ?? 0) : (double?)null,
                GroupedOptions = completed.GroupBy(gr => new { gr.SatisfactionOptionId, gr.SatisfactionId })
                    .Select(sl => new System3ResultOptionModel { OptionId = sl.Key.SatisfactionOptionId, SatisfactionId = sl.Key.SatisfactionId, Count = sl.Count() }).ToList(),
                GroupedPreviousOptions = new List<System3ResultOptionModel>(),
                SatisfactionAverageNames = questions.Where(wh => wh.MetricsType == SatisfactionMetricsEnum.Average).Select(sl => sl.Question).ToList(),
                SatisfactionNpsNames = questions.Where(wh => wh.MetricsType == SatisfactionMetricsEnum.Nps).Select(sl => sl.Question).ToList(),
                SatisfactionCsatNames = questions.Where(wh => wh.MetricsType == SatisfactionMetricsEnum.Csat).Select(sl => sl.Question).ToList(),
                Nps = new Dictionary<NpsType, int>
                {
                    { NpsType.Detractors, nps.Count(ct => Math.Round(ct * 10) <= 6) },
                    { NpsType.Passives, nps.Count(ct => Math.Round(ct * 10) > 6 && Math.Round(ct * 10) <= 8) },
                    { NpsType.Promotes, nps.Count(ct => Math.Round(ct * 10) > 8) }
                },
                CsatTotal = csat.Count,
                CsatPositive = csat.Count(ct => ct >= 0.625),
                SubmittersProviderKeys = model.SubmittersProviderKeys,
                SelectedServices = model.SelectedServices,
                SelectedCustomers = model.SelectedCustomers,
                SelectedQuestions = model.SelectedQuestions,
                OperatorsProviderKeys = model.OperatorsProviderKeys,
                Timespan = model.Timespan
            };
            // With no NPS answers, the dictionary is emptied, so the view gets no NPS counts
            // instead of three zeros.
            if (!nps.Any())
            {
                result.Nps.Clear();
            }
            return PartialView("_System3", result);
        }

        /// <summary>
        /// The rows of the answers' grid (jqGrid), newest first.
        /// </summary>
        [HttpPost]
        public JsonResult ChartData(JqGridViewModel model)
        {
            // The grid is built from an empty model, so no filter applies: it holds every
            // completed answer, newest by completion time, falling back to creation time. All
            // answers are loaded and then paged in memory.
            var answers = System3Data(new System3Model()).Where(wh => wh.IsCompleted).OrderByDescending(or => or.CompletedUtc ?? or.CreatedUtc).ToList();
            // Pages are 1-based; with 10 rows per page, page 2 skips 10 and takes 10.
            var rows = answers.Skip((model.page - 1) * model.rows).Take(model.rows).Select(sl => new
            {
                Id = sl.TicketId + "_" + sl.SatisfactionId,
                sl.Ticket.Subject,
                TicketREF = sl.TicketId,
                Submitter = sl.UserProviderKey,
                Solver = sl.Ticket.SolverKey,
                Date = (sl.CompletedUtc ?? sl.CreatedUtc).ToString(),
                sl.SatisfactionOptionId,
                Comment = sl.Text
            }).ToList();
            // Pages are rounded up: 25 records at 10 rows give (24) / 10 + 1 = 3 pages. With no
            // records, -1 / 10 truncates to 0, so total is 1. Math.Max keeps a rows value of 0
            // from dividing by zero.
            return Json(new { page = model.page, records = answers.Count, total = (answers.Count - 1) / Math.Max(model.rows, 1) + 1, rows = rows });
        }

        /// <summary>
        /// Deletes the answer of a grid row, whose id is "ticket id_question id" (ChartData).
        /// </summary>
        [HttpPost]
        public JsonResult DeleteSatisfaction(string id)
        {
            // int.Parse throws on an id that is not two numbers joined by '_', so nothing is
            // deleted in that case.
            var ids = id.Split('_');
            _satisfactionService.DeleteSatisfactionInTicket(int.Parse(ids[0]), int.Parse(ids[1]));
            return Json(true);
        }

        [HttpPost]
        public JsonResult DeleteSatisfactions(List<string> ids)
        {
            // Each id is deleted on its own; an exception on one id stops the loop, and the ids
            // after it are not deleted.
            foreach (var id in ids)
            {
                DeleteSatisfaction(id);
            }
            return Json(true);
        }

        [HttpPost]
        public JsonResult System3SaveModel(System3Model model)
        {
            // Stores the form that System3File reads back; each post replaces the previous one.
            Session[System3SessionModel] = model;
            return Json(true);
        }

        public ActionResult System3File()
        {
            // With no saved form, an empty model is used, which exports every completed answer.
            var model = Session[System3SessionModel] as System3Model ?? new System3Model();
            return new CsvSystem3ReportExportActionResult(System3Data(model).Where(wh => wh.IsCompleted).ToList(), "System3.csv");
        }

        /// <summary>
        /// The answers asked in the period ("from - until", the user's days) to the chosen questions,
        /// on the tickets of the chosen operators, services, submitters and customers (all of a kind
        /// without a choice).
        /// </summary>
        private List<Requestor.Domain.Model.Entities.TicketSatisfaction> System3Data(System3Model model)
        {
            // Each filter below is added only when its selection is non-empty, and all added
            // filters must hold together.
            var query = _satisfactionService.GetAllTicketSatisfactionsAsQuery();
            if (!string.IsNullOrEmpty(model.Timespan))
            {
                var timeZone = MembershipR.GetUser().TimeZone;
                var range = model.Timespan.Split('-');
                var fromUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(range[0]), timeZone);
                var untilUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(range[1]).AddDays(1), timeZone);
                // Half-open creation window, with the same day handling as System2Data.
                query = query.Where(wh => wh.CreatedUtc >= fromUtc && wh.CreatedUtc < untilUtc);
            }
            if (model.SelectedQuestions != null && model.SelectedQuestions.Any())
            {
                var ids = model.SelectedQuestions;
                query = query.Where(wh => ids.Contains(wh.SatisfactionId));
            }
            if (model.OperatorsProviderKeys != null && model.OperatorsProviderKeys.Any())
            {
                var keys = model.OperatorsProviderKeys;
                // Only answers on tickets whose solver key is one of the chosen keys are kept.
                query = query.Where(wh => keys.Contains(wh.Ticket.SolverKey));
            }
            if (model.SelectedServices != null && model.SelectedServices.Any())
            {
                var ids = model.SelectedServices;
                query = query.Where(wh => ids.Contains(wh.Ticket.ServiceId));
            }
            if (model.SubmittersProviderKeys != null && model.SubmittersProviderKeys.Any())
            {
                var keys = model.SubmittersProviderKeys;
                query = query.Where(wh => keys.Contains(wh.Ticket.SubmitterKey));
            }
            if (model.SelectedCustomers != null && model.SelectedCustomers.Any())
            {
                var ids = model.SelectedCustomers;
                query = query.Where(wh => ids.Contains(wh.Ticket.CustomerId));
            }
            // The query runs here, once, and returns every matching answer, completed or not.
            return query.ToList();
        }

        /// <summary>
        /// The tickets of each chosen type created in the period ("from - until", the user's days)
        /// and solved by the chosen users (all without a choice), counted by service and state.
        /// </summary>
        private System1ResultModel System1Result(System1Model model)
        {
            var query = _ticketService.Query();

            // Filters by creation time in the user's zone, with an exclusive end at the start of
            // the day after until.
            if (!string.IsNullOrEmpty(model.Timespan))
            {
                var timeZone = MembershipR.GetUser().TimeZone;
                var range = model.Timespan.Split('-');
                var fromUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(range[0]), timeZone);
                var untilUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(range[1]).AddDays(1), timeZone);
                query = query.Where(wh => wh.CreatedUTC >= fromUtc && wh.CreatedUTC < untilUtc);
            }
            if (model.UsersProviderKeys != null && model.UsersProviderKeys.Any())
            {
                var keys = model.UsersProviderKeys;
                // Only tickets whose solver key is one of the chosen keys are kept, so tickets
                // without a solver drop out when users are chosen.
                query = query.Where(wh => keys.Contains(wh.SolverKey));
            }

            var result = new System1ResultModel { DataForTickets = new List<System1TicketStateModel>() };
            // Runs one query per selected type; with no types, DataForTickets and States are both
            // empty.
            foreach (var type in (model.SelectedTicketTypes ?? new List<int>()).Select(sl => (TicketTypeEnum)sl))
            {
                // Each row is one service and state pair with its count, carrying the service's
                // parent name as the folder.
                var data = query.Where(wh => wh.TicketType == type)
                    .GroupBy(gr => new { gr.ServiceId, ServiceName = gr.Service.Name, FolderName = gr.Service.Parent.Name, gr.TicketState })
                    .Select(sl => new System1DataModel
                    {
                        ServiceId = sl.Key.ServiceId,
                        ServiceName = sl.Key.ServiceName,
                        FolderName = sl.Key.FolderName,
                        TicketState = sl.Key.TicketState,
                        Count = sl.Count()
                    }).ToList();
                result.DataForTickets.Add(new System1TicketStateModel { Type = type, Data = data });
            }
            // Lists the distinct states found across every type's rows, in enum order.
            result.States = result.DataForTickets.SelectMany(sl => sl.Data).Select(sl => sl.TicketState).Distinct().OrderBy(or => or).ToList();
            return result;
        }
    }
}
