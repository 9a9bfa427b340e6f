/*
 * Carries what is needed to show a customer's logo. The data is copied from a customer entity, and
 * whether the viewer is an operator is looked up on each read.
 */
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    public class CustomerLogoModel
    {
        public CustomerLogoModel()
        {
        }

        /// <summary>
        /// Null-safe. With no customer, CustomerExists and HasImage are false and Id and
        /// CustomerName are null.
        /// </summary>
        public CustomerLogoModel(Customer customer)
        {
            CustomerExists = customer != null;
            HasImage = customer?.Image != null;
            Id = customer?.Id;
            CustomerName = customer?.Name;
        }

        public bool CustomerExists { get; set; }
        public bool HasImage { get; set; }
        public int? Id { get; set; }
        public string CustomerName { get; set; }

        /// <summary>
        /// Not stored: each read asks MembershipR for the current user, and the result is false
        /// when there is none.
        /// </summary>
        public bool LoggedUserIsOperator
        {
            get
            {
                MembershipUserR operatorUser = MembershipR.GetUser();
                if (operatorUser == null)
                {
                    return false;
                }

                return operatorUser.IsOperator;
            }
        }
    }
}
