using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Serialization;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// What the dashboard widgets share: building a widget's model, reading its stored settings, and
    /// applying the ticket and time filters of those settings.
    /// </summary>
    public partial class DashboardController : Controller
    {
        /// <summary>
        /// Builds the model of one widget together with its data. Widget types this controller
        /// computes no data for keep the bare model (name, type and position).
        /// </summary>
        private DashboardItemModel FillModel(DashboardItem dashboardItem, bool isPublic)
        {
            var user = MembershipR.GetUser();
            var model = new DashboardItemModel
            {
                Id = dashboardItem.Id,
                Type = dashboardItem.Type,
                Name = dashboardItem.Name,
                IsPublic = isPublic,
                IsMine = !isPublic && user != null && dashboardItem.Dashboard?.OwnerKey == user.UserProviderKey,
                PositionInCell = dashboardItem.PositionInCell,
                PositionInLayout = dashboardItem.PositionInLayout,
                NewTickets = new List<GraphRow>()
            };

            switch (dashboardItem.Type)
            {
                case DashboardItemEnum.NewTicketsBySource:
                    NewTicketsBySources(dashboardItem, ref model);
                    break;
                case DashboardItemEnum.CategoryItemsTime:
                    CategoryItemsTime(dashboardItem, ref model);
                    break;
                case DashboardItemEnum.NumberOfMessages:
                    NumberOfMessages(dashboardItem, ref model);
                    break;
                case DashboardItemEnum.AverageTicketMessagesNeededToCloseTicket:
                    AverageTicketMessagesNeededToCloseTicket(dashboardItem, ref model);
                    break;
                case DashboardItemEnum.NumberOfUsersAndCustomersInProduct:
                    NumberOfUsersAndCustomersInProduct(dashboardItem, ref model);
                    break;
                case DashboardItemEnum.NumberOfUsersAndCustomersInCategory:
                    NumberOfUsersAndCustomersInCategory(dashboardItem, ref model);
                    break;
            }

            return model;
        }

        #region Settings

        /// <summary>
        /// Widget settings are stored as XML (XmlSerializer); a widget that was never set up has
        /// none and gets the defaults.
        /// </summary>
        private static T DeserializeSettings<T>(string settings) where T : new()
        {
            if (string.IsNullOrEmpty(settings))
            {
                return new T();
            }

            using (var reader = new StringReader(settings))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        private NewTicketBySourceSettings DeserializeNewTicketBySourceSettings(string settings)
        {
            return DeserializeSettings<NewTicketBySourceSettings>(settings);
        }

        private CategoryItemsTimeSettings DeserializeCategoryItemsTimeSettings(string settings)
        {
            return DeserializeSettings<CategoryItemsTimeSettings>(settings);
        }

        private NumberOfMessagesSettings DeserializeNumberOfMessagesSettings(string settings)
        {
            return DeserializeSettings<NumberOfMessagesSettings>(settings);
        }

        private AverageTicketMessagesNeededToCloseSettings DeserializeAverageTicketMessagesNeededToCloseSettings(string settings)
        {
            return DeserializeSettings<AverageTicketMessagesNeededToCloseSettings>(settings);
        }

        private NumberOfUsersAndCustomersInProductSettings DeserializeNumberOfUsersAndCustomersInProductSettings(string settings)
        {
            return DeserializeSettings<NumberOfUsersAndCustomersInProductSettings>(settings);
        }

        private NumberOfUsersAndCustomersInCategorySettings DeserializeNumberOfUsersAndCustomersInCategorySettings(string settings)
        {
            return DeserializeSettings<NumberOfUsersAndCustomersInCategorySettings>(settings);
        }

        /// <summary>
        /// The settings class each widget's reload code reads, by widget type (as FillModel maps them).
        /// </summary>
        private static readonly Dictionary<DashboardItemEnum, Type> SettingsTypes = new Dictionary<DashboardItemEnum, Type>
        {
            { DashboardItemEnum.NewTicketsBySource, typeof(NewTicketBySourceSettings) },
            { DashboardItemEnum.CategoryItemsTime, typeof(CategoryItemsTimeSettings) },
            { DashboardItemEnum.NumberOfMessages, typeof(NumberOfMessagesSettings) },
            { DashboardItemEnum.AverageTicketMessagesNeededToCloseTicket, typeof(AverageTicketMessagesNeededToCloseSettings) },
            { DashboardItemEnum.NumberOfUsersAndCustomersInProduct, typeof(NumberOfUsersAndCustomersInProductSettings) },
            { DashboardItemEnum.NumberOfUsersAndCustomersInCategory, typeof(NumberOfUsersAndCustomersInCategorySettings) }
        };

        /// <summary>
        /// The settings editor of one widget, filled from its stored settings.
        /// </summary>
        [HttpGet]
        public PartialViewResult Settings(int id)
        {
            var dashboardItem = _dashboardService.GetItem(id);
            var model = new DashboardItemSettingModel { Id = id, Type = dashboardItem.Type };
            var type = SettingsTypes[dashboardItem.Type];
            var settings = string.IsNullOrEmpty(dashboardItem.Settings) ? Activator.CreateInstance(type) : new XmlSerializer(type).Deserialize(new StringReader(dashboardItem.Settings));
            CopySameNamed(settings, model);
            CopySameNamed(type.GetProperty("TimeFilter")?.GetValue(settings), model);
            CopySameNamed(type.GetProperty("TicketFilterModel")?.GetValue(settings), model);
            return PartialView("_DashboardItemSettings", model);
        }

        /// <summary>
        /// Stores the editor's fields as the widget type's settings (XML) and answers the reloaded graph.
        /// </summary>
        [HttpPost]
        public PartialViewResult Settings(DashboardItemSettingModel model)
        {
            var type = SettingsTypes[_dashboardService.GetItem(model.Id).Type];
            var settings = Activator.CreateInstance(type);
            CopySameNamed(model, settings);
            CopySameNamed(model, type.GetProperty("TimeFilter")?.GetValue(settings));
            CopySameNamed(model, type.GetProperty("TicketFilterModel")?.GetValue(settings));
            var xml = new StringWriter();
            new XmlSerializer(type).Serialize(xml, settings);
            _dashboardService.SaveSettings(model.Id, xml.ToString(), MembershipR.GetUser()?.UserProviderKey);
            return ReloadGraph(model.Id);
        }

        /// <summary>
        /// Copies the set members of the same name (Scale is the flat model's Group) and type.
        /// </summary>
        private static void CopySameNamed(object from, object to)
        {
            if (from == null || to == null)
            {
                return;
            }

            foreach (var target in to.GetType().GetProperties().Where(wh => wh.CanWrite))
            {
                var source = from.GetType().GetProperty(target.Name) ?? from.GetType().GetProperty(target.Name == "Scale" ? "Group" : target.Name == "Group" ? "Scale" : target.Name);
                var value = source?.GetValue(from);
                if (value != null && (Nullable.GetUnderlyingType(target.PropertyType) ?? target.PropertyType).IsInstanceOfType(value))
                {
                    target.SetValue(to, value);
                }
            }
        }

        #endregion

        #region Filters

        /// <summary>
        /// Keeps the tickets of the chosen services and customers; an empty choice keeps all.
        /// </summary>
        private IQueryable<Ticket> TicketFilterModelWhere(TicketFilterModel ticketFilterModel, IQueryable<Ticket> query)
        {
            if (ticketFilterModel?.SelectedServices != null && ticketFilterModel.SelectedServices.Any())
            {
                var services = ticketFilterModel.SelectedServices;
                query = query.Where(wh => wh.ServiceId.HasValue && services.Contains(wh.ServiceId.Value));
            }

            if (ticketFilterModel?.SelectedCustomers != null && ticketFilterModel.SelectedCustomers.Any())
            {
                var customers = ticketFilterModel.SelectedCustomers;
                query = query.Where(wh => wh.CustomerId.HasValue && customers.Contains(wh.CustomerId.Value));
            }

            return query;
        }

        /// <summary>
        /// The same filter for messages, applied to the ticket each message belongs to.
        /// </summary>
        private IQueryable<TicketMessage> TicketFilterModelWhere(TicketFilterModel ticketFilterModel, IQueryable<TicketMessage> query)
        {
            if (ticketFilterModel?.SelectedServices != null && ticketFilterModel.SelectedServices.Any())
            {
                var services = ticketFilterModel.SelectedServices;
                query = query.Where(wh => wh.Ticket.ServiceId.HasValue && services.Contains(wh.Ticket.ServiceId.Value));
            }

            if (ticketFilterModel?.SelectedCustomers != null && ticketFilterModel.SelectedCustomers.Any())
            {
                var customers = ticketFilterModel.SelectedCustomers;
                query = query.Where(wh => wh.Ticket.CustomerId.HasValue && customers.Contains(wh.Ticket.CustomerId.Value));
            }

            return query;
        }

        /// <summary>
        /// Keeps the tickets created in the period of the time filter and gives the period's first
        /// and last moment in the user's time zone. An open period ends now; a period with no
        /// start (All) starts at the oldest ticket left.
        /// </summary>
        private void TimesWhere(TimeFilter timeFilter, ref IQueryable<Ticket> query, out DateTime from, out DateTime until)
        {
            TimeFilterBounds(timeFilter, out DateTime? fromUtc, out DateTime? untilUtc, out until);

            if (fromUtc.HasValue)
            {
                var fromValue = fromUtc.Value;
                query = query.Where(wh => wh.CreatedUTC >= fromValue);
            }

            if (untilUtc.HasValue)
            {
                var untilValue = untilUtc.Value;
                query = query.Where(wh => wh.CreatedUTC < untilValue);
            }

            from = ToUserTime(fromUtc ?? query.Select(sl => (DateTime?)sl.CreatedUTC).Min()) ?? until;
        }

        /// <summary>
        /// The same period filter for messages, by the time each message was written.
        /// </summary>
        private void TimesWhere(TimeFilter timeFilter, ref IQueryable<TicketMessage> query, out DateTime from, out DateTime until)
        {
            TimeFilterBounds(timeFilter, out DateTime? fromUtc, out DateTime? untilUtc, out until);

            if (fromUtc.HasValue)
            {
                var fromValue = fromUtc.Value;
                query = query.Where(wh => wh.CreatedUTC >= fromValue);
            }

            if (untilUtc.HasValue)
            {
                var untilValue = untilUtc.Value;
                query = query.Where(wh => wh.CreatedUTC < untilValue);
            }

            from = ToUserTime(fromUtc ?? query.Select(sl => (DateTime?)sl.CreatedUTC).Min()) ?? until;
        }

        /// <summary>
        /// The period a time filter names: in UTC for the query (null = unbounded on that side) and
        /// its last moment in the user's time zone for the chart axis.
        /// </summary>
        private void TimeFilterBounds(TimeFilter timeFilter, out DateTime? fromUtc, out DateTime? untilUtc, out DateTime untilLocal)
        {
            var timeZone = UserTimeZone;
            var now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            DateTime? fromLocal = null;

            fromUtc = null;
            untilUtc = null;
            untilLocal = now;

            switch (timeFilter.TimeSource)
            {
                case TimeSourceType.Predefined:
                    // The current day, week (from Monday), month, quarter or year up to now.
                    switch (timeFilter.TimePeriod)
                    {
                        case TimePeriodType.ThisDay:
                            fromLocal = now.Date;
                            break;
                        case TimePeriodType.ThisWeek:
                            fromLocal = now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
                            break;
                        case TimePeriodType.ThisMonth:
                            fromLocal = new DateTime(now.Year, now.Month, 1);
                            break;
                        case TimePeriodType.ThisQuarter:
                            fromLocal = new DateTime(now.Year, (now.Month - 1) / 3 * 3 + 1, 1);
                            break;
                        case TimePeriodType.ThisYear:
                            fromLocal = new DateTime(now.Year, 1, 1);
                            break;
                    }
                    break;

                case TimeSourceType.History:
                    // The last Count hours, days, weeks, months, quarters or years up to now.
                    var count = timeFilter.Count ?? 1;
                    switch (timeFilter.HistoryTimePeriod)
                    {
                        case HistoryTimePeriodType.Hour:
                            fromLocal = now.AddHours(-count);
                            break;
                        case HistoryTimePeriodType.Day:
                            fromLocal = now.AddDays(-count);
                            break;
                        case HistoryTimePeriodType.Week:
                            fromLocal = now.AddDays(-7 * count);
                            break;
                        case HistoryTimePeriodType.Month:
                            fromLocal = now.AddMonths(-count);
                            break;
                        case HistoryTimePeriodType.Quarter:
                            fromLocal = now.AddMonths(-3 * count);
                            break;
                        case HistoryTimePeriodType.Year:
                            fromLocal = now.AddYears(-count);
                            break;
                    }
                    break;

                case TimeSourceType.Custom:
                    fromUtc = timeFilter.FromUtc;
                    if (timeFilter.UntilUtc.HasValue)
                    {
                        // UntilUtc is the first moment after the chosen days (see TimeFilter.Timespan).
                        untilUtc = timeFilter.UntilUtc;
                        untilLocal = TimeZoneInfo.ConvertTimeFromUtc(timeFilter.UntilUtc.Value, timeZone).AddSeconds(-1);
                    }
                    break;
            }

            if (fromLocal.HasValue)
            {
                fromUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(fromLocal.Value, DateTimeKind.Unspecified), timeZone);
            }
        }

        #endregion

        #region Time helpers

        /// <summary>
        /// The signed-in user's time zone, or the configured default without one (public dashboards).
        /// </summary>
        private TimeZoneInfo UserTimeZone => MembershipR.GetUser()?.TimeZone ?? RequestorConfig.loadedConfig.DefaultTimeZone;

        private DateTime? ToUserTime(DateTime? utc)
        {
            return utc.HasValue ? TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc.Value, DateTimeKind.Utc), UserTimeZone) : (DateTime?)null;
        }

        /// <summary>
        /// The user's UTC offset at the end of the charted period; the queries add it to the stored
        /// UTC times to group them by local hours, days and so on.
        /// </summary>
        private TimeSpan GetOffsetForUntil(DateTime until)
        {
            return UserTimeZone.GetUtcOffset(until);
        }

        /// <summary>
        /// The value of an empty bucket: 0 for a bucket that has begun, none (null) for one that lies
        /// in the future, so the chart does not draw zeros ahead of now.
        /// </summary>
        private int? IsFuture(DateTime bucketStart)
        {
            return bucketStart > TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, UserTimeZone) ? (int?)null : 0;
        }

        #endregion
    }
}
