/*
 * Repository for PortalCategory entities, relying solely on operations inherited from
 * GenericRepository.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using Domain.Model.Entities;
    using Domain.Repository;

    public class PortalCategoryRepository : GenericRepository<PortalCategory>, IPortalCategoryRepository
    {
    }
}
