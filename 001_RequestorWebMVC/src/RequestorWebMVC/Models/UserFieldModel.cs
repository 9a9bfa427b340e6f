using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Xml.Serialization;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One field of the user registration and user account forms: a system field (FieldType) or a
    /// custom one (CustomFieldType), its choices and the value entered. A pending registration
    /// keeps its fields as XML (XmlSerializer), so the members that can't be written there are
    /// XmlIgnore.
    /// </summary>
    public class UserFieldModel
    {
        public int Id { get; set; }

        /// <summary>
        /// True on the account form of an existing user, false on registration.
        /// </summary>
        public bool Edit { get; set; }

        public UserFieldTypeEnum FieldType { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public string CustomFieldTitle { get; set; }
        public string HintText { get; set; }
        public bool PleaseSelect { get; set; }
        public bool Required { get; set; }
        public int Index { get; set; }

        /// <summary>
        /// Choices of a drop-down field.
        /// </summary>
        public List<SelectListItem> Items { get; set; }

        /// <summary>
        /// Choices that carry html attributes (the languages with their flags).
        /// </summary>
        [XmlIgnore]
        public List<ExtendedSelectListItem> ExtendedItems { get; set; }

        public string StringValue { get; set; }

        /// <summary>
        /// Fields with several values (phones, e-mails, tags).
        /// </summary>
        public List<string> StringValues { get; set; }
        public double? DoubleValue { get; set; }
        public long? LongValue { get; set; }
        public bool BoolValue { get; set; }
        public DateTime? DateValue { get; set; }
        public int? SelectedItem { get; set; }

        [XmlIgnore]
        public TimeZoneInfo TimeZoneValue { get; set; }

        /// <summary>
        /// The user is kept in Active Directory, so the fields it fills can't be changed here.
        /// </summary>
        public bool ActiveDirectoryAccount { get; set; }

        /// <summary>
        /// The phone number that comes from Active Directory and can't be changed; null for other
        /// accounts.
        /// </summary>
        public string FixedPhoneNumber { get; set; }

        public string Email { get; set; }

        [XmlIgnore]
        public UserAccountEmailsModel Emails { get; set; }
    }
}
