/*
 * Shapes a customer as an OData company, with its address, contact and time zone fields. Its
 * selector is an expression tree rather than a delegate, so it can be passed to Queryable.Select;
 * UsersController.GetCompany applies it to a one-item in-memory list. Phones and Emails come out
 * as plain strings, ordered by each child row's Index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Web.Http.Description;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class CompanyODataModel
    {
        [Key]
        public int CompanyId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool Disabled { get; set; }

        [StringLength(256)]
        public string Location { get; set; }

        /// <summary>
        /// This property contains time zone ID instead of normal time zone abrrevation (e.g. CEST - Central Europen Summer Time)
        /// </summary>
        [Required]
        [StringLength(256)]
        public string TimeZoneValue { get; set; }

        [StringLength(256)]
        public string Web { get; set; }

        [StringLength(256)]
        public string StreetNo { get; set; }

        [StringLength(256)]
        public string City { get; set; }

        [StringLength(16)]
        public string PostalCode { get; set; }

        [StringLength(3)]
        public string CountryCode { get; set; }

        /// <summary>
        /// IdentificationNumber, TaxIdentificationNumber, Users and Tickets are not filled by the
        /// selector, so they stay null in results built from it.
        /// </summary>
        [StringLength(256)]
        public string IdentificationNumber { get; set; }

        [StringLength(256)]
        public string TaxIdentificationNumber { get; set; }

        public IEnumerable<string> Phones { get; set; }

        public IEnumerable<string> Emails { get; set; }

        public ICollection<UserODataModel> Users { get; set; }

        public ICollection<TicketODataModel> Tickets { get; set; }

        public static System.Linq.Expressions.Expression<Func<Customer, CompanyODataModel>> OdataSelector()
        {
            // Example: emails stored as Index 2 "b@x" and Index 1 "a@x" come out as ["a@x",
            // "b@x"]. The entity's Id is renamed to CompanyId.
            return sl => new CompanyODataModel()
            {
                CompanyId = sl.Id,
                Name = sl.Name,
                City = sl.City,
                CountryCode = sl.CountryCode,
                Description = sl.Description,
                Disabled = sl.Disabled,
                Emails = sl.Emails.OrderBy(x => x.Index).Select(x => x.Email),
                Location = sl.Location,
                Phones = sl.Phones.OrderBy(x => x.Index).Select(x => x.Phone),
                PostalCode = sl.PostalCode,
                StreetNo = sl.StreetNo,
                TimeZoneValue = sl.TimeZoneValue,
                Web = sl.Web
            };
        }
    }
}
