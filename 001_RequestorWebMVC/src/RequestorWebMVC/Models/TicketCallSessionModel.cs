/*
 * View models around a ticket's chat and call history: a chat session with its messages, a
 * ticket's call sessions each paired with its operator user, and one custom field's definition
 * with typed value slots.
 */
using System;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core.Users;
using System.Collections.Generic;
using Requestor.Domain.Enumerations;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class TicketChatSessionModel
    {
        public string OperatorFullName { get; set; }
        public string OperatorProviderKey { get; set; }
		public DateTime CreationDateUtc { get; set; }
		public IEnumerable<ChatGuestMessage> Messages { get; set; }
		public string GuestName { get; set; }
		public string Id { get; set; }
		public ChatConnection Location { get; set; }
		public bool MoreMessages { get; set; }
    }
    public class TicketCallSessionsModel
    {
        public int TicketId { get; set; }
        public IEnumerable<TicketCallSessionModel> TicketCallSessions { get; set; }
    }

    public class TicketCallSessionModel
    {
        public CallSession CallSession { get; set; }
        public MembershipUserR Operator { get; set; }
    }

    public class TicketCallFieldDataModel
    {
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public string Description { get; set; }
        public string HintText { get; set; }
        public int Id { get; set; }
        public int Index { get; set; }
        public bool Required { get; set; }
        public bool Show { get; set; }
        public string Title { get; set; }
        public bool PleaseSelect { get; set; }

        /// <summary>
        /// The value sits in one of several typed properties, and nothing here ties the filled one
        /// to CustomFieldType, so code that fills or reads this model must pick the slot itself.
        /// </summary>
        public string StringValue { get; set; }
        public double? DoubleValue { get; set; }
        public bool BoolValue { get; set; }
        public long? LongValue { get; set; }
        public DateTime? DateValue { get; set; }

        /// <summary>
        /// Choices for list-type fields as select items; this stays null unless set, because no
        /// constructor fills it.
        /// </summary>
        public List<SelectListItem> Items { get; set; }
    }
}
