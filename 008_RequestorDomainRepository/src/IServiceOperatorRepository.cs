/*
 * Typed repository for ServiceOperator entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IServiceOperatorRepository : IGenericRepository<ServiceOperator>, IRepositoryBase
    {
    }
}
