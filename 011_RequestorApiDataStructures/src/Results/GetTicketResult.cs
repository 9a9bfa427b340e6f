/*
 * Holds the full detail of one ticket: identity, states, submitter and solver, service, messages
 * with attachments, custom form values, priorities, categories, SLA counters, invitations,
 * satisfactions, relations, notes and tags. Nested classes shape the message, attachment, action
 * and SLA parts, while other list items use shared types from the DataStructures namespace. Every
 * member is a plain settable property, and nothing here derives one from another.
 */
using Requestor.Application.Core.Tickets;
using Requestor.Domain.Model.Enumerations;
using RequestorApiDataStructures.DataStructures;
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    public class GetTicketResult
    {
        public class TicketUserMessage
        {
            /// <summary>
            /// Groups the author's details as one object. The message also keeps UserFullName,
            /// UserProviderKey and UserNoteBesideName at top level, and nothing here ties the two
            /// sets together.
            /// </summary>
            public class UserData
            {
                public string Color { get; set; }
                public string Initials { get; set; }
                public DateTime? PhotoLastUpdatedUtc { get; set; }
                public string FullName { get; set; }
                public string UserProviderKey { get; set; }
                public string NoteBesideName { get; set; }
            }

            public int Id { get; set; }
            public DateTime CreatedUTC { get; set; }
            public bool FirstMessage { get; set; }
            public string UserFullName { get; set; }
            public string UserProviderKey { get; set; }
            public string UserNoteBesideName { get; set; }
            public bool Html { get; set; }
            public string Body { get; set; }
            public bool Edited { get; set; }
            /// <summary>
            /// EditedTimeUTC is nullable. Edited is a separate flag and is not derived from it.
            /// </summary>
            public DateTime? EditedTimeUTC { get; set; }
            public string BodyOriginal { get; set; }
            public string BodyHtmlOriginal { get; set; }
            public bool Deleted { get; set; }
            public bool Private { get; set; }
            public bool IsMobileDevice { get; set; }
            public List<Attachment> Attachments { get; set; }

            public bool HtmlBodyContainsMedia { get; set; }

            /// <summary>
            /// Three separate permission flags, one each for editing, deleting and splitting this
            /// message.
            /// </summary>
            public bool CanEdit { get; set; }
            public bool CanDelete { get; set; }
            public bool CanSplit { get; set; }

            public UserData User { get; set; }
        }

        public class Attachment
        {
            /// <summary>
            /// Attachments are keyed by a Guid, unlike the int ids of tickets and messages.
            /// </summary>
            public Guid Id { get; set; }

            public string FileName { get; set; }

            public string ContentType { get; set; }

            public bool Embedded { get; set; }

            public string ContentId { get; set; }

            /// <summary>
            /// ContentLength is an int, so the largest value it can hold is 2,147,483,647.
            /// </summary>
            public int ContentLength { get; set; }

            public string RelativeUrl { get; set; }
        }

        public class AvailableTicketAction
        {
            public TicketActionEnum TicketAction { get; set; }
            /// <summary>
            /// Each action carries two flags: whether it needs an extra parameter, and whether
            /// confirmation is suggested.
            /// </summary>
            public bool ExtraParameterIsNeeded { get; set; }
            public bool ConfirmationRecomended { get; set; }
        }

        public class Sla
        {
            /// <summary>
            /// Holds one timing period of an SLA. HistoryIndex and IsLastIndex place it within
            /// Counters. EndUtc, TimeLeft and Satisfied are nullable, while StartUtc and
            /// SlaGoalTimeOut are value types that always hold a value.
            /// </summary>
            public class Counter
            {
                public bool Active { get; set; }
                public int HistoryIndex { get; set; }
                public bool IsLastIndex { get; set; }
                public DateTime StartUtc { get; set; }
                public DateTime? EndUtc { get; set; }
                public TimeSpan SlaGoalTimeOut { get; set; }
                public TimeSpan? TimeLeft { get; set; }
                public bool? Satisfied { get; set; }
                public TicketSlaStateEnum TicketSlaState { get; set; }
            }

            public int Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            public SlaTypeEnum SlaType { get; set; }
            public List<Counter> Counters { get; set; }
        }

        public int TicketId { get; set; }

        public string TicketREF { get; set; }

        public TicketTypeEnum TicketType { get; set; }

        public string Subject { get; set; }

        public DateTime CreatedUTC { get; set; }

        public bool Closed { get; set; }

        public DateTime? ClosedUTC { get; set; }

        public string SubmitterKey { get; set; }

        public string SubmitterFullName { get; set; }

        /// <summary>
        /// SubmitterCompany is a nullable int id, not a name.
        /// </summary>
        public int? SubmitterCompany { get; set; }

        public string SolverKey { get; set; }

        public string SolverFullName { get; set; }

        public TicketStateEnum TicketState { get; set; }

        public TicketSummaryStateEnum TicketSummaryState { get; set; }

        public TicketSourceEnum Source { get; set; }

        public int? ServiceId { get; set; }

        public string ServiceName { get; set; }

        public string ResolutionText { get; set; }

        public bool IsPrivateMessageSupported { get; set; }

        /// <summary>
        /// The available actions appear twice: here as a bare enum list, and below as entries with
        /// per-action flags. Each list is set on its own.
        /// </summary>
        public List<TicketActionEnum> AvailableTicketActions { get; set; }

        public List<AvailableTicketAction> AllAvailableTicketActions { get; set; }

        public List<TicketUserMessage> UserMessages { get; set; }

        public List<CustomFormFieldData> CustomFormFields { get; set; }

        public List<PriorityData> Priorities { get; set; }

        /// <summary>
        /// VotesCount and UserVote are separate values; nothing here updates the count when the
        /// flag changes.
        /// </summary>
        public int VotesCount { get; set; }
        public bool UserVote { get; set; }

        public string CustomerName { get; set; }

        public int? CustomerId { get; set; }

        public List<CategoryData> SelectedCategories { get; set; }

        public List<Sla> Slas { get; set; }

        public DateTime? LastActivityDateUTC { get; set; }

        public List<InvitationData> Invitations { get; set; }
        public List<SatisfactionData> Satisfactions { get; set; }
        public List<TicketRelationData> TicketRelations { get; set; }
        public List<NotesData> Notes { get; set; }

        public List<TagData> Tags { get; set; }
    }
}
