/*
 * Request to create a ticket, serialized as a data contract with an empty XML namespace. It
 * carries type, optional service, subject, message with an HTML flag, mobile device flag,
 * attachments, custom form field values, priorities, customer and service mailbox ids, submitter
 * and solver keys, a close-immediately flag and selected category and product item ids.
 */
using Requestor.Domain.Model.Enumerations;
using RequestorApiDataStructures.DataStructures;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RequestorApiDataStructures.Posts
{
	[DataContract(Namespace = "")]
	public class NewTicketPost
	{
		[DataMember]
		public TicketTypeEnum Type { get; set; }
		[DataMember]
		public int? ServiceId { get; set; }
		[DataMember]
		public string Subject { get; set; }
		[DataMember]
		public string Message { get; set; }
		[DataMember]
		public bool Html { get; set; }
		[DataMember]
		public bool IsMobileDevice { get; set; }
		/// <summary>
		/// Attachments, custom form fields and priorities are omitted while null; every other
		/// member is always written, with null values included.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public List<NewAttachment> Attachments { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public List<CustomFormFieldData> CustomFormFields { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public List<PriorityData> Priorities { get; set; }
		[DataMember]
		public int? CustomerId { get; set; }
		[DataMember]
		public int? ServiceMailboxId { get; set; }
		[DataMember]
		public string SubmitterUserProviderKey { get; set; }
		[DataMember]
		public string SolverUserProviderKey { get; set; }
		/// <summary>
		/// When true the request asks for the new ticket to be closed at once; false, the default,
		/// leaves that unset.
		/// </summary>
		[DataMember]
		public bool CloseImmediately { get; set; }
		[DataMember]
		public List<int> CategoryItemsIds { get; set; }
		[DataMember]
		public List<int> ProductItemsIds { get; set; }
	}
}
