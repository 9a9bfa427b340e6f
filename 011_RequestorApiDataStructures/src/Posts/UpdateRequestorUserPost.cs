/*
 * Request to update a user: email, role flags, customer and group ids, language, names, phones,
 * Skype name, time zone, admin and operator notes, additional information and custom field values.
 * CustomerId is a single nullable id beside the CustomerIds list, and Language is nullable. As
 * elsewhere, the time zone is kept as the TimeZoneId string and TimeZone, excluded from
 * serialization, converts it.
 */
using RequestorApiDataStructures.DataStructures;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Requestor.Domain.Enumerations;

namespace RequestorApiDataStructures.Posts
{
	public class UpdateRequestorUserPost
	{
		public string UserProviderKey { get; set; }
		public string Email { get; set; }
		public bool RoleEndUser { get; set; }
		public bool RoleSmartUser { get; set; }
		public bool RoleOperator { get; set; }
		public bool RoleSuperOperator { get; set; }
		public bool RoleAdministrator { get; set; }
		public int? CustomerId { get; set; }
		public List<int> CustomerIds { get; set; }
		public List<int> InternalGroupIds { get; set; }
		public List<int> OperatorGroupIds { get; set; }
		public LanguageEnum? Language { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string MiddleName { get; set; }
		public string DisplayName { get; set; }
		public List<string> Phones { get; set; }
		public string SkypeName { get; set; }
		public string TimeZoneId { get; set; }
		[IgnoreDataMember]
		public TimeZoneInfo TimeZone
		{
			// Only null short-circuits to null; an empty string still goes to
			// FindSystemTimeZoneById, unlike CustomerPost, which treats empty as null.
			get => TimeZoneId == null ? null : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId);
			set => TimeZoneId = value != null ? value.Id : null;
		}
		public string AdminNote { get; set; }
		public string OperatorNote { get; set; }
		public string AdditionalInformation { get; set; }
		public List<UserCustomFieldData> CustomFields { get; set; }
	}
}
