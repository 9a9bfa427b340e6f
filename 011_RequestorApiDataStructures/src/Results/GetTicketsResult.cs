/*
 * Returns one page of ticket rows wrapped in the generic PagedData container. TicketRow is a
 * summary shape: it repeats many GetTicketResult fields and adds counts of messages, attachments
 * and sticky notes, plus solved and deadline times. It carries no message bodies beyond
 * FirstMessage.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using RequestorApiDataStructures.DataStructures;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// A generic page wrapper restricted to reference types. It holds the page position, the
    /// overall totals and the items of this page.
    /// </summary>
    public class PagedData<T> where T : class
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int TotalItems { get; set; }

        /// <summary>
        /// TotalPages is stored, not computed. Nothing here derives it from TotalItems and
        /// PageSize, so whoever fills the object sets each value.
        /// </summary>
        public int TotalPages { get; set; }

        public List<T> Items { get; set; }

    }

    public class GetTicketsResult
    {
        public class TicketRow
        {
            public int TicketId { get; set; }

            public TicketTypeEnum TicketType { get; set; }

            public string TicketREF { get; set; }

            public string Subject { get; set; }

            public DateTime CreatedUTC { get; set; }

            /// <summary>
            /// Unread, MarkedAsSolvedUTC, DeadlineUTC, UserMessagesCount, AttachmentsCount and
            /// StickyNotesCount appear on the row but not in GetTicketResult.
            /// </summary>
            public bool Unread { get; set; }

            public bool Closed { get; set; }

            public DateTime? ClosedUTC { get; set; }

            public string SubmitterKey { get; set; }

            public string SubmitterFullName { get; set; }

            public int? SubmitterCompany { get; set; }

            public string SolverKey { get; set; }

            public string SolverFullName { get; set; }

            public TicketStateEnum TicketState { get; set; }

            public TicketSummaryStateEnum TicketSummaryState { get; set; }

            public TicketSourceEnum Source { get; set; }

            public int? ServiceId { get; set; }

            public string ServiceName { get; set; }

            public DateTime? MarkedAsSolvedUTC { get; set; }

            public DateTime? DeadlineUTC { get; set; }

            public int UserMessagesCount { get; set; }

            public int AttachmentsCount { get; set; }

            /// <summary>
            /// FirstMessage is a string rather than a message object, unlike the full ticket's
            /// UserMessages list.
            /// </summary>
            public string FirstMessage { get; set; }

            public List<PriorityData> Priorities { get; set; }

            public List<CustomFormFieldData> CustomFormFields { get; set; }

            public List<TagData> Tags { get; set; }

            public int VotesCount { get; set; }

            public int StickyNotesCount { get; set; }

            public List<CategoryData> SelectedCategories { get; set; }

            public DateTime? LastActivityDateUTC { get; set; }

            public int? CustomerId { get; set; }

            public List<InvitationData> Invitations { get; set; }
            public List<SatisfactionData> Satisfactions { get; set; }
            public List<TicketRelationData> TicketRelations { get; set; }
        }

        public PagedData<TicketRow> PagedTickets { get; set; }

    }
}
