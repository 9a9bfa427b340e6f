/*
 * Typed repository for IpBlackList entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IIpBlackListRepository : IGenericRepository<IpBlackList>, IRepositoryBase
    {
    }
}
