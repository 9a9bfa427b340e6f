using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    /// Generic data access for GALSABEX packages, with no extra queries.
    /// </summary>
    public class GalsabexPackageRepository : GenericRepository<GalsabexPackage>, IGalsabexPackageRepository
    {
    }
}
