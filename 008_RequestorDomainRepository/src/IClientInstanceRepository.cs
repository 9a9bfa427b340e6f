/*
 * Typed repository for ClientInstance entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IClientInstanceRepository : IGenericRepository<ClientInstance>, IRepositoryBase
    {
    }
}
