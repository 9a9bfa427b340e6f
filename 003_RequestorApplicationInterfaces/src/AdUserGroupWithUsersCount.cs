/*
 * Pairs an AdUserGroup entity with two counts, UsersCount and ErrorsCount, held as public fields.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public class AdUserGroupWithUsersCount
    {
        public AdUserGroup AdUserGroup;
        public int UsersCount;
        public int ErrorsCount;
    }
}
