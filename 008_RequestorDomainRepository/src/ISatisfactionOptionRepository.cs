/*
 * Typed repository for SatisfactionOption entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISatisfactionOptionRepository : IGenericRepository<SatisfactionOption>, IRepositoryBase
    {
    }
}
