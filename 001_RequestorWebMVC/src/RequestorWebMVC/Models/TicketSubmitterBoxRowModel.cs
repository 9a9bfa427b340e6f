/*
 * Supplies one row of a ticket's submitter box: the display field, the logged and submitting
 * users, customer and user details, plus lookups that resolve services through IoCWorker on every
 * call.
 */
using Requestor.Application.Core.Chat;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Chat;
using Requestor.IoC;


namespace RequestorWebMVC.Models
{
    public class TicketSubmitterBoxRowModel
    {
        public string TicketRef { get; set; }
        public int TicketId { get; set; }

        public UserDisplayFormField field;
        public MembershipUserR loggedUser;
        public MembershipUserR submitter;
        public Customer customer;
        public UserDetail submitterUserDetail;

        public bool SubmitterIsActive
        {
            get
            {
                // False when there is no submitter or ChatMemoryStorage has no user for its
                // provider key; otherwise that entry's IsActive.
                if (submitter != null)
                {
                    var user = ChatMemoryStorage.GetUserByUserProviderKey(submitter.UserProviderKey);
                    if (user != null)
                        return user.IsActive;
                }
                return false;
            }
        }
        /// <summary>
        /// Resolves the module service on each read and needs loggedUser to be set.
        /// </summary>
        public bool CustomerModuleAllowed { get { return IoCWorker.Resolve<IRequestorModuleService>().IsModuleAvailable(RequestorModuleEnum.Customers, loggedUser.UserProviderKey); } }

        public UserFieldData GetUserFieldData(string userId, int userFieldId)
        {
            return IoCWorker.Resolve<IUserFieldService>().GetUserFieldData(userId, userFieldId);
        }

        /// <summary>
        /// Parameter order is field id then customer id, the reverse of GetUserFieldData's
        /// owner-then-field order.
        /// </summary>
        public CustomerFieldData GetCustomerFieldData(int customerFieldId, int customerId)
        {
            return IoCWorker.Resolve<ICustomerFieldService>().GetCustomerFieldData(customerFieldId, customerId);
        }
    }
}
