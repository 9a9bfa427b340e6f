/*
 * Builds the models behind the ticket scheduler screen: a jqGrid setup for the scheduler log list,
 * and the form model for a scheduled ticket with its recurrence choices. The form's constructor
 * fills every option list a view needs (ticket types, repeat modes, weekday and month labels, day
 * and week ordinals) and sets defaults, so a fresh instance describes a one-off schedule starting
 * today. Selected values come back as integers matching the Value strings of those lists, and
 * priorities are carried as separate PriorityTicketSchedulerModel rows.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Globalization;
using Requestor.Application.Core.Users;
using System.ComponentModel.DataAnnotations;
using DataAnnotationsExtensions;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System.Threading;
using GlobalResources;
using System.Linq;
using ModelResources;
using System.Web;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models.Extensions;
using Trirand.Web.Mvc;
using TicketSchedulerLogsModel = ModelResources.TicketSchedulerLogsModel;

namespace RequestorWebMVC.Models
{
    public class TicketSchedulerLogsJqGridModel
    {
        public JQGrid TicketSchedulerLogsGrid { get; set; }

        public TicketSchedulerLogsJqGridModel()
        {
            // Header texts come from the TicketSchedulerLogsModel resource class named by the
            // using alias, not from a model type. Id is a hidden key column. Scheduler and Ticket
            // search through drop-downs with a contains match, and DateAdd is both a key and a
            // sortable date column.
            TicketSchedulerLogsGrid = new JQGrid
            {
                Columns = new List<JQGridColumn>()
                {
                    new JQGridColumn { DataField = "Id", HeaderText = "#", PrimaryKey = true, Editable = false, Width = 5, Visible = false, Searchable = false, TextAlign = TextAlign.Center},
                    new JQGridColumn { DataField = "DateAdd", HeaderText = TicketSchedulerLogsModel.DateAdd, PrimaryKey = true, Editable = false, Width = 5, Visible = true, Searchable = true, DataType = typeof(DateTime), SearchToolBarOperation = SearchOperation.Contains, Sortable = true, TextAlign = TextAlign.Center},
                    new JQGridColumn { DataField = "Scheduler", HeaderText = TicketSchedulerLogsModel.Scheduler, Editable = false, Width = 20, Searchable = true, SearchType = Trirand.Web.Mvc.SearchType.DropDown, SearchToolBarOperation = SearchOperation.Contains, Sortable = true, DataType = typeof(string)},
                    new JQGridColumn { DataField = "Ticket", HeaderText = TicketSchedulerLogsModel.Ticket, Editable = false, Width = 20, Searchable = true, SearchType = Trirand.Web.Mvc.SearchType.DropDown, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains},
                },
                AutoWidth = true,
                Height = System.Web.UI.WebControls.Unit.Percentage(100),
            };
            // The toolbar row search is on and the separate search button is off; rows start
            // sorted by DateAdd ascending, 20 per page.
            TicketSchedulerLogsGrid.ToolBarSettings.ShowRefreshButton = true;
            TicketSchedulerLogsGrid.ToolBarSettings.ShowSearchToolBar = true;
            TicketSchedulerLogsGrid.ToolBarSettings.ShowSearchButton = false;
            TicketSchedulerLogsGrid.SortSettings.InitialSortColumn = "DateAdd";
            TicketSchedulerLogsGrid.SortSettings.InitialSortDirection = SortDirection.Asc;
            TicketSchedulerLogsGrid.PagerSettings.PageSize = 20;
        }
    }
    /// <summary>
    /// Form model for a scheduled ticket: who submits it, what the ticket holds, and when and how
    /// often it repeats.
    /// </summary>
    public class TicketSchedulerModel
    {
        public int Id { get; set; }
        /// <summary>
        /// SubmitterCustomerId and Submitter are plain fields, which the default MVC model binder
        /// does not fill from a post, so they must be set in code.
        /// </summary>
        public int? SubmitterCustomerId;

        [Required]
        public string Name { get; set; }
        public TimeZoneInfo TimeZone { get; set; }

        public MembershipUserR Submitter;

        public List<SelectListItem> Companies { get; set; }
        public List<SelectListItem> Repeats { get; set; }
        public List<SelectListItem> Days { get; set; }
        public List<SelectListItem> DaysCount { get; set; }
        public List<SelectListItem> WeeksCount { get; set; }
        public List<SelectListItem> Months { get; set; }

        /// <summary>
        /// Ticked recurrence values as integers; the constructor starts them empty so they are
        /// never null on a fresh instance.
        /// </summary>
        public List<int> SelectedDaysOfWeek { get; set; }
        public List<int> SelectedDaysInMonth { get; set; }
        public List<int> SelectedMonths { get; set; }
        public List<int> SelectedNthDaysOfWeekInMonth { get; set; }

        public int? CompanyId { get; set; }
        /// <summary>
        /// Uses the Repeats codes: 4 once, 1 daily, 2 weekly, 3 monthly; the constructor picks 4.
        /// </summary>
        public int SelectedRepeat { get; set; }
        public int EndType { get; set; }
        public int MonthType { get; set; }
        /// <summary>
        /// Range allows 1 to 999, but because the property is nullable an empty value passes this
        /// check; a fresh instance starts at 1.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Range(1, 999)]
        public int? RepeatEvery { get; set; }
        [Required]
        public DateTime StartDate { get; set; }
        [Required]
        public DateTime RunAt { get; set; }
        public DateTime? EndDate { get; set; }
        public bool VisitRadio { get; set; }

        /// <summary>
        /// Receives the Value of the chosen AllTicketType entry.
        /// </summary>
        [Required]
        public int TicketType { get; set; }
        public string Term { get; set; }

        public List<SelectListItem> AllTicketType { get; set; }

        [Required(ErrorMessageResourceName = "SubmitterKeyRequired", ErrorMessageResourceType = typeof(ModelResources.TicketSchedulerModel))]
        public string SubmitterKey { get; set; }
        public List<UsersAjaxSelect2SelectListItem> Submitters { get; set; }

        public IList<SelectListItem> AllUsers { get; set; }

        [Display(Name = "Operator", ResourceType = typeof(ModelResources.TicketModels))]
        public string SolverKey { get; set; }
        public Dictionary<string, string> SolverList { get; set; }

        public IList<SelectListItem> AllServices { get; set; }
        public int SelectedService { get; set; }

        /// <summary>
        /// AllowHtml lets the posted subject carry markup past ASP.NET request validation; the same
        /// holds for Message and MessageHidden.
        /// </summary>
        [AllowHtml]
        [Display(Name = "Subject", ResourceType = typeof(ModelResources.TicketModels))]
        [Required(ErrorMessageResourceName = "SubjectRequired",ErrorMessageResourceType = typeof(ModelResources.TicketModels))]
        public string Subject { get; set; }

        [Display(Name = "Description", ResourceType = typeof(ModelResources.TicketModels))]
        [AllowHtml]
        [Required]
        public string Message { get; set; }

        [AllowHtml]
        public string MessageHidden { get; set; }
        public bool InternalUser { get;set;}
        public bool InternalChecked { get; set; }
        public bool Edit { get; set; }
        /// <summary>
        /// Like Submitters, this is not set by the constructor, so it stays null until filled.
        /// </summary>
        public List<PriorityTicketSchedulerModel> Priorities { get; set; }

        public TicketSchedulerModel()
        {
            SelectedDaysOfWeek = new List<int>();
            SelectedMonths = new List<int>();
            SelectedDaysInMonth = new List<int>();
            SelectedNthDaysOfWeekInMonth = new List<int>();
            Edit = false;
            // Both defaults use the server clock: StartDate is today at midnight and RunAt is the
            // current local time; TimeZone plays no part here.
            StartDate = DateTime.Today;
            RunAt = DateTime.Now;
            // EndType starts at 1 and SelectedRepeat at 4, the Once entry of Repeats, with
            // RepeatEvery at 1.
            EndType = 1;
            SelectedRepeat = 4;
            RepeatEvery = 1;
            AllUsers = new List<SelectListItem>();
            SolverList = new Dictionary<string, string>();
            AllServices = new List<SelectListItem>();

            AllTicketType = new List<SelectListItem>();
            // Each Value is the text of GetHashCode on the enum member, which for an enum with the
            // default int base is its numeric value.
            AllTicketType.Add(new SelectListItem { Value = TicketTypeEnum.Incident.GetHashCode().ToString(), Text = TicketTypeEnum.Incident.GetText() });
            AllTicketType.Add(new SelectListItem { Value = TicketTypeEnum.ServiceRequest.GetHashCode().ToString(), Text = TicketTypeEnum.ServiceRequest.GetText() });
            AllTicketType.Add(new SelectListItem { Value = TicketTypeEnum.Problem.GetHashCode().ToString(), Text = TicketTypeEnum.Problem.GetText() });
            AllTicketType.Add(new SelectListItem { Value = TicketTypeEnum.Change.GetHashCode().ToString(), Text = TicketTypeEnum.Change.GetText() });

            // Listed in display order Once, Daily, Weekly, Monthly, so the codes 4, 1, 2, 3 are
            // not in sequence.
            Repeats = new List<SelectListItem>();
            Repeats.Add(new SelectListItem { Value = "4", Text = ModelResources.TicketSchedulerModel.Once });
            Repeats.Add(new SelectListItem { Value = "1", Text = ModelResources.TicketSchedulerModel.Daily });
            Repeats.Add(new SelectListItem { Value = "2", Text = ModelResources.TicketSchedulerModel.Weekly });
            Repeats.Add(new SelectListItem { Value = "3", Text = ModelResources.TicketSchedulerModel.Monthly });

            // Labels follow the thread culture in effect when the model is built, so a view
            // rendered later under another culture still shows these.
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            Days = new List<SelectListItem>();
            // Values run from Monday 1 to Sunday 7, unlike DayOfWeek, where Sunday is 0 and Monday
            // 1. Each label is the first three characters of the culture's full day name, and a
            // name shorter than three characters would throw.
            Days.Add(new SelectListItem { Value = "1", Text = ci.DateTimeFormat.GetDayName(DayOfWeek.Monday).Substring(0, 3) });
            Days.Add(new SelectListItem { Value = "2", Text = ci.DateTimeFormat.GetDayName(DayOfWeek.Tuesday).Substring(0, 3) });
            Days.Add(new SelectListItem { Value = "3", Text = ci.DateTimeFormat.GetDayName(DayOfWeek.Wednesday).Substring(0, 3) });
            Days.Add(new SelectListItem { Value = "4", Text = ci.DateTimeFormat.GetDayName(DayOfWeek.Thursday).Substring(0, 3) });
            Days.Add(new SelectListItem { Value = "5", Text = ci.DateTimeFormat.GetDayName(DayOfWeek.Friday).Substring(0, 3) });
            Days.Add(new SelectListItem { Value = "6", Text = ci.DateTimeFormat.GetDayName(DayOfWeek.Saturday).Substring(0, 3) });
            Days.Add(new SelectListItem { Value = "7", Text = ci.DateTimeFormat.GetDayName(DayOfWeek.Sunday).Substring(0, 3) });

            Months = new List<SelectListItem>();
            // Months 1 to 12 likewise take three characters of the culture's month name.
            Months.Add(new SelectListItem { Value = "1",  Text = ci.DateTimeFormat.GetMonthName(1).Substring(0,3) });
            Months.Add(new SelectListItem { Value = "2", Text = ci.DateTimeFormat.GetMonthName(2).Substring(0, 3) });
            Months.Add(new SelectListItem { Value = "3", Text = ci.DateTimeFormat.GetMonthName(3).Substring(0, 3) });
            Months.Add(new SelectListItem { Value = "4", Text = ci.DateTimeFormat.GetMonthName(4).Substring(0, 3) });
            Months.Add(new SelectListItem { Value = "5", Text = ci.DateTimeFormat.GetMonthName(5).Substring(0, 3) });
            // June and July use fixed resource strings instead of cutting down the culture's month
            // name.
            Months.Add(new SelectListItem { Value = "6", Text = GlobalResources.Global.JuneThreeLetter });
            Months.Add(new SelectListItem { Value = "7", Text = GlobalResources.Global.JulyThreeLetter });
            Months.Add(new SelectListItem { Value = "8", Text = ci.DateTimeFormat.GetMonthName(8).Substring(0, 3) });
            Months.Add(new SelectListItem { Value = "9", Text = ci.DateTimeFormat.GetMonthName(9).Substring(0, 3) });
            Months.Add(new SelectListItem { Value = "10", Text = ci.DateTimeFormat.GetMonthName(10).Substring(0, 3) });
            Months.Add(new SelectListItem { Value = "11", Text = ci.DateTimeFormat.GetMonthName(11).Substring(0, 3) });
            Months.Add(new SelectListItem { Value = "12", Text = ci.DateTimeFormat.GetMonthName(12).Substring(0, 3) });

            DaysCount = new List<SelectListItem>();
            // Adds 1 to 31; value 32 follows with the Latest label.
            for (int i = 1; i < 32; i++)
            { 
                DaysCount.Add(new SelectListItem { Value = i.ToString(), Text = i.ToString() });
            }
            DaysCount.Add(new SelectListItem { Value = "32", Text = ModelResources.TicketSchedulerModel.Latest });

            WeeksCount = new List<SelectListItem>();
            // Ordinals 1. to 4.; then 5 carries the Latest label instead of a number.
            WeeksCount.Add(new SelectListItem { Value = "1", Text = "1." });
            WeeksCount.Add(new SelectListItem { Value = "2", Text = "2." });
            WeeksCount.Add(new SelectListItem { Value = "3", Text = "3." });
            WeeksCount.Add(new SelectListItem { Value = "4", Text = "4." });
            WeeksCount.Add(new SelectListItem { Value = "5", Text = ModelResources.TicketSchedulerModel.Latest });

            Companies = new List<SelectListItem>();
        }
    }

    /// <summary>
    /// One priority row for a scheduled ticket; value, urgency and impact may each be null.
    /// </summary>
    public class PriorityTicketSchedulerModel
    {
        public int Id { get; set; }
        public int? PriorityValue { get; set; }
        public int? PriorityUrgency { get; set; }
        public int? PriorityImpact { get; set; }
    }
}
