/*
 * Flat user projection: the User entity beside its name parts, display text, time zone, nullable
 * language, photo flag and URL hash, customers, roles, phones, tag ids and a product flag.
 * Language is nullable, so callers must handle a user with none set.
 */
using System.Collections.Generic;
using Requestor.Application.Security;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Repository
{
    public class UserResult
    {
        public User User { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public string DisplayName { get; set; }

        public string NoteBesideName { get; set; }

        public string TimeZoneValue { get; set; }

        public LanguageEnum? Language { get; set; }

        public bool HasPhoto { get; set; }

        public string PhotoUrlHash { get; set; }

        /// <summary>
        /// Carries both one Customer and a Customers list; neither is filled from the other here.
        /// </summary>
        public Customer Customer { get; set; }

        public List<Customer> Customers { get; set; }

        public IEnumerable<RequestorRole> Roles { get; set; }

        public List<string> Phones { get; set; }

        public List<int> TagsIds { get; set; }

        public bool HasProduct { get; set; }
    }
}
