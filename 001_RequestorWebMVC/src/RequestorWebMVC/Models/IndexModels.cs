/*
 * Settings and filter models for ticket statistics, plus small pager, document and user-approval
 * models. The two NumberOfTicketSettings classes hold the selected product or category ids
 * together with a TimeFilter and a TicketFilterModel. Option lists are marked XmlIgnore, so an
 * XmlSerializer writes only the selections and filters. TimeFilter turns its source and period
 * into display text.
 */
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RequestorWebMVC.Models
{
    public class ProductNumberOfTicketSettings
    {
        public List<int> SelectedProducts { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<System.Web.Mvc.SelectListItem> Products { get; set; }

     
        /// <summary>
        /// Created inline, so building a settings object also runs the TicketFilterModel
        /// constructor and its service lookup.
        /// </summary>
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();

        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
    }

    public class ProductCategoryNumberOfTicketSettings
    {
        public List<int?> SelectedCategories { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<System.Web.Mvc.SelectListItem> Categories { get; set; }
       
        public TimeFilter TimeFilter { get; set; } = new TimeFilter();

        public TicketFilterModel TicketFilterModel { get; set; } = new TicketFilterModel();
       
    }

    public class TicketFilterModel
    {
        public TicketFilterModel()
        {
            // Resolves IServiceService from the IoC container on every construction, including
            // XmlSerializer deserialization. Each service becomes an option with its name as text
            // and its id as value. The container must be able to resolve the interface at that
            // point.
            var _serviceService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.IServiceService>();

            Services = _serviceService.GetAllServices()
               .Select(sl =>
               {
                   return new System.Web.Mvc.SelectListItem
                   {
                       Text = sl.Name,
                       Value = sl.Id.ToString()
                   };
               }).ToList();
        }

        public List<int> SelectedServices { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<System.Web.Mvc.SelectListItem> Services { get; set; }

        public List<int> SelectedCustomers { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<Extensions.ExtendedSelectListItem> Customers { get; set; }
    }

    public class TimeFilter
    {
        public TimeSourceType TimeSource { get; set; }

        public TimePeriodType? TimePeriod { get; set; }
        public HistoryTimePeriodType? HistoryTimePeriod { get; set; }
        public int? Count { get; set; }
        public DateTime? FromUtc { get; set; }
        public DateTime? UntilUtc { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Timespan
        {
            get
            {
                if(FromUtc.HasValue == true)
                {
                    if(UntilUtc.HasValue == true)
                    {
                        return
                          TimeZoneInfo.ConvertTimeFromUtc(this.FromUtc.Value, Requestor.Application.Core.Users.MembershipR.GetUser().TimeZone).ToShortDateString() +
                            " - " +
                            TimeZoneInfo.ConvertTimeFromUtc(this.UntilUtc.Value, Requestor.Application.Core.Users.MembershipR.GetUser().TimeZone).AddDays(-1).ToShortDateString();
                    }
                }

                return "";
            }
        }

        /// <summary>
        /// Custom returns Timespan. History returns the localized period, followed by " - " and
        /// Count unless the period is All. Predefined returns the localized TimePeriod. History
        /// needs HistoryTimePeriod, and except for All also Count, to have values; Predefined needs
        /// TimePeriod. Otherwise Nullable.Value throws InvalidOperationException. Any other source
        /// gives an empty string.
        /// </summary>
        public string GetTimePeriodAsString()
        {
            switch (this.TimeSource)
            {
                case TimeSourceType.Custom:
                    return this.Timespan;
                case TimeSourceType.History:
                    if(this.HistoryTimePeriod == HistoryTimePeriodType.All)
                        return Requestor.Application.Core.Localization.Languages.GetText(this.HistoryTimePeriod.Value);
                    return Requestor.Application.Core.Localization.Languages.GetText(this.HistoryTimePeriod.Value) + " - " + this.Count.Value.ToString();
                case TimeSourceType.Predefined:
                    return Requestor.Application.Core.Localization.Languages.GetText(this.TimePeriod.Value);
                default: return "";
            }
        }
    }
    public class PagerModel
    {
        public int Page { get; set; }
        public int TotalCount { get; set; }
        public int RowCount { get; set; }
    }

    public class DocumentModel
    {
        public int FolderId { get; set; }

        public string IdentifierForAsyncAttachments { get; set; }
    }
    public class DocumentSettings
    {
        public string HomepageText { get; set; }
    }

    public class EditUserAwaitingForApproveModel
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string UserName { get; set; }

        public int Id { get; set; }

        public int CustomerId { get; set; }

        public Requestor.Application.Core.Roles.RolesEnum Role { get; set; }

        public List<int> InternalGroupIds { get; set; }
    }


}
