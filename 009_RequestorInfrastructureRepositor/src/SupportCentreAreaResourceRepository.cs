/*
 * Entity Framework repository for SupportCentreAreaResource entities; it inherits everything from
 * GenericRepository and adds nothing.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class SupportCentreAreaResourceRepository : GenericRepository<SupportCentreAreaResource>, ISupportCentreAreaResourceRepository
    {
    }
}
