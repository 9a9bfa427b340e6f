/*
 * Repository for IpBlackList entries, relying entirely on GenericRepository's inherited
 * operations.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using Domain.Model.Entities;
    using Domain.Repository;
    
    public class IpBlackListRepository : GenericRepository<IpBlackList>, IIpBlackListRepository
    {
    }
}
