/*
 * Holds the settings for dashboard items. DashboardItemSettingModel keeps one flat shape with
 * fields such as priority, satisfaction, SLA, product, chat profile and operator selections plus
 * chart options, while each smaller class keeps only the options of one kind of item. Most classes
 * pair selected ids, which are plain properties, with option lists marked XmlIgnore. XmlSerializer
 * therefore writes and reads only the selections, and the option lists come back null after
 * deserialization. Time and ticket filters start as fresh TimeFilter and TicketFilterModel
 * instances, so a newly built settings object has them non-null.
 */
using Newtonsoft.Json;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Xml.Serialization;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Its fields overlap those of the specialised classes below, but it holds no filter objects,
    /// and its list properties have no initializer, so they stay null until assigned.
    /// </summary>
    public class DashboardItemSettingModel
    {
        public int Id { get; set; }
        public int SelectedPriority { get; set; }
        public List<int> SelectedSatisfactions { get; set; }
        public DashboardItemEnum Type { get; set; }
        public TimeSourceType TimeSource { get; set; }
        /// <summary>
        /// TimePeriod and HistoryTimePeriod are nullable, so null records that no period was set;
        /// the int property named TimePeriodType further down is separate from the enum type of
        /// that name.
        /// </summary>
        public TimePeriodType? TimePeriod { get; set; }
        public HistoryTimePeriodType? HistoryTimePeriod { get; set; }
        /// <summary>
        /// Group reuses HistoryTimePeriodType, the same enum the specialised classes use for their
        /// Group or Scale property.
        /// </summary>
        public HistoryTimePeriodType? Group { get; set; }
        public NewTicketsChartType ShowType { get; set; }
        public int? Count { get; set; }
        public int? Top { get; set; }
        public string Timespan { get; set; }
        public int Source { get; set; }
        public int SelectedCategory { get; set; }
        public List<int> SelectedServices { get; set; }
        public List<int> SelectedCustomers { get; set; }
        public List<int> SelectedSlas { get; set; }
        public List<int> SelectedProducts { get; set; }
        public List<int?> SelectedCategories { get; set; }
        public List<int> SelectedChatProfiles { get; set; }
        public List<string> SelectedOperators { get; set; }
        public List<int> SelectedOperatorGroups { get; set; }
        /// <summary>
        /// ChartType is a plain int here and in the classes below, not an enum, so any integer
        /// value is accepted.
        /// </summary>
        public int ChartType { get; set; }
        public bool Ascending { get; set; }
        public int TimePeriodType { get; set; }
        public bool CreatedTickets { get; set; }
        public bool ClosedTickets { get; set; }
        public bool ReopenedTickets { get; set; }
        public bool AverageFirstAssignTime { get; set; }
        public bool AverageRepliesTime { get; set; }
        public bool AverageResolutionTime { get; set; }
        /// <summary>
        /// Generic flags; nothing in this class gives them a meaning.
        /// </summary>
        public bool BoolOption1 { get; set; }
        public bool BoolOption2 { get; set; }
        public bool BoolOption3 { get; set; }
    }

    /// <summary>
    /// Smallest settings shape: only a count and a source id, with no time or ticket filter.
    /// </summary>
    public class TopTagSettings
    {
        public int Count { get; set; }
        public int Source { get; set; }
    }

    public class NumberOfCallsTimeSettings
    {
        public HistoryTimePeriodType Group { get; set; }
        public int ChartType { get; set; }
        /// <summary>
        /// Starts as a new TimeFilter so a freshly constructed object has a filter to read; every
        /// TimeFilter and TicketFilterModel property in this file is initialized the same way.
        /// </summary>
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
    }

    public class NumberOfRequestsWithCallTimeSettings
    {
        public HistoryTimePeriodType Group { get; set; }
        public int ChartType { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();

    }

    public class CategoryItemsTimeSettings
    {
        public HistoryTimePeriodType Group { get; set; }
        public int ChartType { get; set; }
        public int CategoryId { get; set; }
        /// <summary>
        /// Top is nullable here, unlike the int Top of the service and customer settings, which
        /// defaults to 0.
        /// </summary>
        public int? Top { get; set; }
        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing or reading this option list; only CategoryId
        /// is stored, so the list is null after deserialization until it is filled again.
        /// </summary>
        [XmlIgnore]
        public List<SelectListItem> Categories { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class TopCategoryItemsSettings
    {
        [XmlIgnore]
        public List<SelectListItem> Categories { get; set; }
        public int SelectedCategoryId { get; set; }

        [XmlIgnore]
        public List<SelectListItem> Services { get; set; }
        public List<int> SelectedServices { get; set; }

        public int Count { get; set; }
        public int Source { get; set; }
        [XmlIgnore]
        public bool CallAllowed => FENROMEXConfig.loadedConfig.Allow;
    }
    public class SatisfactionSettings
    {
        public List<int> SelectedSatisfactions { get; set; }

        [XmlIgnore]
        public List<SelectListItem> Satisfactions { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class PrioritySettings
    {
        public int SelectedPriority { get; set; }

        [XmlIgnore]
        public List<SelectListItem> Priorities { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class AverageFirstAssignTimeSettings
    {
        /// <summary>
        /// Scale holds the same HistoryTimePeriodType value that sibling classes call Group.
        /// </summary>
        public HistoryTimePeriodType Scale { get; set; }
        public int ChartType { get; set; }
        /// <summary>
        /// The three flags are independent booleans, so any combination, including none, can be
        /// stored; nothing here requires at least one to be set.
        /// </summary>
        public bool AverageFirstAssignTime { get; set; }
        public bool AverageRepliesTime { get; set; }
        public bool AverageResolutionTime { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class AverageTicketMessagesSettings
    {
        public HistoryTimePeriodType Scale { get; set; }
        public int ChartType { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class AverageTicketSettings
    {
        public HistoryTimePeriodType Scale { get; set; }
        public int ChartType { get; set; }
        public bool CreatedTickets { get; set; }
        public bool ClosedTickets { get; set; }
        public bool ReopenedTickets { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class NumberOfTicketsInSummaryStatesSettings
    {
        /// <summary>
        /// Unlike most classes here it has no TimeFilter, only a ticket filter and a flag for
        /// closed tickets.
        /// </summary>
        public bool IncludeClosedTickets { get; set; }
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class NumberOfTicketsInServiceSettings
    {
        /// <summary>
        /// Top is a plain int that defaults to 0, and this class carries neither a time nor a
        /// ticket filter.
        /// </summary>
        public int Top { get; set; }
        public bool IncludeClosedTickets { get; set; }
    }
    public class NumberOfTicketForCustomerSettings
    {
        public int Top { get; set; }
        public bool IncludeClosedTickets { get; set; }
    }
    public class NumberOfMessagesSettings
    {
        public HistoryTimePeriodType Scale { get; set; }
        public int ChartType { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class AverageTicketMessagesNeededToCloseSettings
    {
        public HistoryTimePeriodType Group { get; set; }
        public int ChartType { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class NewTicketBySourceSettings
    {
        /// <summary>
        /// Has no ChartType, unlike the solver and customer variants that follow.
        /// </summary>
        public HistoryTimePeriodType Group { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class NewTicketBySolverSettings
    {
        public int? Top { get; set; }
        public int ChartType { get; set; }
        public HistoryTimePeriodType Group { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class NewTicketsByCustomerSettings
    {
        public int? Top { get; set; }
        public int ChartType { get; set; }
        public HistoryTimePeriodType Group { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class NumberOfChatsSettings
    {
        public List<int> SelectedChatProfiles { get; set; }

        [XmlIgnore]
        public IEnumerable<SelectListItem> ChatProfiles { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
    }
    public class NumberOfChatsTimeSettings
    {
        public List<int> SelectedChatProfiles { get; set; }

        [XmlIgnore]
        public IEnumerable<SelectListItem> ChatProfiles { get; set; }
        public HistoryTimePeriodType Scale { get; set; }
        /// <summary>
        /// Three independent flags, so they may all be true or all be false.
        /// </summary>
        public bool AllChats { get; set; }
        public bool FulfilledChats { get; set; }
        public bool MissedChats { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
    }
    public class ChatLengthTimeSettings
    {
        public List<string> SelectedOperators { get; set; }

        [XmlIgnore]
        public IEnumerable<SelectListItem> Operators { get; set; }
        public List<int> SelectedOperatorGroups { get; set; }

        [XmlIgnore]
        public IEnumerable<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }
        public List<int> SelectedChatProfiles { get; set; }

        [XmlIgnore]
        public IEnumerable<SelectListItem> ChatProfiles { get; set; }
        public HistoryTimePeriodType Scale { get; set; }
        public bool Average { get; set; }
        public bool Max { get; set; }
        public bool Min { get; set; }
        public int ChartType { get; set; }

        /// <summary>
        /// Marked XmlIgnore although it is not an option list, so after an XML round trip it holds
        /// the enum's default value until it is set again.
        /// </summary>
        [XmlIgnore]
        public DashboardItemEnum ChatType { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
    }
    public class NumberOfChatOfflineFormsTimeSettings
    {
        public List<int> SelectedChatProfiles { get; set; }

        [XmlIgnore]
        public IEnumerable<SelectListItem> ChatProfiles { get; set; }
        public HistoryTimePeriodType Scale { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
    }
    public class NumberOfChatsByOperatorsSettings
    {
        public List<string> SelectedOperators { get; set; }

        [XmlIgnore]
        public IEnumerable<SelectListItem> Operators { get; set; }
        public List<int> SelectedOperatorGroups { get; set; }

        /// <summary>
        /// Typed List here but IEnumerable in ChatLengthTimeSettings, so code filling both must
        /// supply a list for this one.
        /// </summary>
        [XmlIgnore]
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }
        public List<int> SelectedChatProfiles { get; set; }

        [XmlIgnore]
        public IEnumerable<SelectListItem> ChatProfiles { get; set; }
        public bool Ascending { get; set; }
        public int? Top { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
    }
    public class SlaPerformanceSettings
    {
        /// <summary>
        /// Uses the NewTicketsChartType enum as ShowType instead of an int ChartType.
        /// </summary>
        public NewTicketsChartType ShowType { get; set; }
        public List<int> SelectedSlas { get; set; }
        [XmlIgnore]
        public List<SelectListItem> Slas { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class SlaPerformanceTimeSettings
    {
        public int ChartType { get; set; }
        public List<int> SelectedSlas { get; set; }

        [XmlIgnore]
        public List<SelectListItem> Slas { get; set; }
        public HistoryTimePeriodType Scale { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class NewTicketSettings
    {
        public HistoryTimePeriodType Group { get; set; }
        public int ChartType { get; set; }
        public bool CreatedTickets { get; set; }
        public bool ClosedTickets { get; set; }
        public bool ReopenedTickets { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class NumberOfUsersAndCustomersInProductSettings
    {
        /// <summary>
        /// No time or ticket filter: only the product selection and its option list.
        /// </summary>
        public List<int> SelectedProducts{ get; set; }

        [XmlIgnore]
        public List<SelectListItem> Products { get; set; }
    }
    public class NumberOfUsersAndCustomersInCategorySettings
    {
        /// <summary>
        /// Category ids are nullable, matching the nullable product category keys in the dashboard
        /// data classes.
        /// </summary>
        public List<int?> SelectedCategories { get; set; }

        [XmlIgnore]
        public List<SelectListItem> Categories { get; set; }
    }
    public class NumberOfTicketWithProductInTimeSettings
    {
        /// <summary>
        /// Group is nullable here, unlike most classes in this file, so null records that no
        /// grouping was set.
        /// </summary>
        public HistoryTimePeriodType? Group { get; set; }
        public List<int> SelectedProducts { get; set; }

        [XmlIgnore]
        public List<SelectListItem> Products { get; set; }
        public int ChartType { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
    public class NumberOfTicketWithProductCategoryInTimeSettings
    {
        public HistoryTimePeriodType? Group { get; set; }
        public List<int?> SelectedCategories { get; set; }

        [XmlIgnore]
        public List<SelectListItem> Categories { get; set; }
        public int ChartType { get; set; }
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();
        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }
}
