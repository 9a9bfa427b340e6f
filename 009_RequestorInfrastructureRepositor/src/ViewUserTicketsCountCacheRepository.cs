/*
 * Gives ViewUserTicketsCountCache entities their repository, with all data access inherited from
 * GenericRepository and no members of its own.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ViewUserTicketsCountCacheRepository : GenericRepository<ViewUserTicketsCountCache>,
        IViewUserTicketsCountCacheRepository
    {
    }
}
