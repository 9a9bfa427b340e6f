/*
 * Request body for a customer: name, phone and email lists, web, description, location, address
 * and country code, email domains, disabled flag, city, time zone and custom field values. The
 * time zone is kept as the TimeZoneId string, and TimeZone converts it to and from TimeZoneInfo
 * while being excluded from serialization.
 */
using RequestorApiDataStructures.DataStructures;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RequestorApiDataStructures.Posts
{
	public class CustomerPost
	{
		public string Name { get; set; }
		public List<string> Phones { get; set; }
		public List<string> Emails { get; set; }
		public string Web { get; set; }
		public string Description { get; set; }
		public string Location { get; set; }
		public string StreetNo { get; set; }
		public string PostalCode { get; set; }
		public string CountryCode { get; set; }
		public List<string> EmailDomains { get; set; }
		public bool Disabled { get; set; }
		public string City { get; set; }
		public string TimeZoneId { get; set; }
		[IgnoreDataMember]
		public TimeZoneInfo TimeZone
		{
			// A null or empty id yields null without a lookup; any other id is looked up on every
			// read and throws if the system does not know it.
			get
			{
				if (!string.IsNullOrEmpty(TimeZoneId))
					return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId);
				return null;
			}
			// Assigning null clears the stored id.
			set => TimeZoneId = value?.Id;
		}
		public List<CustomerCustomFieldData> CustomFields { get; set; }
	}
}
