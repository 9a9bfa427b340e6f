/*
 * Links a user to a customer, with a flag for seeing other users' tickets.
 */
namespace RequestorWebMVC.Models
{
    public class CustomerUserModel
    {
        public string UserFullName;
        public string UserProviderKey { get; set; }
        public bool CanAccessOthersTickets { get; set; }
    }
}
