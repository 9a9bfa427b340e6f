/*
 * Holds the data for a phone call session and the people, tickets and pauses around it.
 * CallSession carries one call's identity, state, the candidate users and the selected user,
 * related tickets, a note, and field and category values. CallUser groups one user's sessions and
 * queue relations, and CallSummary pairs it with pauses. Only PhoneUserTicket and Pause have
 * constructors with logic; every other type is a bag of settable properties.
 */
using Requestor.Application.Core.Localization;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;

namespace Requestor.Application.Core.Call
{
	public class CallSession
	{
		public string UniqueId { get; set; }
		public CallSessionStateEnum State { get; set; }
		public string From { get; set; }
		public string To { get; set; }
		public string Line { get; set; }
		public string Email { get; set; }
		public string Login { get; set; }
		public string FileName { get; set; }
		public string Way { get; set; }

		/// <summary>
		/// Nullable, so a session can exist before any ringing time has been recorded.
		/// </summary>
		public DateTime? RingingDateUtc { get; set; }

		public IList<TicketRelation> TicketRelations { get; set; }
		public IEnumerable<PhoneUser> PotentialUsers { get; set; }

		public PhoneUser SelectedUser { get; set; }

		public string Note { get; set; }
		public bool CopyNoteToNewTicket { get; set; }

		/// <summary>
		/// Field and category values are kept apart because a field value is a string, while a
		/// category value is a nullable integer.
		/// </summary>
		public IList<CallFieldData> CallFields { get; set; }
		public IList<CallCategoryData> Categories { get; set; }

		public bool Ignored { get; set; }

		public DateTime? LastPhoneCallUtc { get; set; }
		public Int32 NumberOfPhoneCalls { get; set; }
	}

	public class CallFieldData
	{
		public int Id { get; set; }
		public string Val { get; set; }
		public bool Required { get; set; }
	}

	public class CallCategoryData
	{
		public int Id { get; set; }
		/// <summary>
		/// Nullable, unlike CallFieldData.Val, so a category with no chosen value holds null rather
		/// than zero.
		/// </summary>
		public Int32? Val { get; set; }
		public bool Required { get; set; }
	}

	public class CallSummary
	{
		public IEnumerable<Pause> Pauses { get; set; }
		public CallUser CallUser { get; set; }
	}

	public class TicketRelation
	{
		public int TicketId { get; set; }
		public string TicketREF { get; set; }
		public string TicketSubject { get; set; }

		public string UserProviderKey { get; set; }
		public string FullName { get; set; }
		public DateTime CreationDate { get; set; }
	}

	public class PhoneUserTicket
	{
		/// <summary>
		/// Every value is read through tlr.ticket, so a null tlr or a null ticket makes the
		/// constructor throw a NullReferenceException.
		/// </summary>
		public PhoneUserTicket(TicketListResult tlr)
		{
			TicketId = tlr.ticket.Id;
			TicketREF = tlr.ticket.TicketREF;
			TicketSubject = tlr.ticket.Subject;

			TicketSummaryState = tlr.ticket.TicketSummaryState;
			// The state text is always rendered in cs-CZ, whatever the current thread culture is,
			// and a new CultureInfo is built for each ticket.
			TicketSummaryStateText = Languages.GetText(tlr.ticket.TicketSummaryState, new System.Globalization.CultureInfo("cs-CZ"));

			CreationDate = tlr.ticket.CreatedUTC;
		}

		public int TicketId { get; set; }
		public string TicketREF { get; set; }
		public string TicketSubject { get; set; }

		public TicketSummaryStateEnum TicketSummaryState { get; set; }
		public string TicketSummaryStateText { get; set; }

		public DateTime CreationDate { get; set; }
	}

	public class PhoneUser
	{
		public string UserProviderKey { get; set; }
		public IEnumerable<string> Emails { get; set; }
		public IEnumerable<string> PhoneNumbers { get; set; }
		public string FullName { get; set; }
		public bool HasPhoto { get; set; }
		public string PhotoUrlHash { get; set; }
		public string Initials { get; set; }
		public string Color { get; set; }
		public bool Anonymized { get; set; }

		public int? CustomerId { get; set; }
		public string CustomerName { get; set; }

		public bool IsEndUser { get; set; }
		public bool IsSmartUser { get; set; }

		public IEnumerable<PhoneUserTicket> TicketsOfUser { get; set; }
		/// <summary>
		/// Set on its own and not derived from TicketsOfUser, so nothing here keeps it equal to the
		/// number of items in that sequence.
		/// </summary>
		public int TicketsOfUserCount { get; set; }

		public IEnumerable<PhoneUserTicket> TicketsOfCustomer { get; set; }
		public int TicketsOfCustomerCount { get; set; }

		public struct Field
		{
			public int? Id { get; set; }
			public UserDisplayFormFieldEnum Type { get; set; }
			/// <summary>
			/// Declared dynamic, so member access and conversions on this value are bound at run
			/// time and fail only then.
			/// </summary>
			public dynamic Val { get; set; }
		}

		public IEnumerable<Field> Fields { get; set; }
	}

	public class CallUser
	{
		public string UserProviderKey { get; set; }
		public string SumPauseReason { get; set; }
		public IEnumerable<QueueRelation> QueueRelations { get; set; }
		public IList<CallSession> CallSessions { get; set; }
		/// <summary>
		/// Set separately from CallSessions, so it need not match that list's Count.
		/// </summary>
		public int CallSessionsOverallSum { get; set; }
	}

	public class Pause
	{
		/// <summary>
		/// The setters are private, so a Pause keeps the values given here for its whole lifetime.
		/// </summary>
		public Pause(String reason, bool billable, String description)
		{
			Reason = reason;
			Billable = billable;
			Description = description;
		}

		public String Reason { get; private set; }
		public Boolean Billable { get; private set; }
		public String Description { get; private set; }
	}
}
