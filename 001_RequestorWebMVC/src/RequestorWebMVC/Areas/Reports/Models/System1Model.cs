/*
 * Form and result shapes for a report. System1Model carries the filters a user picks: file type,
 * users by provider key, ticket types and timespan. System1ResultModel holds per-ticket-type data
 * rows together with a list of ticket states, and System1GroupModel pairs a service with a ticket
 * state. The constructor prefills the ticket-type choices so a view can render them at once, while
 * Users starts empty for the caller to fill.
 */
using Requestor.Application.Core.Reports;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Core;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;


namespace RequestorWebMVC.Areas.Reports.Models
{
    public class System1Model
    {
        public string FileType { get; set; }
        public int Type { get; set; }
        public List<SelectListItem> Users { get; set; }
        public List<string> UsersProviderKeys { get; set; }
        public List<SelectListItem> TicketTypes { get; set; }
        public List<int> SelectedTicketTypes { get; set; }
        public string Timespan { get; set; }

        public System1Model()
        {
            TicketTypes = new List<SelectListItem>();
            Users = new List<SelectListItem>();

            // There is one option per TicketTypeEnum value, labelled through Languages.GetText.
            // The value is the enum's integer as text, so posted choices bind back into
            // SelectedTicketTypes as ints.
            foreach (TicketTypeEnum enu in Enum.GetValues(typeof(TicketTypeEnum)))
            {
                TicketTypes.Add(new SelectListItem { Text = Languages.GetText(enu), Value = ((int)enu).ToString() });
            }
        }
    }

    public class System1ResultModel
    {
        public List<TicketStateEnum> States { get; set; }
        public List<System1TicketStateModel> DataForTickets { get; set; }
    }

    public class System1TicketStateModel
    {
        public TicketTypeEnum Type { get; set; }
        public List<Requestor.Application.Core.Export.System1DataModel> Data { get; set; }
    }

    public class System1GroupModel
    {
        public Nullable<int> ServiceId { get; set; }
        public TicketStateEnum TicketState { get; set; }
        public string ServiceName { get; set; }
        public string FolderName { get; set; }
    }
}
