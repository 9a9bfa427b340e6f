/*
 * Repository for PortalItemPortalCategory entities; it adds nothing to the operations inherited
 * from GenericRepository.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using Domain.Model.Entities;
    using Domain.Repository;

    public class PortalItemPortalCategoryRepository : GenericRepository<PortalItemPortalCategory>,
        IPortalItemPortalCategoryRepository
    {
    }
}
