/*
 * Carries the data for rating a ticket: its id, the satisfaction definition, any saved answer, the
 * submitter key and the chosen options, with the logged-in user in a field for the view.
 */
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.Web;

namespace RequestorWebMVC.Models {
    public class TicketSatisfactionModel {

        public MembershipUserR loggedUser;

        public int TicketId { get; set; }

        public Satisfaction Satisfaction { get; set; }

        public TicketSatisfaction SatisfactionData { get; set; }

        public String SubmitterKey { get; set; }

        public List<SatisfactionOption> SelectedSatisfactionOption {get;set;}
    }
}
