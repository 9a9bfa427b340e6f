/*
 * Maps a membership user into an OData entity keyed by the provider key, copying names, email,
 * role flags and language. The company link is not read from the user. Instead, the selector looks
 * it up per user through a customer service that is resolved once from the IoC container during
 * static field initialization. That container must therefore be configured before this class is
 * first used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class UserODataModel
    {
        [Key]
        public string UserProviderKey { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string UserName { get; set; }

        [ForeignKey("Company")]
        public int? CompanyId { get; set; }
        public virtual CompanyODataModel Company { get; set; }

        public string MiddleName { get; set; }

        public string Email { get; set; }

        public string DisplayName { get; set; }

        public bool EmailAccount { get; set; }

        public bool IsAdministrator { get; set; }

        public bool IsApproved { get; set; }

        public bool IsEndUser { get; set; }

        public bool IsOperator { get; set; }

        public bool IsInAnyRole { get; set; }

        public bool IsSmartUser { get; set; }

        public bool IsSuperOperator { get; set; }
        public LanguageEnum Language { get; set; }
        public virtual ICollection<OperatorGroupUserODataModel> OperatorGroupUsers { get; set; }

        /// <summary>
        /// determine the oData Selector
        /// </summary>
        /// <returns></returns>
        public static System.Func<MembershipUserR, UserODataModel> ODataSelector()
        {
            return x => new UserODataModel
            {
                CompanyId = _customerService.GetCustomerForUser(x.UserProviderKey)?.Id,
                FirstName = x.FirstName,
                LastName = x.LastName,
                UserName=x.UserName,
                UserProviderKey=x.UserProviderKey,
                MiddleName=x.MiddleName,
                Email=x.Email,
                DisplayName=x.DisplayName,
                EmailAccount=x.EmailAccount,
                IsAdministrator=x.IsAdministrator,
                IsApproved=x.IsApproved,
                IsEndUser=x.IsEndUser,
                IsInAnyRole=x.IsInAnyRole,
                IsOperator=x.IsOperator,
                IsSmartUser=x.IsSmartUser,
                IsSuperOperator=x.IsSuperOperator,
                Language=x.Language
            };
        }
        /// <summary>
        /// Initialized as a static field, so it is resolved before the selector's lambda first
        /// reads it and is then shared by every call.
        /// </summary>
        private static ICustomerService _customerService = IoCWorker.Resolve<ICustomerService>();
    }
}
