/*
 * Typed repository for IpWhiteListApi entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IIpWhiteListApiRepository : IGenericRepository<IpWhiteListApi>, IRepositoryBase
    {
    }
}
