/*
 * Links an email address to its ServiceMailbox and marks whether the address is an alias.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public class EmailAddressWithAlias
    {
        public string EmailAddress;
        public ServiceMailbox ServiceMailbox;
        public bool Alias;
    }
}
