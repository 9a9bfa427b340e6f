/*
 * Form and result shapes for a grouped work-sheet report. System2Model holds the filter choices
 * and the option lists a view renders, and System2ResultModel returns work-sheet rows with the
 * grouping that was applied. The constructor builds the enum-based option lists itself. Users,
 * Services and Customers start empty for the caller to fill.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Reports;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Localization;
using Requestor.Application.Interfaces;
using Requestor.Application.Core;
using RequestorWebMVC.Models.Extensions;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;


namespace RequestorWebMVC.Areas.Reports.Models
{
    public class System2Model
    {
        public string FileType { get; set; }
        public string Timespan { get; set; }
        public List<SelectListItem> GroupTypes { get; set; }
        public int SelectedGroup { get; set; }
        public List<SelectListItem> Users { get; set; }
        public List<string> UsersProviderKeys { get; set; }
        public List<SelectListItem> TicketTypes { get; set; }
        public List<int> SelectedTicketTypes { get; set; }
        public List<SelectListItem> Services { get; set; }
        public List<Nullable<int>> SelectedServices { get; set; }
        public List<ExtendedSelectListItem> Customers { get; set; }
        public List<Nullable<int>> SelectedCustomers { get; set; }
        public WorkSheetSourceEnum SelectedSource { get; set; }

    
        public System2Model()
        {
            TicketTypes = new List<SelectListItem>();
            Users = new List<SelectListItem>();
            Services = new List<SelectListItem>();
            Customers = new List<ExtendedSelectListItem>();
            GroupTypes = new List<SelectListItem>();

            // Both enum lists store the member's integer as the option value. A posted group
            // therefore binds into SelectedGroup and posted ticket types into SelectedTicketTypes;
            // for example, a member whose value is 2 posts as "2".
            foreach (TicketTypeEnum enu in Enum.GetValues(typeof(TicketTypeEnum)))
            {
                TicketTypes.Add(new SelectListItem { Text = Languages.GetText(enu), Value = ((int)enu).ToString() });
            }
            foreach (System2GroupTypeEnum enu in Enum.GetValues(typeof(System2GroupTypeEnum)))
            {
                GroupTypes.Add(new SelectListItem { Text = Languages.GetText(enu), Value = ((int)enu).ToString() });
            }
            // Tickets is the default source, so a form bound without a posted source still reads
            // from tickets.
            this.SelectedSource = WorkSheetSourceEnum.Tickets;
        }
    }

    public class System2ResultModel
    {
        public List<WorkSheetForTicketResult> Data { get; set; }
        public System2GroupTypeEnum GroupType { get; set; }
    }
}
