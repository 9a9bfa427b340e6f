/*
 * Adds no members of its own; PortalGroup storage behaviour is inherited entirely from
 * GenericRepository.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Repository;

    public class PortalGroupRepository : GenericRepository<PortalGroup>, IPortalGroupRepository
    {
    }
}
