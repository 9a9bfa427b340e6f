/*
 * Gives API IP whitelist entries plain generic repository access, with no extra queries.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class IpWhiteListApiRepository : GenericRepository<IpWhiteListApi>, IIpWhiteListApiRepository
    {
    }
}
