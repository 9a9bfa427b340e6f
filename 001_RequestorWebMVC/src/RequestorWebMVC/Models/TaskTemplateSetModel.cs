using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// A task template set in the editor: its name, the ticket types, states and services it
    /// applies to, its tasks, and the lists the editor chooses from. The states of each ticket type
    /// are sent along (StateFor...) so the page can group the chosen states.
    /// </summary>
    public class TaskTemplateSetModel
    {
        public TaskTemplateSetModel()
        {
            Users = new List<SelectListItem>();
            Tasks = new List<TaskTemplateModel>();
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public List<int> SelectedTicketTypes { get; set; }
        public List<int> SelectedTicketStates { get; set; }
        public List<int> SelectedServices { get; set; }

        public List<TaskTemplateModel> Tasks { get; set; }

        public List<SelectListItem> TickteTypes { get; set; }
        public List<SelectListItem> TicketStates { get; set; }
        public List<ServiceTreeDropDownListItem> Services { get; set; }
        public List<ExtendedSelectListItem> Categories { get; set; }
        /// <summary>Users already named in the tasks (as owner or assignee), for the user pickers.</summary>
        public List<SelectListItem> Users { get; set; }

        public List<int> StateForEndUserTicket { get; set; }
        public List<int> StateForIncident { get; set; }
        public List<int> StateForServiceRequest { get; set; }
        public List<int> StateForProblem { get; set; }
        public List<int> StateForChange { get; set; }
    }
}
