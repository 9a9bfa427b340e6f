/*
 * Pairs an InternalGroup entity with its users count field.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public class InternalGroupAndUsersCount
    {
        public InternalGroup InternalGroup;
        public int UsersCount;
    }
}
