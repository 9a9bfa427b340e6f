/*
 * Repository for ServiceOperatorGroup entities, relying entirely on the members of its
 * GenericRepository base.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ServiceOperatorGroupRepository : GenericRepository<ServiceOperatorGroup>, IServiceOperatorGroupRepository
    {
    }
}
