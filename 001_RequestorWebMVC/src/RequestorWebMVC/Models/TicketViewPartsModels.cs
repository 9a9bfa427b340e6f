using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    // The parts of the ticket screen (TicketViewModel) that its partial views render on their own.

    /// <summary>
    /// Attachments of the ticket's messages.
    /// </summary>
    public class TicketViewAttachmentModel
    {
        public int TicketId { get; set; }
        public List<TicketUserMessageAttachment> Attachments { get; set; }
    }

    /// <summary>
    /// Model handed to the tags box of the ticket screen (_TicketView-Tag): the ticket's tags.
    /// </summary>
    public class TicketViewTagModel
    {
        public int TicketId { get; set; }
        public List<Tag> Tags { get; set; } = new List<Tag>();
    }

    /// <summary>
    /// Related tickets box (_TicketView_Relation).
    /// </summary>
    public class TicketViewRelationModel
    {
        public int TicketId { get; set; }
        public string TicketREF { get; set; }
        public bool ReadOnly { get; set; }
        public List<TicketRelatedTicket> RelatedTickets { get; set; } = new List<TicketRelatedTicket>();

        /// <summary>
        /// Ids of the related tickets, preselected in the ticket drop-downs.
        /// </summary>
        public List<int> RelatedTicketIds { get; set; } = new List<int>();

        /// <summary>
        /// The table of related tickets (display template of TicketRelatedTicketModel).
        /// </summary>
        public TicketRelatedTicketModel RelatedTicketsModel { get; set; }
    }

    /// <summary>
    /// Time tracking box (_TicketView_TrackTime).
    /// </summary>
    public class TicketViewTrackTimeModel
    {
        public int TicketId { get; set; }
        public bool ReadOnly { get; set; }
        public MembershipUserR loggedUser { get; set; }
        public List<TrackTimeRecord> TrackTimeRecords { get; set; } = new List<TrackTimeRecord>();

        /// <summary>
        /// Opens the dialog for a new record as soon as the box is shown.
        /// </summary>
        public bool OpenAddTrackTimeRecordDialog { get; set; }
    }

    /// <summary>
    /// Configuration items box (_TicketView_ConfigurationItems), grouped by inventory category.
    /// </summary>
    public class TicketViewInventoryModel
    {
        public List<ConfigurationItemsInTicketModel> ConfigurationItemsInTicket { get; set; } = new List<ConfigurationItemsInTicketModel>();
        public bool canAddConfigurationItem { get; set; }
    }

    /// <summary>
    /// Users watching the ticket (_TicketView-Watchers).
    /// </summary>
    public class TicketViewWatchersModel
    {
        public List<TicketWatch> Watchers { get; set; } = new List<TicketWatch>();
    }

    /// <summary>
    /// Dates of the ticket's main events (_TicketView_MainEvents), kept in UTC and shown in the
    /// signed-in user's time zone.
    /// </summary>
    public class TicketViewMainEventModel
    {
        public MembershipUserR loggedUser { get; set; }
        public DateTime CreatedUTC { get; set; }
        public DateTime? DeadlineUTC { get; set; }
        public bool IsOrWasDeadlineExceeded { get; set; }
        public bool canChangeDeadline { get; set; }
        public DateTime? StartSolvingUTC { get; set; }
        public DateTime? MarkedAsSolvedUTC { get; set; }
        public bool Closed { get; set; }
        public DateTime? ClosedUTC { get; set; }
    }

    /// <summary>
    /// Who works on the ticket and who else may see it (_TicketView_UserAccess and the
    /// operator-change dialogs of the toolbar).
    /// </summary>
    public class TicketViewUserAccessModel
    {
        public MembershipUserR loggedUser { get; set; }

        public string SubmitterKey { get; set; }
        public string SubmitterFullName { get; set; }
        public string OperatorKey { get; set; }
        public string SolverKey { get; set; }
        public string SolverFullName { get; set; }
        public string Escalated2ndLineSupportKey { get; set; }
        public string Escalated2ndLineSupportFullName { get; set; }
        public bool canTakeSolution { get; set; }

        public List<MembershipUserR> Managers { get; set; } = new List<MembershipUserR>();

        /// <summary>
        /// Operators the ticket waits for; OperatorsQueueCount may be larger than the list shown.
        /// </summary>
        public List<MembershipUserR> OperatorsQueue { get; set; }
        public int OperatorsQueueCount { get; set; }
        public List<MembershipUserR> SpecialistsQueue { get; set; }

        /// <summary>
        /// Other users with access to the ticket; AccessOthersCount may be larger than the list shown.
        /// </summary>
        public List<MembershipUserR> AccessOthers { get; set; } = new List<MembershipUserR>();
        public int AccessOthersCount { get; set; }

        public bool canChangeOperator { get; set; }
        public string ChangeOperator_SolverKey { get; set; }
        public List<SelectListItem> ChangeOperator_Operators { get; set; }
        public bool canChangeSpecialist { get; set; }
        public string ChangeSpecialist_SolverKey { get; set; }
        public List<SelectListItem> ChangeSpecialist_Specialists { get; set; }
    }

    /// <summary>
    /// Choices of the calendar events box of the ticket screen (_TicketView-CalendarsEvents).
    /// </summary>
    public class TicketCalendarSchedulerEventsModel
    {
        public List<SelectListItem> CalendarsEnabledToAdd { get; set; }
        public List<SelectListItem> UnavaibleTypes { get; set; }
        public List<SelectListItem> ReminderTypes { get; set; }
        public List<SelectListItem> ReminderTimes { get; set; }
    }

    /// <summary>
    /// Task part of the ticket screen (TicketViewModel.TaskModel); no caller reads a member of it,
    /// so it has none.
    /// </summary>
    public class TaskModel
    {
    }

    /// <summary>
    /// Time record dialog of the ticket screen (TicketViewModel.TrackTimeRecordModel); no caller
    /// reads a member of it, so it has none.
    /// </summary>
    public class TrackTimeRecordDialogModel
    {
    }
}
