/*
 * Describes a user account: names, contact details, role flags, customer links, operator and
 * internal group ids, notes, custom field values, tags, language and anonymization state. The time
 * zone is stored only as the TimeZoneId string; TimeZone converts it to and from a TimeZoneInfo
 * and is excluded from serialization, so only the id travels.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RequestorApiDataStructures.DataStructures
{
	public class RequestorUser
	{
		public string UserProviderKey { get; set; }
		public string UserName { get; set; }
		public string Email { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string MiddleName { get; set; }
		public string DisplayName { get; set; }
		public string NoteBesideName { get; set; }
		public string FullName { get; set; }
		public bool IsApproved { get; set; }
		public bool IsEndUser { get; set; }
		public bool IsSmartUser { get; set; }
		public bool IsOperator { get; set; }
		public bool IsSuperOperator { get; set; }
		public bool IsAdministrator { get; set; }
		public string TimeZoneId { get; set; }
		[IgnoreDataMember]
		public TimeZoneInfo TimeZone
		{
			// The lookup runs on every read rather than being cached; a null id gives null, and
			// any other id goes straight to FindSystemTimeZoneById, which throws for an id the
			// system does not know.
			get => TimeZoneId == null ? null : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId);
			// Assigning null clears TimeZoneId; otherwise the zone's Id string is stored.
			set => TimeZoneId = value?.Id;
		}
		public bool ExternalAccount { get; set; }
		public bool EmailAccount { get; set; }
		public string Customer { get; set; }
		public int? CustomerId { get; set; }
		public List<UserCustomerData> Customers { get; set; }
		public List<string> Phones { get; set; }
		public string AdminNote { get; set; }
		public string OperatorNote { get; set; }
		public string AdditionalInformation { get; set; }
		public string SkypeName { get; set; }
		public int[] OperatorGroupIds { get; set; }
		public int[] InternalGroupIds { get; set; }
		public string Color { get; set; }
		public string Initials { get; set; }
		public DateTime? PhotoLastUpdatedUtc { get; set; }
		public List<UserCustomFieldData> FieldData { get; set; }
		public DateTime? LastUpdatedUtc { get; set; }
		public LanguageEnum Language { get; set; }
		public bool Anonymized { get; set; }
		public List<TagData> Tags { get; set; }
	}
}
