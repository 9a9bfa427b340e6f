/*
 * Holds one user account to import. It carries credentials, role flags, name parts, contact lists,
 * notes, customer, group memberships by name, language, time zone and approval state.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Import
{
    public class ImportUser
    {
        public ImportUser()
        {
        }

        public string UserName;
        public string Password;
        /// <summary>
        /// The role flags are independent bools, so any combination, including none, can be set.
        /// </summary>
        public bool RoleEndUser;
        public bool RoleSmartUser;
        public bool RoleOperator;
        public bool RoleSuperOperator;
        public bool RoleAdministrator;
        public string FirstName;
        public string LastName;
        public string MiddleName;
        public string NoteBesideName;
        public List<string> Phones;
        public string AdditionalInformation;
        /// <summary>
        /// Emails starts as an empty list, unlike Phones and the group lists, which stay null until
        /// set, so addresses can be added without a null check.
        /// </summary>
        public List<string> Emails = new List<string>();
        public string DisplayName;
        public string AdminNote;
        public string MessageSignature;
        public string CustomerName;

        /// <summary>
        /// XmlSerializer cannot serialize a Dictionary, so XmlIgnore keeps Fields out of the XML
        /// and it is filled only in memory.
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, string> Fields = new Dictionary<int, string>();

        public List<string> InternalGroupNames;
        public List<string> OperatorGroupNames;
        public string Language;
        public string TimeZoneId;
        /// <summary>
        /// When the XML omits IsApproved, XmlSerializer leaves this initializer value in place, so
        /// the user imports as approved.
        /// </summary>
        public bool IsApproved = true;
    }
}
