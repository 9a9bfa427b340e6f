/*
 * Typed repository for Audit entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAuditRepository : IGenericRepository<Audit>, IRepositoryBase
    {
    }
}
