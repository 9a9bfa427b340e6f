/*
 * Declares the customer contract: customer records and their users, descriptions, attachments,
 * photos, tags, groups, grid columns and ticket counts. Many members take a
 * restrictOperatorsAccessToCustomers flag with a user provider key, and CustomerQueryRight returns
 * the customer query for that same pair. Changing calls also carry the acting user's key and an
 * ActionInterfaceSourceEnum. Most reads return IQueryable, so callers can page or filter before
 * the query runs.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface ICustomerService
    {
        List<Customer> GetAll();
        /// <summary>
        /// Query and the parameterless GetAllAsQueryable have the same signature; only their names
        /// tell them apart.
        /// </summary>
        IQueryable<Customer> Query();
        IQueryable<Customer> GetAllAsQueryable();
        IQueryable<Customer> GetAllAsQueryable(bool restrictOperatorsAccessToCustomers, string userProviderKey);
        /// <summary>
        /// Takes a firstLetter string; GetFirstLetters, with the same two access parameters,
        /// returns a list of strings.
        /// </summary>
        IQueryable<CustomerAndUsersCount> GetAllWithUsersCount(bool restrictOperatorsAccessToCustomers, string userProviderKey, string firstLetter);
        void Insert(Customer customer, string userProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        void Update(Customer customer, string userProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        Customer Get(int id);
        Customer Get(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey);
        /// <summary>
        /// Delete returns an OperationMessage, so its outcome comes back as a value, while Insert
        /// and Update return nothing.
        /// </summary>
        OperationMessage Delete(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        IQueryable<Customer> CustomerQueryRight(bool restrictOperatorsAccessToCustomers, string userProviderKey);
        List<string> GetAllUsers(int customerId);
        List<string> GetAnyCustomerUsers();
        void SetUserToCustomer(string userProviderKey, int customerId, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        /// <summary>
        /// The SetUserToCustomer and AddUserToCustomer overloads differ only by the two ticket
        /// access flags; the shorter ones leave those flags to the implementation.
        /// </summary>
        void SetUserToCustomer(string userProviderKey, int customerId, bool canAccessOthersTickets, bool canManageOthersTickets, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        /// <summary>
        /// defaultCustomer is nullable, so a user can be linked to a list of customers with or
        /// without a default among them.
        /// </summary>
        void SetUserToCustomers(string userProviderKey, List<int> customerIds, int? defaultCustomer, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        void AddUserToCustomer(string userProviderKey, int customerId, bool canAccessOthersTickets, bool canManageOthersTickets, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        void AddUserToCustomer(string userProviderKey, int customerId, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        bool RemoveUserFromAnyCustomer(string userProviderKey, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        /// <summary>
        /// GetCustomerForUser returns one Customer while GetCustomersForUser returns a list,
        /// matching SetUserToCustomers, which links a user to several customers.
        /// </summary>
        Customer GetCustomerForUser(string userProviderKey);
        List<Customer> GetCustomersForUser(string userProviderKey);
        string GetCustomerNameForUser(string userProviderKey);
        Customer GetActiveCustomerByEmailDomain(string emailDomain);
        List<string> GetFirstLetters(bool restrictOperatorsAccessToCustomers, string userProviderKey);
        CustomerAttachment GetAttachment(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey);
        void DeleteAttachment(int id, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        void AddDescription(CustomerDescription description, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        void UpdateDescription(CustomerDescription description, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        IQueryable<CustomerDescription> AllDescriptions(int customerId, bool restrictOperatorsAccessToCustomers, string userProviderKey);
        void DeleteDescription(int id, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        IQueryable<CustomerDescription> AllDescriptions();
        CustomerDescription GetDescription(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey);
        void AddAttachment(CustomerAttachment customerAttachment, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource);
        IQueryable<CustomerUser> UsersQueryable();
        IQueryable<CustomerUser> UsersQueryable(int id);
        /// <summary>
        /// UpdatePhoto takes a System.Drawing Image with its ImageFormat. GetPhoto returns raw
        /// bytes and hands the format back through an out parameter.
        /// </summary>
        void UpdatePhoto(int id, Image thumbnail, ImageFormat imageFormat);
        void DeletePhoto(int id);
        byte[] GetPhoto(int id, out ImageFormat imageFormat);
        IQueryable<CustomerAttachment> AttachmentsForCustomer(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey);
        IQueryable<Customer> Search(string searchTerm);
        List<CustomerGridColumn> ColumnsForUserAndSettings(string userProviderKey);
        List<CustomerGridColumn> ColumnsForUser(string userProviderKey);
        /// <summary>
        /// Takes three parallel lists (field types, nullable customer field ids and show flags)
        /// plus the user key. A null entry in the middle list allows a column with no customer
        /// field.
        /// </summary>
        void SetColumnsOrder(List<int> fieldtypes, List<int?> customerfieldid, List<bool> typesShow, string userProviderKey);
        bool AnyAnotherValue(int? customerId, string value, int fieldId);
        void ChangeAccessOthersTickets(string userProvideKey, int customerId, bool canAccessOthersTickets, ActionInterfaceSourceEnum actionInterfaceSource);
        void ChangeManageOthersTickets(string userProviderKey, int customerId, bool manageOthersTickets, ActionInterfaceSourceEnum actionInterfaceSource);
        /// <summary>
        /// Takes the acting user's key, the other user's key and an optional customer id, and
        /// answers with a bool.
        /// </summary>
        bool CanManageOthersTickets(string whoUserProviderKey, string forWhomUserProviderKey, int? customerId);
        void SetCustomerToGroups(int id, List<int> groupIds);
        bool CustomerExist(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey);
        void AddTagToCustomer(int tagId, int customerId, string whoDidItUserProviderKey);
        void RemoveTagFromCustomer(int tagId, int customerId);
        int GetTicketsCountForCustomer(int customerId, bool? closed);
    }
}
