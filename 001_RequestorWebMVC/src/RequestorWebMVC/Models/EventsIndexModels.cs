/*
 * View models for the event log screen. EventIndexModel builds the filter option lists.
 * EventsWithPagerModel pairs one page of EventModel rows with pager counts and groups them by day.
 * ReloadTableEventsModel receives the filter values posted when the table is reloaded.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class EventIndexModel
    {
        /// <summary>
        /// Fills Types with one item per EventTypeEnum value: the text is the enum name and the
        /// value is its numeric value as a string, so a posted selection binds straight back to an
        /// int. Customers starts empty.
        /// </summary>
        public EventIndexModel()
        {
            Customers = new List<SelectListItem>();
            Types = new List<SelectListItem>();
            foreach (EventTypeEnum type in Enum.GetValues(typeof(EventTypeEnum)))
            {
                Types.Add(new SelectListItem()
                {
                    Text = type.ToString(),
                    Value = ((int)type).ToString()
                });
            }
        }

        public List<SelectListItem> Customers { get; set; }

        public List<SelectListItem> Types { get; set; }
    }

    public class EventsWithPagerModel : PagerModel
    {
        public List<EventModel> Data { get; set; }

        /// <summary>
        /// Groups Data by the calendar date of each event, with the time stripped: events at 09:00
        /// and 17:30 on the same day share one group keyed at midnight. Groups keep the order in
        /// which their first event appears. The query runs again on every access, and a null Data
        /// throws ArgumentNullException.
        /// </summary>
        public IEnumerable<IGrouping<DateTime, EventModel>> GroupedByDate
        {
            get { return Data.GroupBy(gr => gr.Date.Date); }
        }
    }

    public class EventModel
    {
        public string CustomerName { get; set; }

        public int Id { get; set; }

        public string UserProviderKey { get; set; }

        public Requestor.Application.Core.Users.MembershipUserR User { get; set; }
        public DateTime Date { get; set; }

        public EventTypeEnum Type { get; set; }
        public string FullName { get; set; }

        public string Ip { get; set; }

        public string Os { get; set; }

        public string Browser { get; set; }

        public string TicketSubject { get; set; }

        public int? TicketId { get; set; }

        public string TicketRef { get; set; }

        public int? CustomerId { get; set; }

        public string NewValue { get; set; }

        public string OldValue { get; set; }

        public string PriorityName { get; set; }

        public bool TicketAccess { get; set; }
        public bool TicketExists { get; set; }

        public string PropertyName { get; set; }

        public bool? IsAvailable { get; set; }

        public string TrackTimeRecordDescription { get; set; }

        public int? TrackTimeRecordId { get; set; }

        public DateTime? TrackTimeRecordDateCreated { get; set; }
    }

    public class ReloadTableEventsModel
    {
        public string timespan { get; set; }

        public List<string> users { get; set; }

        public List<int> companies { get; set; }

        public List<int> types { get; set; }

        public string ip { get; set; }

        public int page { get; set; }
    }
}
