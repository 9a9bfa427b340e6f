/*
 * Carries what is needed to create a user: credentials, five independent role flags, customer and
 * group memberships, language, name parts, phones and custom fields. The only computed member is
 * TimeZone, a view over the TimeZoneId string, which is the form that gets stored.
 */
using Requestor.Domain.Model.Enumerations;
using RequestorApiDataStructures.DataStructures;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RequestorApiDataStructures.Posts
{
    public class CreateRequestorUserPost
    {
        public string UserName { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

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

        public string Phone { get; set; }

        public string TimeZoneId { get; set; }

        /// <summary>
        /// IgnoreDataMember keeps this property out of data-contract serialization, so only
        /// TimeZoneId travels.
        /// </summary>
        [IgnoreDataMember]
        public TimeZoneInfo TimeZone
        {
            // Each read looks the zone up again. A null id yields null, and an id the host system
            // does not know makes FindSystemTimeZoneById throw TimeZoneNotFoundException.
            get { return TimeZoneId != null ? TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId) : null; }
            // Assigning null clears TimeZoneId; any other zone stores its Id string.
            set { TimeZoneId = value != null ? value.Id : null; }
        }

        public bool ChangePasswordAfterLogging { get; set; }

        public string AdminNote { get; set; }

        public string AdditionalInformation { get; set; }

        public List<UserCustomFieldData> CustomFields { get; set; }

        public List<string> Phones { get; set; }
    }
}
