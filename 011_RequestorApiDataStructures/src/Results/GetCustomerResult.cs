/*
 * Describes one customer in full: contact lists, address parts, disabled flag and identification
 * numbers, plus embedded lists that reuse the row types of the users, attachments and notes
 * results, along with custom field data, groups and tags. The time zone is stored as an id string,
 * and the TimeZone property converts it to and from a TimeZoneInfo.
 */
using RequestorApiDataStructures.DataStructures;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetCustomer result
    /// </summary>
    public partial class GetCustomerResult
    {
        public int Id { get; set; }
        public string Name { get; set; }


        public List<string> Phones { get; set; }
        public List<string> Emails { get; set; }
        public string Web { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// Street and house number
        /// </summary>
        public string StreetNo { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
        public List<string> EmailDomains { get; set; }
        public bool Disabled { get; set; }
        public string City { get; set; }

        public string TimeZoneId { get; set; }

        /// <summary>
        /// Excluded from data-contract serialization, so only TimeZoneId travels. The getter
        /// resolves the id on every read and throws if TimeZoneId is null or unknown to the host.
        /// The setter copies value.Id.
        /// </summary>
        [IgnoreDataMember]
        public TimeZoneInfo TimeZone
        {
            get { return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId); }
            set { TimeZoneId = value.Id; }
        }


        public string IdentificationNumber { get; set; }
        public string TaxIdentificationNumber { get; set; }

        public List<GetCustomerUsersResult.CustomerUserRow> Users { get; set; }

        public List<GetCustomerAttachmentsResult.CustomerAttachmentRow> Attachments { get; set; }

        public List<GetCustomerNotesResult.CustomerNoteRow> Notes { get; set; }

        public List<CustomerCustomFieldData> FieldData { get; set; }

        public List<CustomerGroupData> CustomerGroups { get; set; }

        public List<TagData> Tags { get; set; }


    }

}
